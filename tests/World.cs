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

    /// <summary>An empty world and data folder.</summary>
    public static void Fresh()
    {
        Engine.Reset();
        if (Directory.Exists(DataPath)) Directory.Delete(DataPath, true);
        Directory.CreateDirectory(DataPath);
        Lines.Clear();
        Engine.Output = Lines.Add;
    }

    public static bool Printed(string text) { return Lines.Exists(l => l.Contains(text)); }
}
