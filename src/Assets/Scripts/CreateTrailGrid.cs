using UnityEngine;

public class CreateTrailGrid : MonoBehaviour
{
    public Transform prefab;

    public int width;
    public int height;

    public float xOffset = 0.16f;
    public float yOffset = 0.16f;

    // lays out width x height copies of the prefab as children of this object
    private void Start()
    {
        for(int x = 0; x < width; x++)
        {
            for(int y = 0; y < height; y++)
            {
                // Positions are local, so the grid starts at this object's origin; x=2, y=3 with
                // 0.16 offsets lands at (0.32, 0.48).
                Instantiate(prefab, transform).localPosition = new Vector3(x * xOffset, y * yOffset, 0);
            }
        }
    }

    // used to clear the grid of trails when visiting the thick world (dirt is getting swept up)
    public void Clear()
    {
        // The children are kept; each TrailCollider is only told to turn off.
        foreach(var tc in GetComponentsInChildren<TrailCollider>())
        {
            tc.TurnOff();
        }
    }
}
