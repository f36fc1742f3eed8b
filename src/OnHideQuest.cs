/*
 * When the animator exits the state this behaviour is attached to, dispatches the global
 * E_HeroicStoriesDeselectStory event through MainContextView.
 */
using UnityEngine;

public class OnHideQuest : StateMachineBehaviour {

	public override void OnStateExit (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		MainContextView.DispatchStrangeEvent (EventGlobal.E_HeroicStoriesDeselectStory);
	}
}
