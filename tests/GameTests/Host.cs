// The host's part for the tests: frames, taps where a camera shows an object, and the scenes' common
// objects. The engine stand-in is one global state, so the tests run one at a time.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Host
{
	// Frames of 0.02 s for about that many seconds.
	public static void Run(float seconds) {
		for (int i = 0; i < Mathf.Clamp((int)(seconds / 0.02f + 0.5f), 1, 1000000); i++)
			Engine.Frame();
	}

	// A touch that begins in one frame and ends in the next, where the camera (the main one by
	// default) shows the object.
	public static void Tap(string name, Camera camera = null) {
		Scenes.Tap(Spot(name, camera));
	}

	public static Vector2 Spot(string name, Camera camera = null) {
		return (camera ?? Camera.main).WorldToScreenPoint(GameObject.Find(name).transform.position);
	}

	public static Camera MakeCamera(string name, Vector3 at, bool main) {
		GameObject go = new GameObject(name);
		if (main)
			go.tag = "MainCamera";
		go.transform.position = at;
		return go.AddComponent<Camera>();
	}

	// An object with a box collider, to be tapped.
	public static GameObject Button(string name, Vector3 at) {
		GameObject go = new GameObject(name);
		go.transform.position = at;
		go.AddComponent<BoxCollider>();
		return go;
	}

	// The Manager, made as Global_scene makes it and awoken by a frame.
	public static Manager MakeManager() {
		Scenes.GlobalScene();
		Engine.Frame();
		return GameObject.Find("Manager").GetComponent<Manager>();
	}

	public static string Text(string name) {
		return GameObject.Find(name).GetComponent<TextMesh>().text;
	}
}
