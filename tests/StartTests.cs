/*
 * Runs the whole program twice from a cleared scene with reset statics, expecting the second run
 * to continue the first's save with two recorded starts.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests : SceneTest
{
    [Fact]
    public void SecondRunContinuesTheSaveGame()
    {
        for (int run = 0; run < 2; ++run)
        {
            SceneRunner.Clear();
            ResetStatics();
            Program.Main();
        }

        Assert.Contains("Config.NumberOfGameStarts=2", File.ReadAllLines(Path.Combine(mDataPath, "SaveGame", "SaveGameValue.txt")));
    }
}
