/*
 * Tests the level's linear camera. After loading, its rotator starts left of x -4.9 and slides
 * toward x 0 while the player cannot move, and its desiredY follows the stops of the current
 * world. Each test runs on the Level0 scene that LevelTest's constructor loads.
 */
using UnityEngine;
using Xunit;

// The camera's slide in and its stops
public class CameraTests : LevelTest
{
    [Fact]
    public void CameraSlidesInBeforePlayerMovesAndUsesHighestStopOfEachWorld()
    {
        var camera = level.linearCamera;
        // An extra Thickland stop with cameraPos 1. The later TransitionToThick still gives
        // desiredY 2, so this lower stop is not the one picked.
        var lowThick = new GameObject("LowThickStop").AddComponent<CameraTrigger>();
        lowThick.gameObject.layer = LayerMask.NameToLayer("Thickland");
        lowThick.cameraPos = 1;
        Engine.Step();
        Assert.True(camera.rotator.position.x < -4.9f);
        Assert.False(level.player.canMove);
        Host.Until(() => level.player.canMove);
        Assert.InRange(camera.rotator.position.x, -0.5f, 0);

        camera.TransitionToFlat();
        Assert.Equal(6, camera.desiredY);
        camera.TransitionToThick();
        Assert.Equal(2, camera.desiredY);
    }

    [Fact]
    public void PlayerTouchingStopMovesCameraThere()
    {
        var camera = level.linearCamera;
        Begin();
        level.flatStopLow.gameObject.SendMessage("OnTriggerEnter2D", level.box);
        Assert.Equal(2, camera.desiredY);
        Host.Touch(level.flatStopLow);
        Assert.Equal(3, camera.desiredY);
        Host.Until(() => Mathf.Abs(camera.rotator.position.y - 3) <= 0.1f);

        // Collisions count as well as triggers: the box's collision leaves desiredY at 3, and the
        // player's moves it to 6.
        level.flatStop.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = level.box.gameObject });
        Assert.Equal(3, camera.desiredY);
        level.flatStop.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = level.player.gameObject });
        Assert.Equal(6, camera.desiredY);
    }
}
