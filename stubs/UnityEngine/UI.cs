// Stand-in for the Unity engine: UnityEngine.UI components. They hold their values; nothing is drawn.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
	public class Graphic : UIBehaviour
	{
		public Color color { get; set; } = Color.white;
		public Material material { get; set; }
		/// <summary>
		/// raycastTarget starts false in this stub, unlike Unity's Graphic, where it starts true.
		/// </summary>
		public bool raycastTarget { get; set; }
	}

	public class MaskableGraphic : Graphic { }

	public class Text : MaskableGraphic
	{
		public string text { get; set; } = "";
		public int fontSize { get; set; }
	}

	public class Image : MaskableGraphic
	{
		public Sprite sprite { get; set; }
	}

	public class RawImage : MaskableGraphic
	{
		public Texture texture { get; set; }
	}

	public class Selectable : UIBehaviour
	{
		public bool interactable { get; set; } = true;
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick { get; } = new();
	}

	public class Toggle : Selectable
	{
		public class ToggleEvent : UnityEvent<bool> { }
		public ToggleEvent onValueChanged { get; } = new();
		bool on;
		public bool isOn
		{
			get => on;
			set { if (on == value) return; on = value; onValueChanged.Invoke(value); }
		}
	}

	public class Slider : Selectable
	{
		public float value { get; set; }
	}

	public class ScrollRect : UIBehaviour
	{
		public Vector2 normalizedPosition { get; set; }
		/// <summary>
		/// This value is kept apart from normalizedPosition.y here; in Unity the two are the same
		/// value.
		/// </summary>
		public float verticalNormalizedPosition { get; set; }
		public virtual void OnBeginDrag(PointerEventData eventData) { }
		public virtual void OnDrag(PointerEventData eventData) { }
		public virtual void OnEndDrag(PointerEventData eventData) { }
	}

	public class LayoutElement : UIBehaviour { }

	public class Shadow : UIBehaviour
	{
		public Color effectColor { get; set; } = new(0, 0, 0, 0.5f);
	}

	public class Outline : Shadow { }
}
