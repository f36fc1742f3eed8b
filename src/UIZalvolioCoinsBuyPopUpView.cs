using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Asks to pay a price in coins: confirm runs the confirm callback, close or back the discard
/// callback; only the first answer counts, then the pop-up hides.
/// </summary>
public class UIZalvolioCoinsBuyPopUpView : UIBasePopUpView
{
	[SerializeField] private Text priceText;
	[SerializeField] private Button confirmButton;
	[SerializeField] private Button closeButton;
	private UnityAction onConfirm;
	private UnityAction onDiscard;

	public void LoadView()
	{
		AnimateOpening();
		AddListenerToButton(confirmButton, () => Answer(onConfirm));
		AddListenerToButton(closeButton, OnBack);
	}

	public void ApplyData(int price, UnityAction confirm, UnityAction discard)
	{
		priceText.text = price.ToString();
		onConfirm = confirm;
		onDiscard = discard;
	}

	public void OnBack()
	{
		Answer(onDiscard);
	}

	private void Answer(UnityAction answer)
	{
		onConfirm = null;
		onDiscard = null;
		if (answer != null)
		{
			answer();
			CloseAndDispatch(EventGlobal.E_ZalvolioCoinsBuyPopUpHide);
		}
	}

	public void RemoveView()
	{
	}
}
