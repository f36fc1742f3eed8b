/*
 * Shows the coin balance, refreshed by a dispatcher listener that LoadView adds and RemoveView
 * takes off again, so the two calls must come in pairs.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The coins balance.
/// </summary>
public class UIZalvolioCoinsView : BaseView
{
	[SerializeField] private Text coinsText;

	public void LoadView()
	{
		dispatcher.AddListener(EventGlobal.E_UpdateZalvolioCoinsView, UpdateViewEvent);
	}

	public void RemoveView()
	{
		dispatcher.RemoveListener(EventGlobal.E_UpdateZalvolioCoinsView, UpdateViewEvent);
	}

	private void UpdateViewEvent(IEvent eventData)
	{
		// Each update event must carry a ZalvolioCoinsModel as its payload.
		coinsText.text = (eventData.data as ZalvolioCoinsModel).Coins.ToString();
	}
}
