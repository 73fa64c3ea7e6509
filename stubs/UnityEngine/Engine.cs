// Stand-in for the Unity engine (not Unity itself), host side and not Unity API: holds the scene, loads scenes and steps frames for the example and tests.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        static Dictionary<string, Action> builders = new Dictionary<string, Action>();

        // the builder runs whenever the named scene loads
        public static void RegisterScene(string name, Action builder)
        {
            builders[name] = builder;
        }

        // destroys all but what is kept through loads, then builds the named scene
        public static void LoadScene(string name)
        {
            objects.Where(g => !g.kept).ToList().ForEach(Destroy);
            SceneManager.active = new Scene { name = name };
            SceneManager.pending = null;
            builders[name]();
        }

        // empties the scene, kept objects too
        public static void Clear()
        {
            objects.ToList().ForEach(Destroy);
            coroutines.Clear();
            SceneManager.pending = null;
            Input.Clear();
        }

        static void Destroy(GameObject obj)
        {
            obj.destroyed = true;
            obj.components.ForEach(c => c.destroyed = true);
            objects.Remove(obj);
        }

        // one frame: Start, FixedUpdate, bodies move, Update, coroutines, LateUpdate, then a scene load that may activate
        public static void Step(int frames = 1)
        {
            for(int i = 0; i < frames; i++)
            {
                foreach(var script in Scripts().Where(s => !s.started))
                {
                    script.started = true;
                    script.Call("Start");
                }
                Send("FixedUpdate");
                foreach(var body in Object.FindObjectsOfType<Rigidbody2D>())
                {
                    body.transform.position += new Vector3(body.velocity.x, body.velocity.y, 0) * Time.deltaTime;
                }
                Send("Update");
                foreach(var coroutine in coroutines.ToArray())
                {
                    if(coroutine.owner)
                    {
                        coroutine.Resume();
                    }
                }
                coroutines.RemoveAll(c => c.done || !c.owner);
                Send("LateUpdate");
                if(SceneManager.pending != null && SceneManager.pending.allowSceneActivation)
                {
                    LoadScene(SceneManager.pending.sceneName);
                }
                Input.released.Clear();
            }
        }

        static MonoBehaviour[] Scripts()
        {
            return Object.FindObjectsOfType<MonoBehaviour>().Where(s => s.enabled).ToArray();
        }

        static void Send(string message)
        {
            foreach(var script in Scripts())
            {
                script.Call(message);
            }
        }
    }
}
