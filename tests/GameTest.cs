using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;

using UnityEngine;
using Xunit;

// The engine and the game's statics are shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a cleared engine, no saved preferences, an unpaid store and the game's
/// static state as at launch, with everything the game logs kept in Log.
/// </summary>
public abstract class GameTest
{
    protected readonly StringWriter Log = new StringWriter();

    protected GameTest()
    {
        EngineLoop.Reset();
        PlayerPrefs.DeleteAll();
        Store.AnswerPaidForTest(false);
        ClearStatics();
        Console.SetOut(Log);
    }

    /// <summary>
    /// Loads the Systems scene as the start does; the splash is up.
    /// </summary>
    protected static void Boot()
    {
        Program.Start();
    }

    /// <summary>
    /// Runs the start's commands, one a line.
    /// </summary>
    protected static void Run(string commands)
    {
        foreach (string line in commands.Split('\n'))
        {
            Program.Execute(line.Trim());
        }
    }

    protected static T Find<T>(string path)
    {
        GameObject go = GameObject.Find(path);
        Assert.True(go != null, "no active object at " + path);
        return go.GetComponent<T>();
    }

    protected static bool IsActive(string path)
    {
        return GameObject.Find(path) != null;
    }

    /// <summary>
    /// Boots, waits out the splash and plays the first level of the data through its countdown and
    /// tutorials, into gameplay.
    /// </summary>
    protected static void BootIntoGameplay()
    {
        Boot();
        Run(@"wait 3
              click UI/LevelSelectScreen/ScrollView/Z01_L01
              wait 2
              click UI/LevelIntroScreen/PlayButton
              wait 4
              key LeftArrow
              wait 2
              key LeftArrow
              wait 2
              down UI/HUDScreen/GameplayRoot/RedButton
              up UI/HUDScreen/GameplayRoot/RedButton
              wait 2");
    }

    /// <summary>
    /// Boots and plays that level from level select through its fade and countdown, into gameplay
    /// for a level without tutorials.
    /// </summary>
    protected static void PlayLevel(string level)
    {
        Boot();
        Run("wait 3\nclick UI/LevelSelectScreen/ScrollView/" + level + "\nwait 2\nclick UI/LevelIntroScreen/PlayButton\nwait 4.5");
    }

    /// <summary>
    /// Quits and starts again as a new process would, keeping the saved preferences.
    /// </summary>
    protected static void Relaunch()
    {
        EngineLoop.Reset();
        ClearStatics();
        Boot();
    }

    /// <summary>
    /// What a new process would have: no subscribers, no singletons, not paused.
    /// </summary>
    static void ClearStatics()
    {
        foreach (Type type in typeof(GameController).Assembly.GetTypes())
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral))
            {
                if (typeof(Delegate).IsAssignableFrom(field.FieldType) || typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType) || field.FieldType == typeof(bool))
                {
                    field.SetValue(null, field.FieldType == typeof(bool) ? false : null);
                }
                else if (field.GetValue(null) is IList list && !list.IsReadOnly)
                {
                    list.Clear();
                }
            }
        }
    }
}
