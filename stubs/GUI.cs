// Stand-in for the game engine's immediate-mode GUI (UnityEngine), not the engine itself: nothing
// is drawn, every text is kept for the host (Engine.Texts), and a button returns true once on the
// pass after the host clicked its text or its texture's name (Engine.Click).
namespace UnityEngine
{
	public class GUIStyle
	{
		public string name;
	}

	public class GUISkin : Object
	{
		public Font font;

		public GUIStyle FindStyle(string styleName) {
			GUIStyle style = new GUIStyle();
			style.name = styleName;
			return style;
		}

		public GUIStyle GetStyle(string styleName) {
			return FindStyle(styleName);
		}
	}

	public class GUILayoutOption
	{
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		static GUISkin defaultSkin = new GUISkin();
		static GUISkin current;

		// Setting null gives the default skin.
		public static GUISkin skin {
			get { return current ?? defaultSkin; }
			set { current = value; }
		}

		public static bool Button(Rect position, string text) {
			return Pressed(text);
		}

		public static void Label(Rect position, string text, GUIStyle style) {
			Drawn(text);
		}

		// The window function is called at once.
		public static Rect Window(int id, Rect position, WindowFunction func, string text, GUIStyle style) {
			Drawn(text);
			func(id);
			return position;
		}

		public static void DragWindow() {
		}

		internal static void Drawn(string text) {
			if (!string.IsNullOrEmpty(text))
				Engine.drawn.Add(text);
		}

		internal static bool Pressed(string text) {
			Drawn(text);
			if (text == null || text != Engine.click)
				return false;
			Engine.click = null;
			return true;
		}
	}

	public static class GUILayout
	{
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static void BeginVertical() { }
		public static void EndVertical() { }
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
		public static void Space(float pixels) { }

		public static GUILayoutOption Width(float width) {
			return new GUILayoutOption();
		}

		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) {
			GUI.Drawn(text);
		}

		public static bool Button(string text, params GUILayoutOption[] options) {
			return GUI.Pressed(text);
		}

		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) {
			return GUI.Pressed(text);
		}

		public static bool Button(Texture image, GUIStyle style, params GUILayoutOption[] options) {
			return GUI.Pressed(image ? image.name : null);
		}
	}
}
