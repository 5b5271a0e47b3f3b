using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A fresh player for each test: no objects, no game state, a seeded Random and an empty data folder.
public abstract class Fresh
{
    /// <summary>
    /// A new folder per test, so one test never reads another test's save files.
    /// </summary>
    protected readonly string DataDir = Path.Combine(Path.GetTempPath(), "catlandia-tests-" + Guid.NewGuid().ToString("N"));

    protected Fresh()
    {
        Engine.Reset();
        CurrentGameState.ResetGame();
        PixelCrushers.DialogueSystem.DialogueManager.ResetDatabase(PixelCrushers.DialogueSystem.DatabaseResetOptions.KeepAllLoaded);
        UnityEngine.Random.InitState(7);
        // Save files land here, and the tests look for them under DataDir.
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", DataDir);
    }
}
