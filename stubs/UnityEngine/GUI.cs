// Stand-in for the Unity engine: the immediate-mode GUI. Nothing is drawn: each call is recorded for the
// host's "show", and a button answers a mouse release inside its rectangle.
namespace UnityEngine {
	public class GUIStyle {
		public string name;
	}

	public static class GUI {
		public static Matrix4x4 matrix = Matrix4x4.identity;

		public static void Label(Rect position, string text, GUIStyle style) {
			Draw("Label", text, position);
		}

		public static bool Button(Rect position, string text, GUIStyle style) {
			return Draw("Button", text == "" ? style.name : text, position);
		}

		public static bool Button(Rect position, Texture image, GUIStyle style) {
			return Draw("Button", image == null ? style.name : image.name, position);
		}

		// Returns the opposite value when clicked.
		public static bool Toggle(Rect position, bool value, Texture image, GUIStyle style) {
			return Draw("Toggle", image == null ? style.name : image.name, position) != value;
		}

		// GUI rectangles have their origin top left; the mouse has it bottom left.
		static bool Draw(string kind, string text, Rect position) {
			Rect r = matrix.Apply(position);
			Player.drawn.Add(string.Format("{0} \"{1}\" ({2}, {3}, {4}, {5})", kind, text, r.x, r.y, r.width, r.height));
			float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
			return Input.up && x >= r.x && x <= r.x + r.width && y >= r.y && y <= r.y + r.height;
		}
	}
}
