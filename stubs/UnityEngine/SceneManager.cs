// Stand-in for the Unity engine (not Unity itself): scene loading; Engine activates a pending load at the end of a frame.
namespace UnityEngine
{
    public class AsyncOperation
    {
        public bool allowSceneActivation = true;
        internal string sceneName;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        internal static Scene active;
        internal static AsyncOperation pending;

        public static Scene GetActiveScene()
        {
            return active;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            pending = new AsyncOperation { sceneName = sceneName };
            return pending;
        }
    }
}
