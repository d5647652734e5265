// The start: the host's part and no more. It registers the scenes that the main menu needs, built
// as the engine would load them, runs the menu's demo cycle, taps the basketball entry and prints
// what happened. The engine itself is the stand-in in stubs/.
using System;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	// The basketball entry is named by the game's own code: the first name that
	// MainScreenScript.ObjectTouched checks.
	public static string BasketBallEntry() {
		MethodInfo touched = typeof(MainScreenScript).GetMethod("ObjectTouched");
		byte[] il = touched.GetMethodBody().GetILAsByteArray();
		int ldstr = Array.IndexOf(il, (byte)0x72);
		return touched.Module.ResolveString(BitConverter.ToInt32(il, ldstr + 1));
	}

	public static void GlobalScene() {
		GameObject manager = new GameObject("Manager");
		manager.AddComponent<AudioSource>();
		manager.AddComponent<Manager>();
	}

	public static MainScreenScript MainScreen() {
		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 0, -10);
		Camera camera = cam.AddComponent<Camera>();

		MainScreenScript menu = new GameObject("MainScreen").AddComponent<MainScreenScript>();
		GameObject ball = new GameObject("DemoBall");
		ball.transform.position = new Vector3(0, 3, 0);
		ball.AddComponent<Rigidbody>().isKinematic = true;
		menu.basketBallPlayer = ball.AddComponent<BasketBall2DMenuPlayerScript>();
		menu.dimmer = new GameObject("Dimmer").transform;
		menu.dimmer.gameObject.active = false;

		string[] entries = { BasketBallEntry(), "BowlingGame", "Quit" };
		for (int i = 0; i < entries.Length; i++) {
			GameObject entry = new GameObject(entries[i]);
			entry.transform.position = new Vector3(-4 + 4 * i, -2, 0);
			entry.AddComponent<BoxCollider>();
			entry.AddComponent<MenuObjectTouch>().menu = menu;
		}
		string[] buttons = { "InfoButton", "FullVersion" };
		for (int i = 0; i < buttons.Length; i++) {
			GameObject button = new GameObject(buttons[i]);
			button.transform.position = new Vector3(6 - 12 * i, 4, 0);
			button.AddComponent<BoxCollider>();
			ButtonScript script = button.AddComponent<ButtonScript>();
			script.controller = menu;
			script.targetCamera = camera;
		}
		return menu;
	}

	public static void Register() {
		Engine.AddScene("Global_scene", GlobalScene);
		Engine.AddScene("MainScreen", () => MainScreen());
	}

	// Where the main camera shows the object: the spot to touch.
	public static Vector2 Spot(string name) {
		return Camera.main.WorldToScreenPoint(GameObject.Find(name).transform.position);
	}

	// A tap: the touch begins in one frame and ends in the next.
	public static void Tap(Vector2 spot) {
		Engine.Touch(spot, TouchPhase.Began);
		Engine.Frame();
		Engine.Touch(spot, TouchPhase.Ended);
		Engine.Frame();
	}
}

public static class Program
{
	public static void Main() {
		Engine.Reset();
		Scenes.Register();
		Application.LoadLevel("MainScreen");
		Engine.Frame();
		Console.WriteLine("Loaded " + Application.loadedLevelName);

		Rigidbody ball = GameObject.Find("DemoBall").rigidbody;
		bool falling = false;
		for (int frame = 0; frame < 250; frame++) {
			Engine.Frame();
			if (frame == 0 && GameObject.Find("Manager"))
				Console.WriteLine("Global_scene loaded: the Manager is there");
			if (falling != !ball.isKinematic) {
				falling = !ball.isKinematic;
				Console.WriteLine(String.Format("{0:F2} s: demo ball {1} at y {2:F1}", Time.time, falling ? "dropping" : "reset", ball.transform.position.y));
			}
		}

		string entry = Scenes.BasketBallEntry();
		Console.WriteLine("Tapping the basketball entry");
		Scenes.Tap(Scenes.Spot(entry));
		Console.WriteLine("Level loaded: " + Application.loadedLevelName);
		if (Application.loadedLevelName != "BasketBallGameLevel")
			Environment.Exit(1);
	}
}
