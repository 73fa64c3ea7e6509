using UnityEngine;

// Simple behavior that clears away the CreateTrailGrid trails and the player's footsteps, and plays a sound
public class Mop : MonoBehaviour
{
    // The object that this script uses to clear away data related to trails and footsteps
    public CreateTrailGrid grid;

    // Small clean-up sound
    public AudioSource source;

    // get grid references, and use the object's audiosource for clean up sound. expects that this object has an Audio Source attached to it
    private void Start()
    {
        if(!grid)
        {
            grid = FindObjectOfType<CreateTrailGrid>();
        }

        // Always replaced by this object's AudioSource, even when one was assigned in the
        // inspector.
        source = GetComponent<AudioSource>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        Clear(collision.GetComponent<Player>());
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        Clear(collision.gameObject.GetComponent<Player>());
    }

    // literally just calls a bunch of functions on a player and a trail grid reference that it collides with. also plays audio
    public void Clear(Player player)
    {
        // Does nothing for non-player colliders, while the player is thick, or with no grid found.
        if(player && grid && !player.IsCurrentlyThick())
        {
            grid.Clear();
            player.ClearFootsteps();
            source.Play();
        }
    }
}
