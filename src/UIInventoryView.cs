/*
 * Generic inventory strip: LoadView wires each slot to dispatch SlotEvent with its index, the
 * arrows to PreviousEvent and NextEvent, and listens for UpdateEvent, whose subclass handler
 * unpacks its model and calls UpdateView. RemoveView removes that listener again.
 */
using System.Collections.Generic;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Inventory strip: the model's visible items in five slots (icon and count) between previous and
/// next arrows; a filled slot dispatches SlotEvent with its index.
/// </summary>
public abstract class UIInventoryView<T> : BaseView where T : IInventorySlot
{
	[SerializeField] private List<Button> slots;
	[SerializeField] private List<Text> counts;
	[SerializeField] private Button previousButton;
	[SerializeField] private Button nextButton;
	/// <summary>
	/// Icons made by the last redraw; the next redraw destroys them first, so they do not pile up.
	/// </summary>
	private List<GameObject> icons = new List<GameObject>();

	protected abstract EventGlobal UpdateEvent { get; }
	protected abstract EventGlobal SlotEvent { get; }
	protected abstract EventGlobal PreviousEvent { get; }
	protected abstract EventGlobal NextEvent { get; }
	protected abstract void UpdateViewEvent(IEvent eventData);

	public void LoadView()
	{
		for (int i = 0; i < slots.Count; i++)
		{
			// Copied on each pass so each lambda dispatches its own index, not the loop's final
			// value.
			int id = i;
			AddListenerToButton(slots[i], () => dispatcher.Dispatch(SlotEvent, id));
		}
		AddListenerToButton(previousButton, () => dispatcher.Dispatch(PreviousEvent));
		AddListenerToButton(nextButton, () => dispatcher.Dispatch(NextEvent));
		dispatcher.AddListener(UpdateEvent, UpdateViewEvent);
	}

	public void RemoveView()
	{
		dispatcher.RemoveListener(UpdateEvent, UpdateViewEvent);
	}

	protected void UpdateView(List<InventorySlotModel<T>> items, bool isStart, bool isEnd)
	{
		foreach (GameObject icon in icons)
		{
			Destroy(icon);
		}
		icons.Clear();
		for (int i = 0; i < slots.Count; i++)
		{
			// With 3 items and 5 slots, slots 3 and 4 get no count, no icon and no clicks; items
			// past the slot count are not shown.
			bool filled = i < items.Count;
			slots[i].interactable = filled;
			counts[i].text = filled ? items[i].Count.ToString() : string.Empty;
			if (filled)
			{
				icons.Add(Instantiate(items[i].Item.Prefab, slots[i].transform));
			}
		}
		previousButton.interactable = !isStart;
		nextButton.interactable = !isEnd;
	}
}
