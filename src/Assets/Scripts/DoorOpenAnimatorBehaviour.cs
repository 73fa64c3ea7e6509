using UnityEngine;

public class DoorOpenAnimatorBehaviour : StateMachineBehaviour
{
    public AudioClip openClip;

    // OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Expects an AudioSource on the animator's object; every entry replaces its clip and
        // restarts it.
        var audio = animator.GetComponent<AudioSource>();
        audio.clip = openClip;
        audio.Play();
    }
}
