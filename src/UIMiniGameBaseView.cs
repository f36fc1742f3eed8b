using System.Collections;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Mini-game screen that slides in and out sideways; direction true moves it to the left
/// (the next screen comes from the right).
/// </summary>
public class UIMiniGameBaseView : BaseView
{
	[SerializeField]
	protected float slideTime = 0.3f;

	public void Show(bool direction)
	{
		StartCoroutine(Slide(direction ? 1 : -1, 0, null));
	}

	/// <summary>
	/// Calls onHidden once the screen has slid out.
	/// </summary>
	public void Hide(bool direction, UnityAction onHidden)
	{
		StartCoroutine(Slide(0, direction ? -1 : 1, onHidden));
	}

	private IEnumerator Slide(float from, float to, UnityAction done)
	{
		Vector3 start = transform.localPosition;
		for (float t = 0; t < slideTime; t += Time.deltaTime)
		{
			transform.localPosition = start + new Vector3(Screen.width * Mathf.Lerp(from, to, t / slideTime), 0, 0);
			yield return null;
		}
		transform.localPosition = start + new Vector3(Screen.width * to, 0, 0);
		if (done != null)
		{
			done();
		}
	}
}
