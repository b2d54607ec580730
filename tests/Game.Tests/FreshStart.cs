using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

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
