// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.EventSystems), not Unity itself: the values that
// the game's scripts set and read. Nothing is drawn; clicks are delivered by the host.
namespace UnityEngine.EventSystems
{
    /// <summary>A UI component; its object gets a RectTransform.</summary>
    public abstract class UIBehaviour : MonoBehaviour { }

    public class PointerEventData { }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}

namespace UnityEngine.UI
{
    public class Text : EventSystems.UIBehaviour
    {
        public string text = "";
    }

    public class Image : EventSystems.UIBehaviour
    {
        public Sprite sprite;
    }

    public class Button : EventSystems.UIBehaviour { }

    public class InputField : EventSystems.UIBehaviour
    {
        public string text = "";
    }

    public class Dropdown : EventSystems.UIBehaviour
    {
        public int value;
    }
}
