/*
 * Tests the trail grid and the mop. The grid fills with six TrailCollider cells, the last at
 * (2.32, -0.84, 0). A cell that is left shows its renderer and makes its collider solid, unless a
 * blocker is touching or the box is the one leaving. Grid.Clear resets every cell. The mop clears
 * the grid and the footstep particles, and plays its sound, only when the flat player collides
 * with it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The trail grid and the mop
public class TrailTests : LevelTest
{
    [Fact]
    public void GridIsLaidOutFromPrefab()
    {
        Engine.Step();
        var cells = level.grid.GetComponentsInChildren<TrailCollider>();
        Assert.Equal(6, cells.Length);
        Assert.True(Vector3.Distance(new Vector3(2.32f, -0.84f, 0), cells.Last().transform.position) < 0.0001f);
    }

    [Fact]
    public void LeavingCellLaysTrailUnlessBlockedAndClearRemovesIt()
    {
        Engine.Step();
        var cells = level.grid.GetComponentsInChildren<TrailCollider>();
        // Cell 0 is left and lays a trail. Cell 1 is left while the blocker is touched and lays
        // none. Cell 2, left after the blocker is exited, lays one. Cell 3, left by the box, lays
        // none. A shown renderer and a solid collider together mark a trail.
        Host.Touch(cells[0], "OnTriggerExit2D");
        Host.Touch(level.blocker);
        Host.Touch(cells[1], "OnTriggerExit2D");
        Host.Touch(level.blocker, "OnTriggerExit2D");
        Host.Touch(cells[2], "OnTriggerExit2D");
        cells[3].gameObject.SendMessage("OnTriggerExit2D", level.box);
        Assert.Equal(new[] { true, false, true, false }, cells.Take(4).Select(c => c.GetComponent<Renderer>().enabled));
        Assert.Equal(new[] { false, true, false, true }, cells.Take(4).Select(c => c.GetComponent<Collider2D>().isTrigger));

        level.grid.Clear();
        Assert.All(cells, c => Assert.False(c.GetComponent<Renderer>().enabled));
        Assert.All(cells, c => Assert.True(c.GetComponent<Collider2D>().isTrigger));
    }

    [Fact]
    public void MopClearsTrailAndFootstepsOnlyForFlatPlayer()
    {
        var player = level.player;
        var mopAudio = level.mop.GetComponent<AudioSource>();
        Begin();
        Host.Walk("Vertical", 1, 10);
        var cell = level.grid.GetComponentsInChildren<TrailCollider>()[0];
        Host.Touch(cell, "OnTriggerExit2D");
        // The thick player touching the mop changes nothing: the cell stays shown, the particles
        // remain and no sound plays.
        Host.Touch(level.mop);
        Assert.True(cell.GetComponent<Renderer>().enabled);
        Assert.NotEqual(0, player.footstepParticles.particleCount);
        Assert.False(mopAudio.isPlaying);

        player.SwitchToThin();
        // A collision from the flat player clears the cell and the particles and starts the mop's
        // audio.
        level.mop.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = player.gameObject });
        Assert.False(cell.GetComponent<Renderer>().enabled);
        Assert.Equal(0, player.footstepParticles.particleCount);
        Assert.True(mopAudio.isPlaying);
    }
}
