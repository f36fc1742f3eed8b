using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Zalvolio's advice bubble: shows the text for the advice's duration, then hides; catching it
/// (a click) earns coins and hides it at once.
/// </summary>
public class UIZalvolioAdviceView : BaseView
{
	[SerializeField] private Text adviceText;
	[SerializeField] private Button adviceButton;
	private bool hidden;

	public void LoadView()
	{
		AddListenerToButton(adviceButton, () => Hide(true));
	}

	/// <summary>
	/// A null advice hides the bubble at once.
	/// </summary>
	public void LoadData(ZalvolioAdviceModel model)
	{
		if (model == null)
		{
			Hide(false);
			return;
		}
		adviceText.text = model.Text;
		StartCoroutine(HideDelayed(model.Duration));
	}

	private IEnumerator HideDelayed(float duration)
	{
		yield return new WaitForSeconds(duration);
		Hide(false);
	}

	private void Hide(bool clicked)
	{
		if (hidden)
		{
			return;
		}
		hidden = true;
		if (clicked)
		{
			dispatcher.Dispatch(EventGlobal.E_AdviceClick);
		}
		dispatcher.Dispatch(EventGlobal.E_UIZalvolioAdviceHide);
	}

	public void RemoveView()
	{
	}
}
