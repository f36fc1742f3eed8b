/*
 * Runs a tap-to-find sequence: a single-touch tap that moves less than 10 pixels casts a ray from
 * the main camera, and hitting the object named after the next entry in _states advances the
 * animator with "Next", while any other tap fires "TryAgain". Taps are ignored while the animator
 * is not in the current state's "_Idle" clip. A repeating coroutine waits until the character is
 * idle and no hint is scheduled, then, after hintDelay seconds, asks the HintController to point
 * at the next object. A successful tap cancels the current hint and restarts that loop.
 */
using UnityEngine;
using System.Collections;

public class ItemSearch : MonoBehaviour
{
	[SerializeField]
	private Animator		_animator;
	[SerializeField]
	private HintController 	hintController;
	/// <summary>
	/// Index into _states of the step already reached; it starts at 0 ("Appear") and only grows
	/// through Next().
	/// </summary>
	private int				_indexState;
	private Vector2			_beginTouchPosition = Vector2.zero;
	private Vector2 		_prevFrameTouchPosition = Vector2.zero;
	private Vector2 		_deltaTouch = Vector2.zero;
	private Vector2 		_endTouchPosition = Vector2.zero;
	[SerializeField]
	private float			hintDelay = 4;

	[SerializeField]
	private string[]		_states = {
		"Appear",
		"Basket",
		"Painting",
		"Lamp",
		"Ball"
	};

	// A replay turns the content off and on again: the search starts from the first state.
	void OnEnable()
	{
		_indexState = 0;
	}

	void Start()
	{
		if (!hintController)
		{
			Debug.LogError("HitController does not exist");
			return ;
		}
		StartCoroutine(RepeatHint(hintDelay));
	}

	// Update is called once per frame
	void Update ()
	{
		UpdateInput();
	}

	private void	UpdateInput()
	{
		// Process touches.
		if (Input.touchCount == 1)		// normal touch
		{
			if (Input.touches[0].phase == TouchPhase.Began)
			{
				OnTouchBegin(Input.touches[0].position);
			}
			if (Input.touches[0].phase == TouchPhase.Moved || Input.touches[0].phase == TouchPhase.Stationary)
			{
				OnTouch(Input.touches[0].position);
			}
			if (Input.touches[0].phase == TouchPhase.Ended || Input.touches[0].phase == TouchPhase.Canceled)
			{
				OnTouchEnd(Input.touches[0].position);
			}
		}
	}

	private void OnTouchBegin(Vector2 position)
	{
		_beginTouchPosition = position;
	}

	private void	OnTouch(Vector2 position)
	{
		_deltaTouch = _prevFrameTouchPosition - position; // OnTouch actual touch minus offset
		_prevFrameTouchPosition = position;
	}

	private void	OnTouchEnd(Vector2 position)
	{
		_endTouchPosition = position;
		// A release within 10 screen pixels of where the touch began counts as a tap. A swipe from
		// (100,100) to (100,130) is 30 pixels and is dropped.
		if (Vector2.Distance(_endTouchPosition, _beginTouchPosition) < 10.0f) // if mouse stationary or didnt move too far
		{
			OnClick(_endTouchPosition);
		}
	}

	private void OnClick(Vector2 position)
	{
		// Taps that land mid-animation are discarded outright, with no TryAgain, so transitions
		// cannot be interrupted.
		if (IsCharacterBusy())
			return ;
		bool clicked = false;
		Ray ray = Camera.main.ScreenPointToRay(position);
		RaycastHit hit; 
		if (Physics.Raycast(ray, out hit, 10000))
		{
			// Only a hit stops the running RepeatHint loop, and it is restarted below so the hint
			// countdown begins again from this tap. A miss leaves the loop running.
			StopAllCoroutines();
			Debug.Log(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>> hit.transform.gameObject.name = " + hit.transform.gameObject.name + " _states[NextIndexState()] = " + _states[NextIndexState()]);
			// Each tap is checked only against the next state's object name, so objects must be
			// found in array order.
			if (hit.transform.gameObject.name == _states[NextIndexState()])
			{
				hintController.CancelHint();
				Next();
				clicked = true;
			}
			else if (!hintController.HasScheduldedHint)
				hintController.GiveHint(0,_states[NextIndexState()]);
			StartCoroutine(RepeatHint(hintDelay));
		}
		if (!clicked)
			TryAgain();
	}

	private bool	IsCharacterBusy()
	{
		// Busy means the current clip on layer 0 is not "<state>_Idle". At index 0 the expected
		// clip is "Appear_Idle".
		return _animator.GetCurrentAnimatorClipInfo(0)[0].clip.name != _states[_indexState] + "_Idle";
	}

	IEnumerator RepeatHint(float delayTime)
	{
		yield return new WaitWhile(IsCharacterBusy);
		// A hint that is already scheduled is never stacked; the delay only starts once that hint
		// is done.
		yield return new WaitWhile(() => (hintController.HasScheduldedHint));
		yield return new WaitForSeconds(delayTime);
		if (!hintController.HasScheduldedHint)
			hintController.GiveHint(0,_states[NextIndexState()]);
		// The coroutine restarts itself, so hints repeat until StopAllCoroutines runs in OnClick.
		StartCoroutine(RepeatHint(delayTime));
	}

	private void	TryAgain()
	{
		_animator.SetTrigger("TryAgain");
	}

	private void	Next()
	{
		_indexState = NextIndexState();
		_animator.SetTrigger("Next");
	}

	private int		NextIndexState()
	{
		// The result is clamped to the last index. With five states, index 4 yields 4 again, so
		// the final object stays the target.
		return Mathf.Clamp(_indexState+1, 0, _states.Length-1);
	}
}
