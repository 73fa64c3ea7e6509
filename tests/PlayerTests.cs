/*
 * Tests the player. Axis input drives its rigidbody up to maxVel only while canMove is set.
 * PickupThick, DropThick and the dimension switches decide what it holds. Thick walking lays
 * footstep particles at alternating x offsets, and a sound plays on the fifth step.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Moving, holding things and footsteps
public class PlayerTests : LevelTest
{
    [Fact]
    public void AxesPushBodyUpToMaxVelocityWhileCanMove()
    {
        Begin();
        var body = level.player.rb;
        level.player.maxVel = 1;
        Input.SetAxis("Horizontal", 1);
        Engine.Step(50);
        Assert.True(level.player.transform.position.x > 0.5f);
        Assert.True(body.velocity.magnitude <= 1.0001f);

        // With canMove false, the velocity stays the same for ten frames despite the reversed
        // input.
        level.player.canMove = false;
        Input.SetAxis("Horizontal", -1);
        Engine.Step();
        var velocity = body.velocity;
        Engine.Step(10);
        Assert.Equal(velocity, body.velocity);
    }

    [Fact]
    public void HeldObjectFollowsAndBlocksSwitchUntilDropped()
    {
        var player = level.player;
        var box = level.box.transform;
        Begin();
        player.PickupThick(box);
        // A second pickup while the box is held is ignored, so holding stays the box.
        player.PickupThick(level.plate.transform);
        Assert.Equal(box, player.holding);
        Host.Walk("Horizontal", 1, 10);
        Assert.Equal(player.transform.position.x + 1, box.position.x, 4);
        // While the box is held, AlternateDimension leaves the player thick.
        player.AlternateDimension();
        Assert.True(player.IsCurrentlyThick());

        Assert.Equal(box, player.DropThick());
        Assert.Null(box.parent);
        Assert.Null(player.holding);
        // Once the player is thin, PickupThick takes nothing.
        player.SwitchToThin();
        player.PickupThick(box);
        Assert.Null(player.holding);
    }

    [Fact]
    public void ThickFootstepsAlternateFeetWithSoundEveryFifthStep()
    {
        var player = level.player;
        var particles = player.footstepParticles.particles;
        var sound = player.GetComponent<AudioSource>();
        Begin();
        Input.SetAxis("Vertical", 1);
        // Four particles come without sound and the fifth brings a clip from footsteps. Their x
        // values alternate: 0.1, -0.1, 0.1, -0.1, 0.1.
        Host.Until(() => particles.Count == 4);
        Assert.False(sound.isPlaying);
        Host.Until(() => particles.Count == 5);
        Assert.True(sound.isPlaying);
        Assert.Contains(sound.clip, player.footsteps);
        Assert.Equal(new[] { 0.1f, -0.1f, 0.1f, -0.1f, 0.1f }, particles.Select(p => p.x));

        player.SwitchToThin();
        Engine.Step(50);
        Assert.Equal(5, particles.Count);
    }
}
