using UnityEngine;

// One cell of the trail grid. A player laying trail who leaves the cell turns it on: it shows and blocks the way.
public class TrailCollider : MonoBehaviour
{
    private void OnTriggerExit2D(Collider2D collision)
    {
        var player = collision.GetComponent<Player>();
        if(player && player.creatingTrail)
        {
            SetOn(true);
        }
    }

    // used when the grid is cleared
    public void TurnOff()
    {
        SetOn(false);
    }

    // looks up its own renderer and collider so that every copy of the prefab works
    protected void SetOn(bool on)
    {
        GetComponent<Renderer>().enabled = on;
        GetComponent<Collider2D>().isTrigger = !on;
    }
}
