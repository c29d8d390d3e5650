using UnityEngine;

/// <summary>
/// The start: does the engine's part. Builds the scene, runs the loop for a few seconds of game
/// time, then sends the pause and quit messages, which write the save game.
/// </summary>
public static class Program
{
    public static void Main()
    {
        SceneBuilder.Build();
        for (int frame = 0; frame < 150; ++frame)
        {
            SceneRunner.Step(1.0f / 30.0f);
        }
        SceneRunner.SendApplicationPause(true);
        SceneRunner.SendApplicationQuit();
        Debug.Log("NumberOfGameStarts: " + Config.NumberOfGameStarts + ", save game in " + SaveGameManager.GetFilePath(true));
    }
}
