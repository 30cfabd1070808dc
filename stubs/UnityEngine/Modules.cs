// Stand-in for Unity (UnityEngine.UI, .EventSystems, .Video, .SceneManagement, .SocialPlatforms.Impl):
// the UI state that the game's scripts set and read. Written from the scripts' calls.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1;
        public float fillAmount { get => fill; set => fill = Mathf.Clamp(value, 0, 1); }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Text : Behaviour
    {
        public string text;
    }

    /// <summary>Its value stays within minValue and maxValue.</summary>
    public class Slider : Behaviour
    {
        public float minValue, maxValue = 1;
        float current;
        public float value { get => current; set => current = Mathf.Clamp(value, minValue, maxValue); }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }

    public class PointerEventData
    {
        public Vector2 position { get; set; }
    }
}

namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour
    {
        public string url;
    }
}

// The scripts only import these two namespaces; each needs one type to exist.
namespace UnityEngine.SceneManagement
{
    public struct Scene { }
}

namespace UnityEngine.SocialPlatforms.Impl
{
    public class Leaderboard { }
}
