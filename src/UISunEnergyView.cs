using System.Collections;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The sun energy amount. The energy grows with time, so the model is asked again every few
/// seconds.
/// </summary>
public class UISunEnergyView : BaseView
{
	[SerializeField] private Text amountText;

	public void LoadView()
	{
		dispatcher.AddListener(EventGlobal.E_UpdateSunEnergyView, UpdateViewEvent);
		StartCoroutine(UpdateCoroutine());
	}

	public void RemoveView()
	{
		dispatcher.RemoveListener(EventGlobal.E_UpdateSunEnergyView, UpdateViewEvent);
	}

	private void UpdateViewEvent(IEvent eventData)
	{
		amountText.text = (eventData.data as SunEnergyModel).Amount.ToString();
	}

	private IEnumerator UpdateCoroutine()
	{
		while (true)
		{
			yield return new WaitForSeconds(5f);
			dispatcher.Dispatch(EventGlobal.E_UpdateSunEnergyModel);
		}
	}
}
