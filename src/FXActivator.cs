/*
 * Animator state behaviour that, on state entry, plays its clip on a new child object named "New
 * Sound", looping it if the state loops, and destroys that object half a second after the state
 * exits.
 */
using UnityEngine;

public class FXActivator : StateMachineBehaviour {
	public AudioClip _audio;
	/// <summary>
	/// Holds only the most recently created sound object, the one OnStateExit destroys.
	/// </summary>
	private GameObject _SFX;

	public override void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if (_audio != null) {
			_SFX = new GameObject ();
			_SFX.transform.parent = animator.gameObject.transform;
			_SFX.name = "New Sound";
			_SFX.AddComponent<AudioSource> ().clip = _audio;
			_SFX.GetComponent<AudioSource> ().Play ();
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
		Destroy (_SFX, 0.5f);
	}
}
