// Stand-in for Unity's engine (namespace UnityEngine.EventSystems), written from what this project's scripts call.
// Not Unity's code: the host calls the handlers when the user presses or lets go of a button.
namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Holds no pointer data, unlike Unity's.
    /// </summary>
    public class PointerEventData { }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}
