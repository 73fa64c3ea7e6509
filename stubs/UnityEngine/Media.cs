// Stand-in for the Unity engine (not Unity itself): renderers, camera, particles, audio and animator that only keep their state; nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
    }

    public class Camera : Behaviour
    {
    }

    // Particles never fade here
    public class ParticleSystem : Component
    {
        // where each live particle was emitted
        public List<Vector3> particles = new List<Vector3>();

        public int particleCount
        {
            get { return particles.Count; }
        }

        public void Emit(Vector3 position, Vector3 velocity, float size, float lifetime, Color color)
        {
            particles.Add(position);
        }

        public void Clear()
        {
            particles.Clear();
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }
    }

    public struct AnimatorStateInfo
    {
    }

    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }

    // Holds states, each entered when a named bool takes a given value
    public class Animator : Behaviour
    {
        List<(string parameter, bool value, StateMachineBehaviour[] behaviours)> states = new List<(string, bool, StateMachineBehaviour[])>();
        int current = -1;

        // host side: a state and the behaviours told when it is entered
        public void AddState(string parameter, bool value, params StateMachineBehaviour[] behaviours)
        {
            states.Add((parameter, value, behaviours));
        }

        public void SetBool(string name, bool value)
        {
            int next = states.FindIndex(s => s.parameter == name && s.value == value);
            if(next >= 0 && next != current)
            {
                current = next;
                foreach(var behaviour in states[next].behaviours)
                {
                    behaviour.OnStateEnter(this, new AnimatorStateInfo(), 0);
                }
            }
        }
    }
}
