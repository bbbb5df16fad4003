// Stand-in for the engine's UI and event-system namespaces: the game imports them but uses none of
// their types (its widgets are NGUI's), so each holds one minimal type.

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
    }
}
