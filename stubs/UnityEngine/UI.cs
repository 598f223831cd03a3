// Stand-in for the Unity engine's UI (UnityEngine.UI) and event system: the elements only hold their values;
// there is no layout, drawing or scrolling.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text { get; set; } = "";
	}

	public class Image : Behaviour
	{
		float fill = 1f;
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
		public Color color { get; set; } = Color.white;
	}

	public class Button : Behaviour
	{
		public bool interactable { get; set; } = true;
	}

	public class ScrollRect : Behaviour
	{
		public RectTransform content;
		public Vector2 velocity { get; set; }
		public float horizontalNormalizedPosition { get; set; }
	}

	public class Scrollbar : Behaviour
	{
		public float value { get; set; }
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }
	public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
}
