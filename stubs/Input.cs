// Stand-in for the game engine's input and time (UnityEngine), not the engine itself. A touch is
// mirrored onto the mouse as on a device.
namespace UnityEngine
{
	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;

		public Touch(Vector2 position, TouchPhase phase) {
			this.position = position;
			this.phase = phase;
		}
	}

	public static class Input
	{
		internal static Touch[] next = new Touch[0];
		static Touch[] touches = new Touch[0];
		static bool down, held, up;

		public static Vector3 acceleration;
		public static Vector3 mousePosition { get; private set; }

		public static int touchCount {
			get { return touches.Length; }
		}

		// Past touchCount it throws, as the engine does.
		public static Touch GetTouch(int index) {
			return touches[index];
		}

		public static bool GetMouseButtonDown(int button) {
			return button == 0 && down;
		}

		public static bool GetMouseButton(int button) {
			return button == 0 && held;
		}

		public static bool GetMouseButtonUp(int button) {
			return button == 0 && up;
		}

		internal static void Begin() {
			touches = next;
			if (touches.Length > 0) {
				TouchPhase phase = touches[0].phase;
				mousePosition = touches[0].position;
				down = phase == TouchPhase.Began;
				held = phase != TouchPhase.Ended;
				up = phase == TouchPhase.Ended;
				return;
			}
			down = held = up = false;
		}

		internal static void Reset() {
			next = new Touch[0];
			touches = next;
			mousePosition = Vector3.zero;
			down = held = up = false;
			acceleration = Vector3.zero;
		}
	}

	// A class, since the scripts declare fields of it.
	public class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;

		internal static void Reset() {
			time = 0;
			deltaTime = 0;
			timeScale = 1;
			fixedDeltaTime = 0.02f;
		}
	}
}
