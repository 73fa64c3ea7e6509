using System.Collections.Generic;
using UnityEngine;

// myster-y-part of this code. locks away objects. connects things together.
public class Lock : MonoBehaviour
{
    // Different ways the lock works
    public enum LockType
    {
        ALL_ACTIVATED,          // all pressure plates must be occupied to unlock
        ANY_ACTIVATED,          // any pressure plates must be occupied to unlock
        /// <summary>
        /// Both count checks are inclusive: &gt;= and &lt;= number.
        /// </summary>
        MORE_THAN_ACTIVATED,    // we expect at least X pressure plates to be occupied to unlock
        LESS_THAN_ACTIVATED,    // we expect at most X pressure plates to be occupied to unlock
    }

    // current LockType of this Lock
    public LockType lockType;

    // the number of pressure plates that we can use to with count logic (such as more and less than)
    public int number;

    // Boolean treatment of the result of whatever conditions had passed. true = inverted, false = just the normal bool
    public bool invert;

    // pressure plates checked by this lock
    public List<PressurePlate> pressurePlates;

    // Whatever we want to lock/unlock
    public List<Lockable> lockables;

    // previous state (used to bypass checking if the lock is still locked)
    protected bool prevActivated = true;
    /// <summary>
    /// Forces lockables and the animator to be pushed on the first frame, whatever prevActivated
    /// holds.
    /// </summary>
    protected bool first = true;

    // Locks away objects and/or unlocks, and drives the "opening" animation.
    public void LateUpdate()
    {
        // dumb way of tracking the number of pressure plates and how many of those are occupied
        int count = 0;
        int occCount = 0;
        foreach(var pp in pressurePlates)
        {
            // Destroyed or empty plate entries are skipped and not counted.
            if(pp)
            {
                count++;
                if(pp.IsOccupied())
                {
                    occCount++;
                }
            }
        }

        // The isActive variable dance is a really tacky way of doing this. It's the least nested, so it won't destroy the world... but it's still ugly. So if you wanted to clean this up or present something that is state-logic oriented, go here.
        bool isActive = false;

        // types of locks and how we expect them to work with counting things.
        switch(lockType)
        {
            // if occupancy is equal to count
            case LockType.ALL_ACTIVATED:
            {
                // With no plates, 0 == 0, so an empty list counts as active.
                if(occCount == count) // this works, but it'd be hard to do by hand if there was an absurd number of objects.
                {
                    isActive = true;
                }
                break;
            }

            // If occupancy is greater than 0 or 0 plates are in this list. Simplistic Honestly.
            case LockType.ANY_ACTIVATED:
            {
                // An empty plate list also counts as active here.
                if(occCount > 0 || count == 0)
                {
                    isActive = true;
                }
                break;
            }

            // occupancy is less or equal to number
            case LockType.LESS_THAN_ACTIVATED:
            {
                // With number 1, zero or one occupied plate is active.
                if(occCount <= number)
                {
                    isActive = true;
                }
                break;
            }

            // occupancy is more or equal to number
            case LockType.MORE_THAN_ACTIVATED:
            {
                if(occCount >= number)
                {
                    isActive = true;
                }
                break;
            }
        }

        // invert logic.
        if(invert)
        {
            // Inversion applies after every lock type's check.
            isActive = !isActive;
        }

        // only update lockables and the controller when the state changed (or on the first frame)
        if(prevActivated != isActive || first)
        {
            // lock or unlock every lockable
            foreach(var lockable in lockables)
            {
                // Active unlocks, inactive locks.
                lockable.locked = !isActive;
            }

            if(controller)
            {
                // The animator needs a bool parameter named "Open".
                controller.SetBool("Open", isActive);
            }

            first = false;
        }
        // Tracked every frame so the next frame can detect a change.
        prevActivated = isActive;
    }

    // does what it sounds like. open/close code. For instance the "controller" (typically the door and clothesline) and "lockables", like the mop cleaning up.
    public Animator controller;
}
