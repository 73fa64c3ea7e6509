using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// Really stupid camera code that is written entirely for this project and linear-game camera behavior. Look at Super Meat Boy for a simple but very powerful version of this sort of thing (SAVED ME)
public class LinearCamera : MonoBehaviour
{
    // The main camera that this script expects to be attached to (since camera handling doesn't neatly fit the Unity 2D game way)
    protected Camera cam;

    // camera will follow this target ; typically player
    public Transform target;

    // for angle transition's SmoothDamp
    public float transitionTime = 1;

    // references camera specific X-rotation camera "angle"
    public float thickRotX = 300;
    public float thinRotX = 330;
    protected float currentRotX;
    protected float desiredRot = -60;
    protected float rotVelRef;

    // references to camera specific Z-positions for z-pos "depth"
    public float thickZ = 0;
    public float thinZ = -5;
    protected float desiredZ;
    protected float zVelRef;

    // container for references to Y-stops changes for Y camera transitions
    protected float transitionVelRef;

    // stores last "highest up" objects (CameraTriggers) in both thick and thin worlds
    protected CameraTrigger highestThick;
    protected CameraTrigger highestThin;

    // persists a CameraTrigger's Y position on which world it's in
    public float desiredY = 17.25f;
    protected float yVelRef;

    // Y clamp values
    public float minY = 0.2f;
    public float maxY = 0.2f;

    public Transform rotator;

    // for level transitions
    public float desiredX;
    protected float linVelRef;
    protected float xVelRef;

    public bool levelTransition = false;

    public float levelBeginX = -5;
    public float levelEndX = 5;

    public Transform clampMax;
    public Transform clampMin;

    private void Start()
    {
        // A Player must exist in the scene when no target is assigned.
        if(!target)
        {
            // can be set to be any object
            target = FindObjectOfType<Player>().transform;
        }
        // Seeds the smoothed angle from the rotator so the first SmoothDamp starts from the real
        // angle.
        currentRotX = rotator.eulerAngles.x;
        cam = GetComponent<Camera>();

        // Needs target already set, so it must come after the lookup above.
        TransitionStartLevel();

        // Get best set of camera triggers in. the rule is "the highest up"
        foreach(var ct in FindObjectsOfType<CameraTrigger>())
        {
            // Per layer, the trigger with the largest cameraPos wins; triggers on other layers are
            // ignored. These supply the Y used on dimension switches.
            if(ct.gameObject.layer == LayerMask.NameToLayer("Thickland"))
            {
                if(highestThick == null || highestThick.cameraPos < ct.cameraPos)
                    highestThick = ct;
            }
            else if(ct.gameObject.layer == LayerMask.NameToLayer("Flatland"))
            {
                if(highestThin == null || highestThin.cameraPos < ct.cameraPos)
                    highestThin = ct;
            }
        }
    }

    private void LateUpdate()
    {
        // Note: most camera movement is done with the rotator.

        // check distances for angle and depth transitions
        float rotDist = rotator.rotation.eulerAngles.x - desiredRot;
        float zDist = rotator.position.z - desiredZ;

        // if level transition, the camera cant do Y stuff anyways, so we only do x
        if(levelTransition)
        {
            // Only X moves during a level transition, and it stops within 0.01, the same threshold
            // TransitionCamera waits for.
            float xDist = rotator.position.x - desiredX;
            if(Mathf.Abs(xDist) > 0.01f)
            {
                float x = Mathf.SmoothDamp(rotator.position.x, desiredX, ref xVelRef, transitionTime);
                Vector3 pos = rotator.position;
                pos.x = x;
                rotator.position = pos;
            }
        }
        else if(Mathf.Abs(rotDist) > 1 || Mathf.Abs(zDist) > 0.1f) // otherwise do angle and depth transitions
        {
            // Euler angles read back in 0 to 360, so desired angles such as 300 and 330 must be in
            // that range for rotDist to drop below 1. The velocity refs persist between frames for
            // SmoothDamp.
            currentRotX = Mathf.SmoothDamp(currentRotX, desiredRot, ref rotVelRef, transitionTime);
            float z = Mathf.SmoothDamp(rotator.position.z, desiredZ, ref zVelRef, transitionTime);

            Vector3 eAngles = rotator.eulerAngles;
            eAngles.x = currentRotX;
            Vector3 pos2 = rotator.position;
            pos2.z = z;

            rotator.eulerAngles = eAngles;
            rotator.position = pos2;
        }

        // do Y camera transitions
        float yDist = rotator.position.y - desiredY;
        // Y easing runs in every mode, level transitions included, with a 0.1 dead zone.
        if(Mathf.Abs(yDist) > 0.1f)
        {
            float y = Mathf.SmoothDamp(rotator.position.y, desiredY, ref yVelRef, transitionTime);
            Vector3 pos = rotator.position;
            pos.y = y;
            rotator.position = pos;
        }
    }

    // these are public simple state transition functions. Note that they also bring in the Y positions
    public void TransitionToFlat()
    {
        // Y only changes when a thin-layer trigger was found; otherwise desiredY keeps its last
        // value.
        desiredRot = thinRotX;
        desiredZ = thinZ;
        if(highestThin)
        {
            desiredY = highestThin.cameraPos;
        }
    }

    public void TransitionToThick()
    {
        desiredRot = thickRotX;
        desiredZ = thickZ;
        if(highestThick)
        {
            desiredY = highestThick.cameraPos;
        }
    }

    public delegate void TransitionCallback();
    public void TransitionStartLevel()
    {
        // move the camera away from start then put the camera into place
        var pos = rotator.position;
        var endX = pos.x;
        pos.x = levelBeginX;
        rotator.position = pos;
        StartCoroutine(TransitionCamera(endX, target.GetComponent<Player>(), null));
    }

    public void TransitionEndLevel(TransitionCallback callback = null)
    {
        // The target must carry a Player, since TransitionCamera locks its movement.
        StartCoroutine(TransitionCamera(levelEndX, target.GetComponent<Player>(), callback));
    }

    private IEnumerator TransitionCamera(float x, Player player, TransitionCallback callback)
    {
        levelTransition = true;
        player.canMove = false;
        desiredX = x;
        // we need to establish if the player is running too so that the camera transition isn't screwed with by target running
        while(Mathf.Abs(rotator.transform.position.x - x) > 0.5f)
        {
            yield return null;
        }
        // Control returns within 0.5 of the end X, before the pan fully settles at 0.01.
        player.canMove = true;

        // And then to verify that the camera transition is actually ending before setting a bool through optional callback code
        while(Mathf.Abs(rotator.transform.position.x - x) > 0.01f)
        {
            yield return null;
        }
        levelTransition = false;

        // Runs after levelTransition is cleared; LevelExitTrigger uses it to activate the loaded
        // scene.
        if(callback != null)
        {
            callback();
        }
    }
}
