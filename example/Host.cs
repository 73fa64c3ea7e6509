using System;
using UnityEngine;

// What the host does between frames: waits for the scripts, walks the player and delivers contacts as the engine would
public static class Host
{
    // steps frames until the condition holds and gives their number
    public static int Until(Func<bool> condition)
    {
        int frames = 0;
        for(; !condition(); frames++)
        {
            if(frames == 2000)
            {
                throw new TimeoutException("condition never met");
            }
            Engine.Step();
        }
        return frames;
    }

    // pushes along an axis, then brakes as long: the body has no drag, so this stops it
    public static void Walk(string axis, float direction, int frames)
    {
        Input.SetAxis(axis, direction);
        Engine.Step(frames);
        Input.SetAxis(axis, -direction);
        Engine.Step(frames);
        Input.SetAxis(axis, 0);
        Engine.Step();
    }

    // a trigger message carrying the player's collider
    public static void Touch(Component target, string message = "OnTriggerEnter2D")
    {
        target.gameObject.SendMessage(message, Level.current.playerCollider);
    }
}
