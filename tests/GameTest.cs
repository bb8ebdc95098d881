using System.Collections.Generic;
using admob;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The engine is static, so each test starts the game afresh and plays it through the console host.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Engine.Reset();
        Banners.Clear();
        Scenes.Register();
    }

    protected static List<string> Banners
    {
        get { return Admob.Instance().bannersOnScreen; }
    }

    /// <summary>
    /// Typed lines, as a player gives them to the host.
    /// </summary>
    protected static void Do(params string[] lines)
    {
        foreach (string line in lines)
        {
            Assert.True(Host.Execute(line), line);
        }
    }

    protected static void Wait(double seconds)
    {
        Do("wait " + seconds.ToString(System.Globalization.CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// The engine's log (standard error) while the play runs.
    /// </summary>
    protected static string Logged(System.Action play)
    {
        System.IO.StringWriter log = new System.IO.StringWriter();
        System.IO.TextWriter error = System.Console.Error;
        System.Console.SetError(log);
        try
        {
            play();
        }
        finally
        {
            System.Console.SetError(error);
        }
        return log.ToString();
    }

    protected static void ShowBanners(params string[] names)
    {
        foreach (string name in names)
        {
            Admob.Instance().showNativeBannerRelative(new AdSize(320, 50), AdPosition.TOP_LEFT, 0, "unit", name);
        }
    }
}
