using UnityEngine;
public class EndAnimation : StateMachineBehaviour
{

    // OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Fires when the transition into this state starts, not when the state ends.
        MainContextView.DispatchStrangeEvent(EventGlobal.E_AnimationsEndOfSeriesScreen);
    }
}
