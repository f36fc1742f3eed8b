using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Lists a bonus the senders have already granted: coins, ingredients and seeds.
/// </summary>
public class UICanvasBonusPopUpView : UIBasePopUpView
{
	public Text coinsText;
	public Text itemsText;
	public Button closeButton;
	BonusModel _bonusModel;

	/// <summary>
	/// Set by the show command after Instantiate, and again while the pop-up is open; the texts
	/// follow each time.
	/// </summary>
	public BonusModel bonusModel
	{
		get { return _bonusModel; }
		set
		{
			_bonusModel = value;
			coinsText.text = value.coins.ToString();
			var lines = new List<string>();
			foreach (var slot in value.ingredients)
			{
				lines.Add(slot.Item.FullName + " x" + slot.Count);
			}
			foreach (var slot in value.seeds)
			{
				lines.Add(slot.Item.Name + " x" + slot.Count);
			}
			itemsText.text = string.Join("\n", lines.ToArray());
		}
	}

	public void LoadView()
	{
		AnimateOpening();
		AddListenerToButton(closeButton, OnBack);
	}

	/// <summary>
	/// The show binding turns VuMark scanning off; after a VuMark's bonus, closing turns it on again.
	/// </summary>
	public void OnBack()
	{
		CloseThen(() =>
		{
			if (_bonusModel.isVumarkBonus)
			{
				dispatcher.Dispatch(EventGlobal.E_VumarkEnable);
			}
			dispatcher.Dispatch(EventGlobal.E_UIBonusPopUpHide);
		});
	}

	public void RemoveView()
	{
	}
}
