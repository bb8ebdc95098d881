// The console host: it does the engine's part for the game and no more. It loads the first scene,
// runs frames of 1/50 s and turns typed lines into button presses, printing what is on screen.
using System;
using System.Linq;
using System.Reflection;
using admob;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    const float Frame = 0.02f;

    public static void Main()
    {
        Scenes.Register();
        Application.LoadLevel("Loading_Construction");
        Engine.RunFrame(Frame);
        Console.WriteLine(Describe());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Execute(line) ? Describe() : "No such command or button: " + line);
        }
    }

    /// <summary>
    /// Carries out one typed line: "wait S" runs S seconds of frames; "drag X Y" is a one-finger touch
    /// that moves by (X, Y) for one frame; "Class.Method" or "Class.Method n" calls that public method
    /// on the active component of that class, then runs one frame; "Class.Field value" sets that public
    /// static field to the int or true/false, as a collider or trigger script does, then runs one frame.
    /// False when the line matches none.
    /// </summary>
    public static bool Execute(string line)
    {
        string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        float x = 0, y = 0;
        int n = 0;
        if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], out x))
        {
            for (int i = 0; i < Math.Round(x / Frame); i++)
            {
                Engine.RunFrame(Frame);
            }
            return true;
        }
        if (words.Length == 3 && words[0] == "drag" && float.TryParse(words[1], out x) && float.TryParse(words[2], out y))
        {
            Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(x, y) } };
            Engine.RunFrame(Frame);
            Input.touches = new Touch[0];
            return true;
        }
        string[] names = words.Length == 0 ? new string[0] : words[0].Split('.');
        Type type = names.Length == 2 ? typeof(PlayUI).Assembly.GetType(names[0]) : null;
        MethodInfo method = type == null ? null : type.GetMethod(names[1], BindingFlags.Public | BindingFlags.Instance);
        FieldInfo flag = type == null || words.Length != 2 ? null : type.GetField(names[1], BindingFlags.Public | BindingFlags.Static);
        bool on = false;
        object value = flag == null ? null : flag.FieldType == typeof(int) && int.TryParse(words[1], out n) ? n : flag.FieldType == typeof(bool) && bool.TryParse(words[1], out on) ? on : null;
        if (value != null)
        {
            flag.SetValue(null, value);
            Engine.RunFrame(Frame);
            return true;
        }
        MonoBehaviour target = type == null ? null : Engine.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent(type) as MonoBehaviour).FirstOrDefault(b => b != null && b.enabled);
        if (target == null || method == null || method.GetParameters().Length != words.Length - 1 || (words.Length == 2 && !int.TryParse(words[1], out n)))
        {
            return false;
        }
        try
        {
            method.Invoke(target, words.Length == 2 ? new object[] { n } : null);
        }
        catch (TargetInvocationException e)
        {
            Debug.Log(e.InnerException);
        }
        Engine.RunFrame(Frame);
        return true;
    }

    /// <summary>
    /// The scene's name, its active objects, each active Text's text, the banners on screen and the volume.
    /// </summary>
    public static string Describe()
    {
        GameObject[] active = Engine.Objects.Where(o => o.activeInHierarchy).ToArray();
        Text[] texts = active.Select(o => o.GetComponent<Text>()).Where(t => t != null && t.enabled).ToArray();
        return "scene: " + Engine.LoadedScene
            + "\nobjects: " + string.Join(", ", active.Select(o => o.name))
            + "\ntexts: " + string.Join(", ", texts.Select(t => t.name + " \"" + t.text + "\""))
            + "\nbanners: " + string.Join(", ", Admob.Instance().bannersOnScreen)
            + "\nvolume: " + AudioListener.volume;
    }
}
