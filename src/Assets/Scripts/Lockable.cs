using UnityEngine;

// Something that a Lock locks and unlocks
public class Lockable : MonoBehaviour
{
    public bool locked;
}
