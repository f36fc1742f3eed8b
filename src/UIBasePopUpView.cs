using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Pop-up that scales in when it opens and out when it closes, in closingTime seconds.
/// </summary>
public class UIBasePopUpView : BaseView
{
	[SerializeField]
	protected float closingTime = 0.3f;

	public float ClosingTime
	{
		get { return closingTime; }
	}

	public void AnimateOpening()
	{
		transform.localScale = Vector3.zero;
		transform.DOScale(Vector3.one, closingTime).SetEase(Ease.OutBack);
	}

	public void AnimateClosing()
	{
		transform.DOScale(Vector3.zero, closingTime).SetEase(Ease.InOutSine);
	}

	/// <summary>
	/// Animates the closing, then dispatches the pop-up's hide event.
	/// </summary>
	protected void CloseAndDispatch(EventGlobal hideEvent)
	{
		CloseThen(() => dispatcher.Dispatch(hideEvent));
	}

	/// <summary>
	/// Animates the closing, then calls closed.
	/// </summary>
	protected void CloseThen(UnityAction closed)
	{
		Executer.Execute(CloseDelayed(closed));
	}

	IEnumerator CloseDelayed(UnityAction closed)
	{
		AnimateClosing();
		yield return new WaitForSeconds(closingTime);
		closed();
	}

	protected void AddListenerToToggle(Toggle toggle, UnityAction<bool> action)
	{
		toggle.onValueChanged.AddListener(action);
	}
}
