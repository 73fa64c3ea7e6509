using UnityEngine;

// Makes a certain collision check dependent on whether or not something is locked or not
public class ThinDimensionTrigger : Lockable
{
    // Some kind of collision trigger that is only active if this object is unlocked
    public void OnTriggerEnter2D(Collider2D collision)
    {
        // Lock sets locked on every change of its state.
        if(locked)
        {
            return;
        }

        var player = collision.GetComponent<Player>();

        // door transition from the thick world
        if(player && player.IsCurrentlyThick())
        {
            // Moves the player onto this trigger, and only from the thick world.
            player.DoorTransition(transform);
        }
    }
}
