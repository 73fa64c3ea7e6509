// Stand-in for the Unity engine (not Unity itself): input that the host sets.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        R = 114
    }

    public static class Input
    {
        static Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static HashSet<KeyCode> released = new HashSet<KeyCode>();

        public static float GetAxisRaw(string axisName)
        {
            axes.TryGetValue(axisName, out float value);
            return value;
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return released.Contains(key);
        }

        // host side: the axis reads value until it is set again
        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }

        // host side: the key reads as released during the next frame
        public static void ReleaseKey(KeyCode key)
        {
            released.Add(key);
        }

        internal static void Clear()
        {
            axes.Clear();
            released.Clear();
        }
    }
}
