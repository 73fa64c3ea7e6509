using UnityEngine;

// Keeps the player from laying trail while the player stands in its trigger zone
public class TrailBlocker : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        var player = collision.GetComponent<Player>();
        if(player)
        {
            player.trailBlockers.Add(this);
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        var player = collision.GetComponent<Player>();
        if(player)
        {
            player.trailBlockers.Remove(this);
        }
    }
}
