/*
 * ScrollRect whose drag handlers are all empty, so the content cannot be dragged by the user but
 * can still be scrolled from code.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class PreventDragScrollRect : ScrollRect
{
	public override void OnBeginDrag(PointerEventData eventData) {}
	public override void OnDrag(PointerEventData eventData) {}
	public override void OnEndDrag(PointerEventData eventData) {}

}
