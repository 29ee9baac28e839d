// Stand-in for the Unity engine's UI package: only the text, slider value and button state that
// the game's scripts set. Not Unity; nothing is drawn.
namespace UnityEngine.UI {

	public class Text : MonoBehaviour {
		public string text = "";
	}

	public class Slider : MonoBehaviour {
		public float value;
	}

	public class Button : MonoBehaviour {
		public bool interactable = true;
	}
}
