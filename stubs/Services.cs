// Stand-in for the Unity engine's static services that the game's scripts call: Time, PlayerPrefs,
// Application, Debug, Resources, Input, RenderSettings and AudioListener. Engine sets the time,
// the console host sets the touches.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// The frame's length times timeScale.
        /// </summary>
        public static float deltaTime { get; internal set; }

        public static float unscaledDeltaTime { get; internal set; }

        public static float timeScale { get; set; } = 1;
    }

    /// <summary>
    /// Kept in memory for the run, across scene loads; an unset key reads 0.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            int value;
            return values.TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }
    }

    public static class Application
    {
        public static void LoadLevel(string name)
        {
            Engine.LoadLevel(name);
        }

        /// <summary>
        /// Loads as LoadLevel does; the operation reads as done.
        /// </summary>
        public static AsyncOperation LoadLevelAsync(string name)
        {
            Engine.LoadLevel(name);
            return new AsyncOperation();
        }

        /// <summary>
        /// There is no browser or store here: the address goes to the log.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
        }
    }

    public class AsyncOperation
    {
        public bool allowSceneActivation = true;
        public bool isDone = true;
        public float progress = 1;
    }

    /// <summary>
    /// The engine's log is standard error.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Resources
    {
        /// <summary>
        /// There are no prefabs here: a blank placeholder prefab, outside the scene, named after the path.
        /// </summary>
        public static Object Load(string path)
        {
            return new GameObject(path, false);
        }
    }

    public enum TouchPhase
    {
        Moved
    }

    public struct Touch
    {
        public int fingerId;
        public TouchPhase phase;
        public Vector2 deltaPosition;
    }

    /// <summary>
    /// The touches of this frame, set by the host.
    /// </summary>
    public static class Input
    {
        public static Touch[] touches { get; set; } = new Touch[0];

        public static int touchCount
        {
            get { return touches.Length; }
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }
    }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1;
    }
}
