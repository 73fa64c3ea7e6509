// Stand-in for the Unity engine (not Unity itself): 2D bodies and colliders with no solver; the host delivers contacts with SendMessage.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    // What a collision message carries
    public class Collision2D
    {
        public GameObject gameObject;
    }

    public enum ForceMode2D
    {
        Impulse = 1
    }

    // No drag and no collisions: each frame the engine moves the transform by velocity
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;

        // an impulse, the only mode the scripts use
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            velocity = velocity + force * (1 / mass);
        }
    }

    public static class LayerMask
    {
        static List<string> names = new List<string> { "Default" };

        // each name gets its own number
        public static int NameToLayer(string layerName)
        {
            if(!names.Contains(layerName))
            {
                names.Add(layerName);
            }
            return names.IndexOf(layerName);
        }
    }
}
