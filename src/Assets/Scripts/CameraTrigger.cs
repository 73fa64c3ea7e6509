using UnityEngine;

// Moves the camera where it should stay based on which level the player is on. Set up with Trigger zone in an relevant place for a level, also register on the Player that is on that layer.
public class CameraTrigger : MonoBehaviour
{
    // Stores a reference to the linear camera so this object knows how to move it around.
    protected LinearCamera linearCamera;

    // The Y position that the camera should move to when this object is triggered
    public float cameraPos = 17.25f;

    // Find the linear camera
    private void Start()
    {
        // Only looked up when nothing has assigned it yet, since the field is protected and a
        // subclass may set it first.
        if(!linearCamera)
        {
            linearCamera = FindObjectOfType<LinearCamera>();
        }
    }

    // When colliding with a player, this will then tell the camera to move to the correct Y position.
    public void OnCollisionEnter2D(Collision2D collision)
    {
        var player = collision.gameObject.GetComponent<Player>();
        if(player)
        {
            SetCamera();
        }
    }

    /// <summary>
    /// Does the same as the collision handler, so the zone works whether its collider is a trigger
    /// or a solid.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D collision)
    {
        var player = collision.gameObject.GetComponent<Player>();
        if(player)
        {
            SetCamera();
        }
    }

    public void SetCamera()
    {
        // Only the target Y is set here; LinearCamera eases toward it in LateUpdate.
        linearCamera.desiredY = cameraPos;
    }
}
