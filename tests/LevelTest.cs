using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene and loads "Level0" as the example does
public abstract class LevelTest
{
    protected Level level;

    protected LevelTest()
    {
        // Engine state is global, which is why parallel runs are disabled; it is cleared before
        // every load.
        Engine.Clear();
        Level.Register();
        Engine.LoadScene("Level0");
        level = Level.current;
    }

    // the player's arrival once the camera has slid in
    protected void Begin()
    {
        Engine.Step();
        Host.Until(() => level.player.canMove);
    }
}
