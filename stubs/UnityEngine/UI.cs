// Stand-in for Unity's UI and event system types that the scripts use: ScrollRect, IPointerDownHandler and
// PointerEventData. The engine stand-in sends OnPointerDown to the pressed object's handlers.
namespace UnityEngine.UI
{
	public class ScrollRect : Behaviour { }
}

namespace UnityEngine.EventSystems
{
	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public class PointerEventData { }
}
