using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Player : MonoBehaviour
{
    // Different renderers for different worlds stuff. Typically a SpriteRenderer in Unity (and other 2d Engines)
    public Renderer thickRenderer;
    public SpriteRenderer thinRenderer;

    // simple object for holding things when in 3d world.
    public Transform holding;

    public Rigidbody2D rb;
    public LinearCamera linearCamera;

    // Separate pivots for Rendering for Y transition purposes
    public Transform thickRendererPivot;
    public Transform thinRendererPivot;

    // Somewhat simple movement controller.

    public float speed = 5.0f;
    protected Vector2 input;

    // maximum velocity
    public float maxVel = 20.0f;

    public bool createFootsteps = false;

    public AudioSource footstepAudio;

    public Transform leftFoot;
    public Transform rightFoot;
    protected Transform currentFoot;

    public ParticleSystem footstepParticles;

    public string thickLayer = "Thickland";
    public string thinLayer = "Flatland";

    // objects that the player stores based on "collision-based-detection" the player can be altered to become bool'd out of this requirement
    public List<TrailBlocker> trailBlockers = new List<TrailBlocker>();
    public bool creatingTrail
    {
        // A trail is only created while no blocker is registered.
        get { return trailBlockers.Count == 0; }
    }

    /// <summary>
    /// Starts true, but Start still calls SwitchToThick to set the layer, renderers and camera.
    /// </summary>
    protected bool thick = true;

    protected bool canTransition = true;
    public bool canMove = true;
    public float yDoorOffset = 1.0f;
    public float doorTransitionTime = 0.5f;

    // Timer and arbitrary distance scale for footsteps (since felt very long and boring in 2d topdown view)
    public float footstepDelayMin = 0.25f;
    public float footstepDelayMax = 0.4f;
    public float distanceBetweenFootsteps = 0.1f;
    protected Vector3 previousFootstep;

    // a footstep sound is played every footstepCounts steps
    public int footstepCounts = 5;
    protected int currentFootstepCount = 0;
    public AudioClip[] footsteps;

    protected AudioSource source;

    // Grabbing objects in thick world
    public void PickupThick(Transform objectToHold)
    {
        // Only one object at a time, and only in the thick world.
        if(!holding && thick && objectToHold)
        {
            holding = objectToHold;
            // Parented so it moves with the player; DropThick returns it to the scene root.
            holding.transform.parent = transform;
        }
    }

    // Dropping objects in thick world
    public Transform DropThick()
    {
        // Returns the dropped object, or null when nothing was held.
        Transform result = holding;

        if(holding)
        {
            holding.transform.parent = null;
            holding = null;
        }
        return result;
    }

    // Trigger call used for messing around with locations and stuff
    public void DoorTransition(Transform endLocation)
    {
        StartCoroutine(DoDoorTransition(endLocation));
    }

    // Door transition shenanigans
    protected IEnumerator DoDoorTransition(Transform endLocation)
    {
        canMove = false;

        // The renderer rises while moving; a yDoorOffset of 1.0 lifts it 1 unit.
        Vector3 rendererOffset = yDoorOffset * Vector3.up;
        yield return StartCoroutine(DoorTransitionMove(endLocation, rendererOffset));

        // Switching at the midpoint and giving the new pivot the same offset lets the other
        // renderer continue from the raised height and ease back to zero.
        AlternateDimension();
        GetCurrentRendererPivot().localPosition = rendererOffset;
        
        yield return StartCoroutine(DoorTransitionMove(endLocation, Vector3.zero));
        canMove = true;
    }

    // reusability for Different endpoints for the renderer. kind of shit i think.
    public IEnumerator DoorTransitionMove(Transform endLocation, Vector3 localEndPosForRenderer)
    {
        Vector3 velRef = Vector3.zero;
        Vector3 renVelRef = Vector3.zero;

        // Both the body within 0.1 and the pivot within 0.05 must arrive; the pivot is then
        // snapped exactly.
        while(Vector3.Distance(endLocation.position, transform.position) > 0.1f || Vector3.Distance(GetCurrentRendererPivot().localPosition, localEndPosForRenderer) > 0.05f)
        {
            // move the player and the renderer pivot towards their end positions
            transform.position = Vector3.SmoothDamp(transform.position, endLocation.position, ref velRef, doorTransitionTime);

            // The pivot is fetched on each call because the dimension can switch between the two
            // moves.
            GetCurrentRendererPivot().localPosition = Vector3.SmoothDamp(GetCurrentRendererPivot().localPosition, localEndPosForRenderer, ref renVelRef, doorTransitionTime);
            yield return null;
        }

        GetCurrentRendererPivot().localPosition = localEndPosForRenderer;
    }

    private void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        if(!linearCamera)
        {
            linearCamera = FindObjectOfType<LinearCamera>();
        }

        // Comes after the camera lookup so the camera is told about the starting dimension.
        SwitchToThick();

        source = GetComponent<AudioSource>();
    }

    private void Update()
    {
        // Reset every frame, so only the first AlternateDimension call between two Updates
        // switches.
        canTransition = true;

        if(canMove)
        {
            input = new Vector2(Input.GetAxisRaw("Horizontal"), Input.GetAxisRaw("Vertical"));
        }
        else
        {
            input = Vector2.zero;
        }

        // Simple Footstep behavior: alternating feet emit particles in the thick world, with a sound every few steps.
        if(thick && createFootsteps && Vector3.Distance(transform.position, previousFootstep) > distanceBetweenFootsteps)
        {
            // Feet alternate, starting with the right.
            if(currentFoot == null || currentFoot == leftFoot)
            {
                currentFoot = rightFoot;
            }
            else
            {
                currentFoot = leftFoot;
            }

            // A lifetime of 1000000 seconds keeps prints until ClearFootsteps clears the system.
            footstepParticles.Emit(currentFoot.position, Vector3.zero, Random.Range(0.09f, 0.101f), 1000000, Color.white);
            previousFootstep = transform.position;

            currentFootstepCount++;

            // With footstepCounts 5, every fifth print plays a sound; footstepCounts must be
            // nonzero and footsteps non-empty.
            if(source && (currentFootstepCount % footstepCounts) == 0)
            {
                source.clip = footsteps[Random.Range(0, footsteps.Length)];
                source.Play();
            }
        }
    }

    // simple movement code that is designed for speedruns (for the most part)
    private void FixedUpdate()
    {
        // In FixedUpdate deltaTime is the fixed step, so a speed of 5 with a 0.02 step pushes 0.1
        // per axis; raw diagonal input has magnitude √2.
        rb.AddForce(input * Time.deltaTime * speed, ForceMode2D.Impulse);

        // The clamp keeps direction and only caps the speed.
        if(rb.velocity.magnitude > maxVel)
            rb.velocity = rb.velocity.normalized * maxVel;
    }

    // "Html-esque" calls for being in either dimension.
    public void SwitchToThick()
    {
        gameObject.layer = LayerMask.NameToLayer(thickLayer);
        thickRenderer.enabled = true;
        thinRenderer.enabled = false;
        
        if(linearCamera)
        {
            linearCamera.TransitionToThick();
        }

        thick = true;
    }

    public void SwitchToThin()
    {
        gameObject.layer = LayerMask.NameToLayer(thinLayer);
        thickRenderer.enabled = false;
        thinRenderer.enabled = true;
        
        if(linearCamera)
        {
            linearCamera.TransitionToFlat();
        }

        thick = false;
    }

    // Switching dimensions function
    public void AlternateDimension()
    {
        // can't switch dimensions when holding an object
        if(holding) return;

        // Only one switch per frame; a second call waits for Update to re-enable it.
        if(canTransition)
        {
            // Helper code that can make the Player Sprite transition into the Vector Image world. Assumes output device is SpriteRenderer on 2D Game Objects
            if(thick)
            {
                SwitchToThin();
            }
            else
            {
                SwitchToThick();
            }
        }

        canTransition = false;
    }

    // Pivots for Y door transition
    public Transform GetCurrentRendererPivot()
    {
        if(thick)
        {
            return thickRendererPivot;
        }
        return thinRendererPivot;
    }

    public bool IsCurrentlyThick()
    {
        return thick;
    }

    // clears the footstep particles
    public void ClearFootsteps()
    {
        footstepParticles.Clear();
    }
}
