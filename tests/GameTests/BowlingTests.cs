// The bowling game, scene "Bowling". Swipes on the ball throw it, pins knocked as the physics engine
// would are counted by the set, and each ball is scored into the table.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class BowlingTests
{
	static readonly int[] all = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };

	static GameObject Child(Transform parent, string name, Vector3 at) {
		GameObject go = new GameObject(name);
		go.transform.position = at;
		go.transform.parent = parent;
		return go;
	}

	static Texture2D Texture(string name) {
		Texture2D texture = new Texture2D();
		texture.name = name;
		return texture;
	}

	static Vector3 PinSpot(int n) {
		return new Vector3(0.4f * n - 2, -3, -8);
	}

	static SliderScript Slider(string name, float x, float y, BowlingScript game) {
		SliderScript slider = Host.Button(name, new Vector3(x, y, 0)).AddComponent<SliderScript>();
		slider.parentScript = game;
		slider.minMove = -2;
		slider.maxMove = 2;
		slider.verticalMoveScale = 32;
		return slider;
	}

	// The scene as the game's scene holds it. A ball is scored 3 s after its throw; by then the
	// ball (2.5 s) and the knocked pins (1 s) are gone, as with the game's own timings.
	static void Scene() {
		GameObject game = new GameObject("Bowling");
		BowlingScript bowling = game.AddComponent<BowlingScript>();
		bowling.TimeWaitToCheckPins = 3;
		bowling.ballLifeTime = 2.5f;
		bowling.mainCamera = Host.MakeCamera("Main Camera", new Vector3(0, 0, -10), true);
		bowling.zoomCamera = Host.MakeCamera("ZoomCamera", new Vector3(0, 0, -20), false);
		bowling.destCamera = Host.MakeCamera("DestCamera", new Vector3(0, 0, -30), false);
		bowling.destCamera.gameObject.active = false;
		bowling.startObject = Child(null, "StartObject", new Vector3(0, -3, 0)).transform;
		bowling.lauchBase = Child(null, "LaunchBase", new Vector3(0, -3.5f, 0)).transform;
		bowling.materials = new Material[] { new Material() };
		bowling.musicOnTexture = Texture("musicOn");
		bowling.musicOffTexture = Texture("musicOff");
		bowling.soundOnTexture = Texture("soundOn");
		bowling.soundOffTexture = Texture("soundOff");

		GameObject ball = Host.Button("Ball", Vector3.zero);
		ball.AddComponent<Rigidbody>().useGravity = false;
		ball.AddComponent<Renderer>();
		ball.AddComponent<AudioSource>();
		ball.AddComponent<BallScript>();
		Engine.Prefab(ball);
		bowling.activeObject = ball.transform;

		GameObject table = new GameObject("ScoreTable");
		bowling.scoreTable = table.AddComponent<ScoreTableScript>();
		for (int i = 1; i <= 10; i++) {
			Child(table.transform, "total_" + i, Vector3.zero).AddComponent<TextMesh>();
			for (int j = 1; j <= (i == 10 ? 3 : 2); j++)
				Child(table.transform, "cell_" + i + "_" + j, Vector3.zero).AddComponent<TextMesh>();
		}
		Child(table.transform, "total_all", Vector3.zero).AddComponent<TextMesh>();

		// Pins resting on the lane.
		GameObject pin = new GameObject("Pin");
		pin.tag = "BowlingPin";
		pin.AddComponent<Rigidbody>().useGravity = false;
		BowlingPinScript pinScript = pin.AddComponent<BowlingPinScript>();
		pinScript.destroyedAfterCollided = true;
		pinScript.lifeTime = 1;
		Engine.Prefab(pin);
		BowlingSetScript set = new GameObject("BowlingSet").AddComponent<BowlingSetScript>();
		set.pinPrefab_1 = set.pinPrefab_2 = pin.transform;
		set.bowlingScript = bowling;
		bowling.bowlingSet = set;
		foreach (int n in all)
			Child(set.transform, "pin_" + n, PinSpot(n));

		bowling.back_light = new GameObject("BackLight").AddComponent<Light>();
		bowling.back_light.gameObject.active = false;
		GameObject fire = new GameObject("Firework");
		fireworkScript firework = fire.AddComponent<fireworkScript>();
		firework.strikeLabel = Child(fire.transform, "StrikeLabel", Vector3.zero).transform;
		firework.spareLabel = Child(fire.transform, "SpareLabel", Vector3.zero).transform;
		firework.strikeLabel.gameObject.active = firework.spareLabel.gameObject.active = fire.active = false;
		bowling.fireWork_left = fire.transform;

		bowling.leftSpinSlider = Slider("spin_slider_left", -6, -2, bowling);
		bowling.rightSpinSlider = Slider("spin_slider_right", 6, 0, bowling);
		bowling.bowling_tutorial = new GameObject("Tutorial").transform;
		Child(bowling.bowling_tutorial, "TutorialText", Vector3.zero);
		Host.Button("OptionButton", new Vector3(6, 4, 0)).AddComponent<BowlingOptionScript>().player = bowling;
	}

	static Manager Open() {
		Manager manager = Host.MakeManager();
		Engine.AddScene("Bowling", Scene);
		Application.LoadLevel("Bowling");
		Engine.Frame();
		return manager;
	}

	// Once a ball and the main view are there: a fast upward swipe that begins on the ball.
	static GameObject Swipe() {
		for (int i = 0; i < 500 && !(Camera.main && GameObject.Find("Ball(Clone)")); i++)
			Engine.Frame();
		GameObject ball = GameObject.Find("Ball(Clone)");
		Assert.True(ball);
		Vector2 at = Host.Spot("Ball(Clone)");
		Engine.Touch(at, TouchPhase.Began);
		Engine.Frame();
		Engine.Touch(new Vector2(at.x, at.y + 100), TouchPhase.Ended);
		Engine.Frame();
		return ball;
	}

	// Pins knocked as the physics engine would: moved out of their place, then hit.
	static void Knock(GameObject ball, params int[] pins) {
		foreach (int n in pins) {
			GameObject pin = GameObject.Find("pin_" + n);
			pin.transform.position += new Vector3(0, 0, -1);
			pin.SendMessage("OnCollisionEnter", new Collision(ball));
		}
	}

	// One ball: thrown, the pins knocked as it reaches them, then scored.
	static void Roll(params int[] pins) {
		GameObject ball = Swipe();
		Host.Run(1.8f);
		Knock(ball, pins);
		Host.Run(1.4f);
	}

	// The game is over: no ball comes, and the main view shows the end window.
	static void AssertEnded() {
		Host.Run(4);
		Assert.False(GameObject.Find("Ball(Clone)"));
		Assert.Contains("STATISTICS", Engine.Texts);
	}

	[Fact]
	public void AGame() {
		Engine.Reset();
		Manager manager = Open();
		GameObject ball = GameObject.Find("Ball(Clone)");
		Assert.Equal(new Vector3(0, -3, 0), ball.transform.position);
		Assert.True(ball.rigidbody.isKinematic);
		Swipe();
		Assert.False(ball.rigidbody.isKinematic);
		Host.Run(1);
		Assert.True(ball.transform.position.z < -4);
		Assert.False(GameObject.Find("DestCamera"));
		Host.Run(0.8f);
		Assert.True(GameObject.Find("DestCamera"));
		Assert.Null(Camera.main);
		Knock(ball, 1, 2, 3, 4, 5, 6, 7);
		Host.Run(1.4f);
		Assert.Equal("7", Host.Text("cell_1_1"));
		Roll(8, 9);
		Assert.Equal("2", Host.Text("cell_1_2"));
		Assert.Equal("9", Host.Text("total_1"));

		// A strike, then 3 and 4.
		Roll(all);
		Assert.Equal("X", Host.Text("cell_2_1"));
		Assert.True(GameObject.Find("StrikeLabel"));
		Assert.Equal(" ", Host.Text("total_2"));
		Roll(1, 2, 3);
		Roll(4, 5, 6, 7);
		Assert.Equal("17", Host.Text("total_2"));

		// A spare, then 5.
		Roll(1, 2, 3, 4, 5, 6);
		Roll(7, 8, 9, 10);
		Assert.Equal("/", Host.Text("cell_4_2"));
		Assert.True(GameObject.Find("SpareLabel"));
		Assert.Equal(" ", Host.Text("total_4"));
		Roll(1, 2, 3, 4, 5);
		Roll();
		Assert.Equal("15", Host.Text("total_4"));

		// An open tenth frame ends the game without a bonus ball.
		for (int frame = 6; frame <= 10; frame++) {
			Roll();
			Roll();
		}
		AssertEnded();
		Assert.Equal("53", Host.Text("total_all"));
		List<string> texts = new List<string>(Engine.Texts);
		int at = texts.IndexOf("STATISTICS");
		Assert.Equal("53", texts[at + 2]);
		Assert.Equal("1", texts[at + 4]);
		int best, strikes;
		manager.GetBowlingHigestScore(out best, out strikes);
		Assert.Equal(53, best);

		Engine.Click("New Game");
		Host.Run(0.1f);
		Assert.Equal("Bowling", Application.loadedLevelName);
		Assert.Equal(" ", Host.Text("total_all"));
		Assert.True(GameObject.Find("Ball(Clone)"));
	}

	[Fact]
	public void TenthFrameAndStandingPins() {
		Engine.Reset();
		Open();
		// Three strikes in the tenth: 30, and the end after the third ball.
		for (int i = 0; i < 12; i++)
			Roll(all);
		AssertEnded();
		Assert.Equal("30", Host.Text("total_10"));
		Assert.Equal("300", Host.Text("total_all"));

		// Between the two balls the standing pins are stopped and measured from where they stand.
		Engine.Click("New Game");
		Host.Run(0.1f);
		GameObject ball = Swipe();
		Host.Run(1.8f);
		Knock(ball, 1, 2, 3, 4, 5, 6, 7);
		Rigidbody wobbling = GameObject.Find("pin_10").rigidbody;
		wobbling.velocity = new Vector3(0, 0, -1);
		Host.Run(1.4f);
		Assert.Equal(Vector3.zero, wobbling.velocity);
		ball = Swipe();
		Host.Run(1.8f);
		wobbling.gameObject.SendMessage("OnCollisionEnter", new Collision(ball));
		Knock(ball, 8);
		Host.Run(1.4f);
		Assert.Equal("1", Host.Text("cell_1_2"));
		// The next frame has ten new pins.
		Roll();
		Assert.Equal("0", Host.Text("cell_2_1"));
		Assert.Equal(PinSpot(10), GameObject.Find("pin_10").transform.position);
		Roll();
		for (int frame = 3; frame <= 9; frame++) {
			Roll();
			Roll();
		}

		// A spare in the tenth: one bonus ball, then the end.
		Roll(1, 2, 3, 4, 5, 6);
		Roll(7, 8, 9, 10);
		Roll(1, 2, 3, 4, 5);
		AssertEnded();
		Assert.Equal("15", Host.Text("total_10"));
		Assert.Equal("/", Host.Text("cell_10_2"));
		Assert.Equal("5", Host.Text("cell_10_3"));
	}

	[Fact]
	public void OptionsAndSpin() {
		Engine.Reset();
		Manager manager = Open();
		Host.Tap("OptionButton");
		Host.Run(0.6f);
		Assert.Contains("OPTIONS", Engine.Texts);
		Assert.Equal(0, Time.timeScale);
		float paused = Time.time;
		Engine.Click("musicOn");
		Engine.Frame();
		Engine.Click("soundOn");
		Engine.Frame();
		Assert.False(manager.MusicOn());
		Assert.False(manager.SoundFxOn());
		Assert.Equal(paused, Time.time);
		Engine.Click("Back to Game");
		Engine.Frame();
		Engine.Frame();
		Assert.DoesNotContain("OPTIONS", Engine.Texts);
		Assert.True(Time.time > paused);

		// The left spin slider dragged up: a spin, and the right slider back to 0.
		Vector2 at = Host.Spot("spin_slider_left");
		Engine.Touch(at, TouchPhase.Began);
		Engine.Frame();
		Engine.Touch(new Vector2(at.x, at.y + 32), TouchPhase.Moved);
		Engine.Frame();
		Engine.Touch(new Vector2(at.x, at.y + 32), TouchPhase.Ended);
		Engine.Frame();
		Assert.Equal(-1, GameObject.Find("spin_slider_left").transform.position.y);
		Assert.Equal(-2, GameObject.Find("spin_slider_right").transform.position.y);
		GameObject ball = Swipe();
		Host.Run(0.5f);
		Assert.True(ball.rigidbody.angularVelocity.y > 0);
		Assert.NotEqual(0, ball.transform.rotation.y);
	}
}
