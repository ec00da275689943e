// Stand-in for UnityEngine.UI, UnityEngine.EventSystems and UnityEngine.SocialPlatforms: the UI
// elements hold what the scripts set and read; pointer events come from the host.
namespace UnityEngine {
	public class Sprite : Object { }
}

namespace UnityEngine.UI {
	public class Text : MonoBehaviour {
		public string text = "";
		public Color color = Color.white;
		public RectTransform rectTransform => (RectTransform)transform;
	}

	public class Image : MonoBehaviour {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Slider : MonoBehaviour {
		float current;
		public float value { get => current; set => current = Mathf.Clamp01 (value); }
	}
}

namespace UnityEngine.EventSystems {
	public class PointerEventData { }

	public interface IPointerDownHandler {
		void OnPointerDown (PointerEventData eventData);
	}

	public interface IPointerUpHandler {
		void OnPointerUp (PointerEventData eventData);
	}
}

namespace UnityEngine.SocialPlatforms {
}
