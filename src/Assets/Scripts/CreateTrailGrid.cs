using UnityEngine;

public class CreateTrailGrid : MonoBehaviour
{
    public Transform prefab;

    public int width;
    public int height;

    public float xOffset = 0.16f;
    public float yOffset = 0.16f;

    // used to clear the grid of trails when visiting the thick world (dirt is getting swept up)
    public void Clear()
    {
        foreach(var tc in GetComponentsInChildren<TrailCollider>())
        {
            tc.TurnOff();
        }
    }
}
