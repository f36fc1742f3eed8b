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

	protected void AddListenerToToggle(Toggle toggle, UnityAction<bool> action)
	{
		toggle.onValueChanged.AddListener(action);
	}
}
