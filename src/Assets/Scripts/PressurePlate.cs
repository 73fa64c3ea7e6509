using UnityEngine;

// Occupied while at least one collider stays in its trigger zone. A Lock counts occupied plates.
public class PressurePlate : MonoBehaviour
{
    // colliders currently inside the trigger
    protected int occupants = 0;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        occupants++;
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        occupants--;
    }

    public bool IsOccupied()
    {
        return occupants > 0;
    }
}
