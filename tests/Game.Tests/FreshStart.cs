using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

// The engine's frame loop, the scene and the game's singletons are one per process: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>Each test run keeps PlayerPrefs and downloads in a folder of its own, so no run sees another's.</summary>
    internal static class FreshStart
    {
        [ModuleInitializer]
        internal static void Init()
        {
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
            PlayerPrefs.Reload();
        }
    }
}
