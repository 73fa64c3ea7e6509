// Stand-in for the Unity engine (not Unity itself): a transform with position, angles and parent, no rotation or scale of children.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 localPosition;
        Transform parentTransform;
        List<Transform> children = new List<Transform>();
        Vector3 angles;

        // the parent's position plus the local one
        public Vector3 position
        {
            get { return parentTransform ? parentTransform.position + localPosition : localPosition; }
            set { localPosition = parentTransform ? value - parentTransform.position : value; }
        }

        // setting the parent keeps the world position
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                var world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        // kept within [0, 360)
        public Vector3 eulerAngles
        {
            get { return angles; }
            set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
        }

        public Quaternion rotation
        {
            get { return new Quaternion { eulerAngles = angles }; }
        }

        static float Wrap(float angle)
        {
            return (angle % 360 + 360) % 360;
        }

        // this transform and all below it
        internal IEnumerable<Transform> Tree()
        {
            return children.SelectMany(c => c.Tree()).Prepend(this);
        }
    }
}
