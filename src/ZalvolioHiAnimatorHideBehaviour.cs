using UnityEngine;

public class ZalvolioHiAnimatorHideBehaviour : StateMachineBehaviour
{
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

    }

    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

    }

    /// <summary>
    /// On leaving this state, the first ZalvolioHiAnimationView in the scene is told to hide; a missing
    /// view is only logged.
    /// </summary>
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
		ZalvolioHiAnimationView view = GameObject.FindObjectOfType<ZalvolioHiAnimationView> ();
		if(view != null) {
			view.Hide();
		} else {
			Log.Error("ZalvolioHiAnimatorHideBehaviour view == null");
		}
    }
}
