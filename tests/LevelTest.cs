using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene and loads "Level0"
public abstract class LevelTest
{
    protected Level level;

    protected LevelTest()
    {
        Engine.Clear();
        Level.Register();
        Engine.LoadScene("Level0");
        level = Level.current;
    }

    // steps frames until the condition holds, and fails when it never does
    protected void Until(Func<bool> condition)
    {
        for(int frame = 0; !condition(); frame++)
        {
            Assert.True(frame < 1000, "condition never met");
            Engine.Step();
        }
    }

    // the player's arrival once the camera has slid in
    protected void Begin()
    {
        Engine.Step();
        Until(() => level.player.canMove);
    }

    // delivers a trigger contact of the player, as the engine would
    protected void Touch(Component target, string message = "OnTriggerEnter2D")
    {
        target.gameObject.SendMessage(message, level.playerCollider);
    }
}
