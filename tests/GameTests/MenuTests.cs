using UnityEngine;
using Xunit;

public class MenuTests
{
	// Taps the object where the camera shows it and waits out the button's delay.
	static void Press(string name) {
		Host.Tap(name);
		Host.Run(1.1f);
	}

	// The main menu again, then a tap on one of its entries; the level loaded after.
	static string Pick(string name) {
		Application.LoadLevel("MainScreen");
		Engine.Frame();
		Press(name);
		return Application.loadedLevelName;
	}

	// A button of the settings screen, pressed through ButtonScript or MusicOptScript.
	static Transform Button(string name, float x, float y, ObjWithButtons controller, Camera cam, bool opt = false) {
		GameObject go = Host.Button(name, new Vector3(x, y, 0));
		if (opt) {
			MusicOptScript b = go.AddComponent<MusicOptScript>();
			b.controller = controller;
			b.targetCamera = cam;
		} else {
			ButtonScript b = go.AddComponent<ButtonScript>();
			b.controller = controller;
			b.targetCamera = cam;
		}
		return go.transform;
	}

	// Each on/off pair shares a spot; the control shows the one for the current state.
	static void InfoScreen() {
		Camera cam = Host.MakeCamera("Main Camera", new Vector3(0, 0, -10), true);
		InfoScreenScript info = new GameObject("InfoScreen").AddComponent<InfoScreenScript>();
		Button("ResetButton", -4, 2, info, cam);
		Button("MenuButton", 4, 2, info, cam);
		MusicControlScript music = new GameObject("MusicControl").AddComponent<MusicControlScript>();
		music.musicOnButton = Button("MusicOn", -4, -2, music, cam, true);
		music.musicOffButton = Button("MusicOff", -4, -2, music, cam, true);
		SoundFXControlScript sound = new GameObject("SoundControl").AddComponent<SoundFXControlScript>();
		sound.soundFXOnButton = Button("SoundOn", 0, -2, sound, cam);
		sound.soundFXOffButton = Button("SoundOff", 0, -2, sound, cam);
		ScreenOrientationScript turn = new GameObject("Orientation").AddComponent<ScreenOrientationScript>();
		turn.landscapeLeftButton = Button("LandscapeLeft", 4, -2, turn, cam);
		turn.landscapeRightButton = Button("LandscapeRight", 4, -2, turn, cam);
	}

	[Fact]
	public void MainMenu() {
		Engine.Reset();
		Scenes.Register();
		Application.LoadLevel("MainScreen");
		Engine.Frame();
		Assert.True(GameObject.Find("Manager").GetComponent<Manager>());

		// The demo ball drops at once and is back at its start after timeForBasketBall.
		Rigidbody ball = GameObject.Find("DemoBall").rigidbody;
		Vector3 start = ball.transform.position;
		float dropped = Time.time;
		Assert.False(ball.isKinematic);
		Host.Run(1);
		Assert.True(ball.transform.position.y < start.y);
		while (!ball.isKinematic && Time.time < 10)
			Engine.Frame();
		Assert.InRange(Time.time - dropped, 3f, 3.05f);
		Assert.Equal(start, ball.transform.position);

		Assert.Equal("BasketBallGameLevel", Pick(Scenes.BasketBallEntry()));
		Assert.Equal("Bowling", Pick("BowlingGame"));
		Assert.Equal("InfoScreen", Pick("InfoButton"));
		Assert.Equal("MainScreen", Pick("FullVersion"));
		Assert.StartsWith("market://details?id=", Engine.OpenedUrl);

		// Quit asks first and dims the menu: No takes the window and the dimmer away, Yes quits.
		Pick("Quit");
		Assert.Contains("Are you sure to Quit?", Engine.Texts);
		Transform dimmer = GameObject.Find("MainScreen").GetComponent<MainScreenScript>().dimmer;
		Assert.True(dimmer.gameObject.active);
		Engine.Click("No");
		Engine.Frame();
		Engine.Frame();
		Assert.DoesNotContain("Are you sure to Quit?", Engine.Texts);
		Assert.False(dimmer.gameObject.active);
		Assert.False(Engine.Quitted);
		Press("Quit");
		Engine.Click("Yes");
		Engine.Frame();
		Assert.True(Engine.Quitted);

		// A home button elsewhere brings the menu back.
		Application.LoadLevel("Bowling");
		Engine.Frame();
		Host.MakeCamera("Main Camera", new Vector3(0, 0, -10), true);
		Host.Button("Home", Vector3.zero).AddComponent<HomeScript>();
		Engine.Frame();
		Press("Home");
		Assert.Equal("MainScreen", Application.loadedLevelName);
		Assert.True(GameObject.Find("DemoBall"));
	}

	[Fact]
	public void SettingsScreen() {
		Engine.Reset();
		Manager m = Host.MakeManager();
		m.SetLevelScore(1, 7, 200, 0);
		m.SaveBowlingScore(100, 2);
		Engine.AddScene("InfoScreen", InfoScreen);
		Application.LoadLevel("InfoScreen");
		Engine.Frame();

		// Reset asks first: No keeps the records, Yes clears them.
		Press("ResetButton");
		Assert.Contains("Your level and score will ", Engine.Texts);
		Engine.Click("No");
		Engine.Frame();
		Engine.Frame();
		Assert.DoesNotContain("Your level and score will ", Engine.Texts);
		Assert.Equal(2, m.GetHighestLevel());
		Press("ResetButton");
		Engine.Click("Yes");
		Engine.Frame();
		Assert.Equal(1, m.GetHighestLevel());
		int best, strikes;
		m.GetBowlingHigestScore(out best, out strikes);
		Assert.Equal(0, best);

		Assert.True(m.audio.isPlaying);
		Press("MusicOn");
		Assert.False(m.MusicOn());
		Assert.False(m.audio.isPlaying);
		Assert.Null(GameObject.Find("MusicOn"));
		Assert.True(GameObject.Find("MusicOff"));
		Press("SoundOn");
		Assert.False(m.SoundFxOn());
		Press("LandscapeRight");
		Assert.Equal(ScreenOrientation.LandscapeLeft, m.GetScreenOrientation());
		Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
		Press("MenuButton");
		Assert.Equal("MainScreen", Application.loadedLevelName);
	}
}
