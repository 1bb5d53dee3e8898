// Stand-in for Unity's UI Text and Image: they hold what would be drawn.
namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text;
	}

	public class Image : Behaviour {
		public float fillAmount = 1f;
	}
}
