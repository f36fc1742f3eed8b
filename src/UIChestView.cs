using System.Collections;
using System.Collections.Generic;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The seeds chest: its level, its price in sun energy, the time left until the price resets and
/// the upgrade for coins. The model is asked again every second, since the time runs and the
/// upgrade changes the model without an update.
/// </summary>
public class UIChestView : BaseView
{
	[SerializeField] private List<GameObject> chestLevels;
	[SerializeField] private Text priceText;
	[SerializeField] private Text timeText;
	[SerializeField] private Text upgradePriceText;
	[SerializeField] private Button openButton;
	[SerializeField] private Button upgradeButton;

	public void LoadView()
	{
		AddListenerToButton(openButton, () => dispatcher.Dispatch(EventGlobal.E_ChestOpen));
		AddListenerToButton(upgradeButton, () => dispatcher.Dispatch(EventGlobal.E_ChestUpgrade));
		dispatcher.AddListener(EventGlobal.E_UpdateChestView, UpdateViewEvent);
		StartCoroutine(UpdateCoroutine());
	}

	public void RemoveView()
	{
		dispatcher.RemoveListener(EventGlobal.E_UpdateChestView, UpdateViewEvent);
	}

	private void UpdateViewEvent(IEvent eventData)
	{
		ChestModel model = eventData.data as ChestModel;
		for (int i = 0; i < chestLevels.Count; i++)
		{
			chestLevels[i].SetActive(i == model.ChestLevelInt);
		}
		priceText.text = model.Price.ToString();
		// The time counts from the first opening of the day; before it there is none.
		timeText.gameObject.SetActive(model.ChestOpeningCount > 0);
		timeText.text = model.timeToFreeChest;
		upgradePriceText.text = model.UpgradePrice.ToString();
		upgradeButton.gameObject.SetActive(model.IsAbleToUpgrade);
	}

	private IEnumerator UpdateCoroutine()
	{
		while (true)
		{
			yield return new WaitForSeconds(1f);
			dispatcher.Dispatch(EventGlobal.E_UpdateChestModel);
		}
	}
}
