/*
 * Animator state behaviour that creates a child "New Sound" object on state entry and starts its
 * clip after delay seconds, looping if the state loops; the object is destroyed half a second
 * after the state exits.
 */
using UnityEngine;

public class FXDelayedActivator : StateMachineBehaviour {
	public AudioClip _audio;
    public float delay;
    private GameObject _SFX;

	public override void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if (_audio != null) {
			_SFX = new GameObject ();
			_SFX.transform.parent = animator.gameObject.transform;
			_SFX.name = "New Sound";
			_SFX.AddComponent<AudioSource> ().clip = _audio;
			_SFX.GetComponent<AudioSource> ().PlayDelayed ( delay);
			if (stateInfo.loop == true) {
				_SFX.GetComponent<AudioSource> ().loop = true;
			}
		} else {
			Log.Error ("StateMashine dosen't have audio clip");
		}
	}

	public override void OnStateUpdate (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
	}

	public override void OnStateExit (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		// If the state is left more than half a second before the delay ends, the object is gone
		// before the clip starts.
		Destroy (_SFX, 0.5f);
	}
}
