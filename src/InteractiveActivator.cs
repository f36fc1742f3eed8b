/*
 * Click-driven animation stepper: while the animator's layer 0 clip is "Take 002" a Pulsation
 * component is enabled, and a click then plays the next audio clip, advances the index and fires
 * the matching numbered trigger.
 */
using System.Collections.Generic;
using UnityEngine;

public class InteractiveActivator : MonoBehaviour {
	public Animator animator;
	public GameObject target;
	public AudioSource audioSource;
	private Animation animation;
	public List<string> animations;
	public List<AudioClip> audioClips;
    public int _currentAnimationIndex;

    private Pulsation _pulsation;
	void Awake () {
		_currentAnimationIndex = 0;
		animation = target.GetComponent<Animation>();
        _pulsation = GetComponent<Pulsation>();
        // Replaces any audioSource assigned in the inspector with the one on this object.
        audioSource = GetComponent<AudioSource>();
    }

	void Update()
	{
		if (animator.GetCurrentAnimatorClipInfo(0)[0].clip.name == "Take 002") 
        {
            _pulsation.enabled = true;
		}
		else
		{
            _pulsation.enabled = false;
		}
	}

	void OnMouseDown()
	{
		if(animator.GetCurrentAnimatorClipInfo(0)[0].clip.name == "Take 002")
		{
			audioSource.PlayOneShot(audioClips[_currentAnimationIndex]);
			// The index is incremented before the trigger name is built, so clips count from 0 but
			// triggers from Action1; e.g. with three animations clicks fire Action1, Action2,
			// Action3 and then the index wraps to 0.
			_currentAnimationIndex++;
			animator.SetTrigger("Action" + (_currentAnimationIndex));
			if(_currentAnimationIndex > ( animations.Count - 1 )) 
			{
				_currentAnimationIndex = 0;
			}
			Debug.Log("Click" + animator.GetCurrentAnimatorClipInfo(0)[0].clip.name);
		}
    }
}
