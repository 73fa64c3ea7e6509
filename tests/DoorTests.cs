/*
 * Tests the door, its lock and the pressure plates. The lock counts occupied plates, decides
 * locked from its lockType, number and invert, and applies the result to the door trigger and the
 * door's audio clip. An unlocked trigger holds the thick player and lifts the thick renderer. It
 * then leaves the player at the door as flat: on the Flatland layer, with only the thin renderer
 * shown and the camera turned to thinRotX and thinZ.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The lock, its plates, the door's sounds and the door to the flat world
public class DoorTests : LevelTest
{
    [Fact]
    public void UnlockedDoorTakesThickPlayerToFlatWorld()
    {
        var player = level.player;
        var rotator = level.linearCamera.rotator;
        Begin();
        // The box on the plate opens the lock, and the step lets the lock apply that before the
        // door is touched.
        level.plate.gameObject.SendMessage("OnTriggerEnter2D", level.box);
        Engine.Step();
        Host.Touch(level.doorTrigger);
        // Five frames in, the transition is under way: movement is blocked and the thick
        // renderer's pivot has risen above 0.
        Engine.Step(5);
        Assert.False(player.canMove);
        Assert.True(player.thickRendererPivot.localPosition.y > 0);

        Host.Until(() => player.canMove);
        Assert.True(Vector3.Distance(player.transform.position, level.door.transform.position) <= 0.1f);
        Assert.Equal(0, player.thinRendererPivot.localPosition.y);
        Assert.False(player.IsCurrentlyThick());
        Assert.Equal(LayerMask.NameToLayer("Flatland"), player.gameObject.layer);
        Assert.False(player.thickRenderer.enabled);
        Assert.True(player.thinRenderer.enabled);
        Host.Until(() => Mathf.Abs(rotator.eulerAngles.x - level.linearCamera.thinRotX) <= 1 && Mathf.Abs(rotator.position.z - level.linearCamera.thinZ) <= 0.1f);
    }

    [Fact]
    public void LockedDoorDoesNothing()
    {
        Begin();
        Assert.True(level.doorTrigger.locked);
        Host.Touch(level.doorTrigger);
        // Over 100 frames the player stays thick, free to move and at the origin, so a locked
        // trigger neither moves nor holds it.
        Engine.Step(100);
        Assert.True(level.player.IsCurrentlyThick());
        Assert.True(level.player.canMove);
        Assert.Equal(Vector3.zero, level.player.transform.position);
    }

    /// <summary>
    /// Columns are lockType, number, invert, plate count, plates occupied and expected locked.
    /// ALL_ACTIVATED is locked at 1 of 2, and with invert also at 2 of 2. ANY_ACTIVATED opens at 1
    /// of 2 and with no plates, and is locked at 0 of 2. MORE_THAN_ACTIVATED 2 is locked at 1 of 3
    /// and open at 2. LESS_THAN_ACTIVATED 1 is open at 1 of 3 and locked at 2.
    /// </summary>
    [Theory]
    [InlineData(Lock.LockType.ALL_ACTIVATED, 0, false, 2, 1, true)]
    [InlineData(Lock.LockType.ALL_ACTIVATED, 0, true, 2, 2, true)]
    [InlineData(Lock.LockType.ANY_ACTIVATED, 0, false, 2, 1, false)]
    [InlineData(Lock.LockType.ANY_ACTIVATED, 0, false, 2, 0, true)]
    [InlineData(Lock.LockType.ANY_ACTIVATED, 0, false, 0, 0, false)]
    [InlineData(Lock.LockType.MORE_THAN_ACTIVATED, 2, false, 3, 1, true)]
    [InlineData(Lock.LockType.MORE_THAN_ACTIVATED, 2, false, 3, 2, false)]
    [InlineData(Lock.LockType.LESS_THAN_ACTIVATED, 1, false, 3, 1, false)]
    [InlineData(Lock.LockType.LESS_THAN_ACTIVATED, 1, false, 3, 2, true)]
    public void LockTypeDecidesLocked(Lock.LockType type, int number, bool invert, int plates, int occupied, bool locked)
    {
        var doorLock = level.doorLock;
        doorLock.lockType = type;
        doorLock.number = number;
        doorLock.invert = invert;
        // A fresh list replaces the lock's plates, so only the plates made here count.
        doorLock.pressurePlates = new List<PressurePlate>();
        for(int i = 0; i < plates; i++)
        {
            var plate = new GameObject("Plate" + i).AddComponent<PressurePlate>();
            if(i < occupied)
            {
                // Occupied plates get the box entering their trigger before they join the list.
                // The single Engine.Step below then lets the lock evaluate them.
                plate.gameObject.SendMessage("OnTriggerEnter2D", level.box);
            }
            doorLock.pressurePlates.Add(plate);
        }
        Engine.Step();
        Assert.Equal(locked, level.doorTrigger.locked);
    }

    [Fact]
    public void LockSetsLockablesAndDoorOnFirstFrameAndOnChange()
    {
        var doorAudio = level.door.GetComponent<AudioSource>();
        Engine.Step();
        Assert.True(level.doorTrigger.locked);
        Assert.Equal("door close", doorAudio.clip.name);

        // no change: the lock leaves its lockables alone
        level.doorTrigger.locked = false;
        Engine.Step();
        Assert.False(level.doorTrigger.locked);

        // The box and the player both enter, then the box leaves. The player keeps the plate
        // occupied, so the lock opens and the door clip becomes "door open".
        level.plate.gameObject.SendMessage("OnTriggerEnter2D", level.box);
        level.plate.gameObject.SendMessage("OnTriggerEnter2D", level.playerCollider);
        level.plate.gameObject.SendMessage("OnTriggerExit2D", level.box);
        Engine.Step();
        Assert.False(level.doorTrigger.locked);
        Assert.Equal("door open", doorAudio.clip.name);

        // With the player gone too, the plate is empty, and the next step relocks the door and
        // sets "door close".
        level.plate.gameObject.SendMessage("OnTriggerExit2D", level.playerCollider);
        Engine.Step();
        Assert.True(level.doorTrigger.locked);
        Assert.Equal("door close", doorAudio.clip.name);
    }

    [Fact]
    public void DoorStatesPlayTheirClips()
    {
        var doorAudio = level.door.GetComponent<AudioSource>();
        // SetBool on the door changes its clip and starts playback at once, without an
        // Engine.Step.
        level.door.SetBool("Open", true);
        Assert.Equal("door open", doorAudio.clip.name);
        Assert.True(doorAudio.isPlaying);
        level.door.SetBool("Open", false);
        Assert.Equal("door close", doorAudio.clip.name);
    }
}
