using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The stand-in's world is global: each test starts it afresh, with its own data folder and the
/// printed lines collected.
/// </summary>
static class World
{
    public static readonly string DataPath = Path.Combine(Path.GetTempPath(), "dungeon-tests-" + Environment.ProcessId);
    public static readonly List<string> Lines = new List<string>();

    [ModuleInitializer]
    internal static void Init()
    {
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", DataPath);
        Environment.SetEnvironmentVariable("UNITY_PING_HOST", "127.0.0.1");
    }

    /// <summary>An empty world and data folder, and the analytics' static state as a new process has it.</summary>
    public static void Fresh()
    {
        Engine.Reset();
        if (Directory.Exists(DataPath)) Directory.Delete(DataPath, true);
        Directory.CreateDirectory(DataPath);
        Lines.Clear();
        Engine.Output = Lines.Add;
        AnalyticsController.useAnalytics = false;
        AnalyticsController.analyticsInfoQueue.Clear();
        AnalyticsController.analyticsContainer = null;
    }

    public static bool Printed(string text) { return Lines.Exists(l => l.Contains(text)); }

    /// <summary>The game from its start, with a fresh data folder.</summary>
    public static void Start()
    {
        Fresh();
        GameHost.Start();
    }

    /// <summary>Starts the game again on the data the last run left, as the player does.</summary>
    public static void Restart()
    {
        GameHost.Start();
    }

    public static void Run(params string[] commands)
    {
        foreach (string command in commands) GameHost.Execute(command);
    }

    /// <summary>A new game in 360 mode from the menu, tutorials and hints off, run until the intro is over.</summary>
    public static void NewGame(bool tutorial = false, bool hints = false, float wait = 45)
    {
        Start();
        Run("click AnalyticsNo");
        if (!tutorial) Run("click ToggleTutorial");
        if (hints) Run("click ToggleHints");
        Run("click ButtonNewGame", "click Button360", "wait " + wait);
        Lines.Clear();
    }

    /// <summary>Walks from WP_0 to WP_2, and on along the route to WP_4.</summary>
    public static void WalkToWaypoint(int waypoint)
    {
        Run("look Connector_0_1", "wait 3.5", "look Connector_1_2", "wait 3.5");
        if (waypoint == 4) Run("look Connector_2_3", "wait 8");
    }

    public static GameObject Object(string name)
    {
        foreach (Transform t in Resources.FindObjectsOfTypeAll<Transform>())
            if (!t.gameObject.IsAsset && t.name == name) return t.gameObject;
        throw new ArgumentException("no " + name);
    }

    public static T Get<T>(string name) { return Object(name).GetComponent<T>(); }

    /// <summary>A script's field, private ones too, as the inspector shows it.</summary>
    public static object Field(object target, string field)
    {
        for (Type t = target.GetType(); t != null; t = t.BaseType)
        {
            var f = t.GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
                | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly);
            if (f != null) return f.GetValue(target);
        }
        throw new ArgumentException(target.GetType().Name + " has no " + field);
    }
}
