using System;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Curtain over screen swaps: it fades in once registered and out on StartHide. Each callback
/// runs once; a show callback given after the fade-in has ended runs at once.
/// </summary>
public class UIChangeScreenView : BaseView
{
	public CanvasGroup canvasGroup;
	public float fadeTime = 0.3f;
	bool _covered;
	Action _onShown;
	Action _onHidden;

	public void LoadView()
	{
		canvasGroup.alpha = 0f;
		canvasGroup.DOFade(1f, fadeTime).OnComplete(() =>
		{
			_covered = true;
			Call(ref _onShown);
		});
	}

	public void OnShowCompleted(Action callback)
	{
		_onShown = callback;
		if (_covered)
		{
			Call(ref _onShown);
		}
	}

	public void OnHide(Action callback)
	{
		_onHidden = callback;
	}

	public void StartHide()
	{
		canvasGroup.DOKill();
		canvasGroup.DOFade(0f, fadeTime).OnComplete(() => Call(ref _onHidden));
	}

	static void Call(ref Action callback)
	{
		Action action = callback;
		callback = null;
		if (action != null)
		{
			action();
		}
	}

	public void RemoveView()
	{
		canvasGroup.DOKill();
	}
}
