// Basketball: the level select, the play scene and the result screen.
using UnityEngine;
using Xunit;

public class BasketBallTests
{
	/// <summary>
	/// A tap point at the middle of the screen, used for the taps that drop a waiting ball and for
	/// the tap that must drop nothing while options are open.
	/// </summary>
	static readonly Vector2 Middle = new Vector2(240, 160);

	static GameObject Text(string name) {
		GameObject go = new GameObject(name);
		go.AddComponent<Renderer>();
		go.AddComponent<TextMesh>();
		return go;
	}

	static Material Worn(string name) {
		return GameObject.Find(name).renderer.materials[0];
	}

	// Frames until the ball drops below resetY and is frozen there.
	static void Fall(Rigidbody ball) {
		// The 1000-frame cap ends the loop if the ball never freezes, so the test goes on and
		// fails on its asserts instead of hanging.
		for (int i = 0; i < 1000 && !ball.isKinematic; i++)
			Engine.Frame();
	}

	static BasketBall2DPlayer Player() {
		return GameObject.Find("Player").GetComponent<BasketBall2DPlayer>();
	}

	// Scene "BasketBall": balls start in x -2..2, y 2..3, and reset below y -4.
	static BasketBall2DPlayer Play(int balls) {
		// Builds the scene by hand and returns its player; PlayLevelOne registers this as the
		// "BasketBall" scene, so each load of that level builds a new copy.
		GameObject go = new GameObject("Player");
		go.AddComponent<AudioSource>();
		BasketBall2DPlayer p = go.AddComponent<BasketBall2DPlayer>();
		// BallText starts from this count: Play(2) shows "2" once the first ball is ready.
		p.maxBalls = balls;
		p.minX = -2;
		p.maxX = 2;
		p.minY = 2;
		p.maxY = 3;
		p.resetY = -4;
		p.minBonusX = -5;
		// With 0.5 s here, the second ball in level nine is still kinematic 0.3 s after the tap
		// and free by 0.6 s, as LevelNinePlaysTwoBalls checks.
		p.timeWaitToDropBall_2 = 0.5f;
		p.mainCamera = Host.MakeCamera("Main Camera", new Vector3(0, 0, -10), true);
		p.optionCamera = Host.MakeCamera("OptionCamera", new Vector3(100, 0, -10), false);
		p.optionCamera.gameObject.active = false;
		p.tapToStartText = Text("TapToStart3DText").transform;
		p.tapToStartText.gameObject.active = false;
		p.gameLevelLabel = Text("LevelLabel").transform;
		p.bonusPlane = new GameObject("BonusPlane").transform;
		p.bounciness_tutorial = new GameObject("Tutorial").transform;
		p.NetSetLeft = new GameObject("NetSetLeft").transform;
		p.NetSetRight = new GameObject("NetSetRight").transform;
		p.displayScript = new GameObject("HUD").AddComponent<ScoreTableScript>();
		foreach (string cell in new[] { "TimeText", "BallText", "ScoreText", "BouncinessText" })
			Text(cell).transform.parent = p.displayScript.transform;

		GameObject floor = new GameObject("Base_L1");
		floor.transform.position = new Vector3(0, -3, 0);
		// One floor object is both movingBase and base_L1, and the tilt control and the touch pad
		// both move it: within leftX..rightX, -3..3, and within the pad's limits, -2..2.
		p.movingBase = p.base_L1 = floor.transform;
		p.baseControl = new GameObject("TiltControl").AddComponent<Acceleration2DScript>();
		p.baseControl.ground = floor.transform;
		p.baseControl.leftX = -3;
		p.baseControl.rightX = 3;
		p.touchBaseScript = new GameObject("TouchPad").AddComponent<TouchPadScript>();
		p.touchBaseScript.gobj = floor;
		p.touchBaseScript.baseLimitXMoveLeft = -2;
		p.touchBaseScript.baseLimitXMoveRight = 2;
		p.touchBaseScript.horizontalMoveScale = 20;
		p.touchBaseScript.gameObject.active = false;

		// Both balls are built whatever maxBalls is; ball 2 is the one LevelNinePlaysTwoBalls
		// expects to drop second.
		for (int i = 1; i <= 2; i++) {
			GameObject ball = new GameObject("Ball" + i);
			ball.AddComponent<Renderer>();
			ball.AddComponent<Rigidbody>();
			ball.AddComponent<ConstantForce>();
			ball.AddComponent<BoxCollider>();
			Basket2DBallScript s = ball.AddComponent<Basket2DBallScript>();
			s.ballNum = i;
			s.playerScript = p;
			if (i == 1)
				p.bouncingBall = ball.transform;
			else
				p.bouncingBall_2 = ball.transform;
		}
		GameObject maker = new GameObject("BallCreator");
		maker.transform.position = new Vector3(0, 4, 0);
		maker.AddComponent<AudioSource>();
		p.ballCreator = maker.AddComponent<BallCreatorScript>();
		p.ballCreator.player = p;
		// With moveTime 0.5 s, PlayLevelOne expects the prompt still hidden 0.3 s after loading
		// and shown at 0.7 s.
		p.ballCreator.moveTime = 0.5f;

		// The basket knows both balls; the tests score by sending it OnTriggerEnter with a ball's
		// collider, because triggers are sent by the host and never detected.
		BasketBallScoreDetect basket = new GameObject("BasketLeft").AddComponent<BasketBallScoreDetect>();
		basket.target_1 = p.bouncingBall;
		basket.target_2 = p.bouncingBall_2;
		basket.playerScript = p;
		// The side controls sit inside touchMarginX of the left edge.
		for (int i = 0; i < 2; i++)
			Host.Button(i == 0 ? "bound_up_cube" : "bound_down_cube", new Vector3(-6.5f, 2 - 4 * i, 0)).AddComponent<ObjectTouched>().player = p;
		// OptionButton sits in the main camera's view at x 6.5; BackToGame and ChooseLevel sit at
		// x 103 and 106, in front of the option camera at x 100, so taps on them go through that
		// camera.
		string[] options = { "OptionButton", "BackToGame", "ChooseLevel" };
		for (int i = 0; i < options.Length; i++) {
			GameObject b = Host.Button(options[i], i == 0 ? new Vector3(6.5f, 4, 0) : new Vector3(100 + 3 * i, 3, 0));
			BasketBallOptionScript s = b.AddComponent<BasketBallOptionScript>();
			s.player = p;
			s.targetCamera = i == 0 ? p.mainCamera : p.optionCamera;
		}
		return p;
	}

	// Scene "BasketBallEndGame".
	static void EndGame() {
		// Buttons land at x -4, -2, 0, 2 and 4 from 2i - 4. NextLevel and Replay go under their
		// groups, and after the first frame only the one that fits the result can be found, as the
		// two result tests check.
		Camera cam = Host.MakeCamera("Main Camera", new Vector3(0, 0, -10), true);
		BasketBallEndGameScript end = new GameObject("EndGame").AddComponent<BasketBallEndGameScript>();
		end.title = Text("Title").transform;
		end.scoreGot = Text("Score").transform;
		end.scoreRequired = Text("Required").transform;
		foreach (Transform t in new[] { end.title, end.scoreGot, end.scoreRequired })
			t.gameObject.AddComponent<Text3DScript>();
		end.nextLevelButton = new GameObject("NextLevelGroup").transform;
		end.replayButton = new GameObject("ReplayGroup").transform;
		string[] names = { "NextLevel", "Replay", "Menu", "ChooseLevel", "OpenFeint" };
		for (int i = 0; i < names.Length; i++) {
			GameObject b = Host.Button(names[i], new Vector3(2 * i - 4, -2, 0));
			ButtonScript s = b.AddComponent<ButtonScript>();
			s.controller = end;
			s.targetCamera = cam;
			if (i < 2)
				b.transform.parent = i == 0 ? end.nextLevelButton : end.replayButton;
		}
	}

	[Fact]
	public void LevelSelect() {
		Engine.Reset();
		Manager manager = Host.MakeManager();
		// Level 1 is stored with 7 balls in 200 s. That opens level 2 but not level 3, so after
		// one frame Level_2 wears levelEnable and Level_3 wears levelDisable.
		manager.SetLevelScore(1, 7, 200, 0);
		Host.MakeCamera("Main Camera", new Vector3(0, 0, -10), true);
		BasketBallLevelScript select = new GameObject("Levels").AddComponent<BasketBallLevelScript>();
		select.levelEnable = new Material();
		select.levelDisable = new Material();
		select.messageLabel = Text("Message").transform;
		for (int i = 1; i <= 9; i++) {
			// Level buttons sit 1.5 apart, from x -6 for Level_1 to x 6 for Level_9.
			GameObject level = Host.Button("Level_" + i, new Vector3(1.5f * i - 7.5f, 0, 0));
			level.AddComponent<Renderer>();
			level.AddComponent<LevelTouchedScript>().level = select;
			level.transform.parent = select.transform;
		}
		Engine.Frame();
		Assert.Same(select.levelEnable, Worn("Level_2"));
		Assert.Same(select.levelDisable, Worn("Level_3"));

		// A locked level only shows what the level before it needs, 8 balls in 240 s, and no scene
		// loads.
		Host.Tap("Level_3");
		Host.Run(1.1f);
		Assert.Equal("You need to score 8 balls in 240secs in Level 2", Host.Text("Message"));
		Assert.NotEqual("BasketBall", Application.loadedLevelName);

		Host.Tap("Level_2");
		Host.Run(1.1f);
		Assert.Equal(2, manager.GetSelectedLevel());
		Assert.Equal("BasketBall", Application.loadedLevelName);
	}

	[Fact]
	public void PlayLevelOne() {
		Engine.Reset();
		Manager manager = Host.MakeManager();
		// The factory is kept, so the reload near the end of this test builds a fresh scene.
		Engine.AddScene("BasketBall", () => Play(2));
		Application.LoadLevel("BasketBall");
		Host.Run(0.3f);
		BasketBall2DPlayer p = Player();
		Transform ball = p.bouncingBall;
		Assert.False(p.tapToStartText.gameObject.active);
		// The creator's move ends: the prompt shows, the base stands under the ball.
		Host.Run(0.4f);
		Assert.True(p.tapToStartText.gameObject.active);
		Assert.InRange(ball.position.x, -2f, 2f);
		Assert.InRange(ball.position.y, 2f, 3f);
		Assert.Equal(ball.position.x, p.movingBase.position.x);
		Assert.Equal("2", Host.Text("BallText"));

		// Taps on the side control fall inside touchMarginX: the ball keeps waiting.
		for (int i = 0; i < 10; i++)
			Host.Tap("bound_up_cube");
		Assert.Equal("+9", Host.Text("BouncinessText"));
		Assert.True(ball.rigidbody.isKinematic);
		// The time in the air, from each drop's frame to the frame the ball is frozen again.
		float flown = -Time.time;
		Scenes.Tap(Middle);
		Assert.False(ball.rigidbody.isKinematic);
		Assert.False(p.tapToStartText.gameObject.active);

		GameObject basket = GameObject.Find("BasketLeft");
		basket.SendMessage("OnTriggerEnter", ball.GetComponent<Collider>());
		Engine.Frame();
		Assert.Equal("1", Host.Text("ScoreText"));
		// Leaving the base far left of minBonusX: pushed up, and the next basket counts double.
		ball.position = new Vector3(-7, ball.position.y, 0);
		ball.gameObject.SendMessage("OnCollisionExit", new Collision(p.movingBase.gameObject));
		// The bonus basket adds 2, taking ScoreText from 1 to 3; GetPoints later reports this as
		// one bonus.
		Assert.True(ball.rigidbody.velocity.y > 0);
		basket.SendMessage("OnTriggerEnter", ball.GetComponent<Collider>());
		Engine.Frame();
		Assert.Equal("3", Host.Text("ScoreText"));
		Assert.True(p.bonusPlane.gameObject.active);

		Fall(ball.rigidbody);
		flown += Time.time;
		// BallText counts down once the ball is frozen below resetY: from 2 to 1.
		Assert.Equal("1", Host.Text("BallText"));
		Host.Run(0.6f);
		// Options hold the game: a tap in the middle drops nothing.
		Host.Tap("OptionButton");
		Host.Run(0.5f);
		Assert.True(p.optionCamera.gameObject.active);
		Assert.False(p.mainCamera.gameObject.active);
		Scenes.Tap(Middle);
		Assert.True(ball.rigidbody.isKinematic);
		Host.Tap("BackToGame", p.optionCamera);
		Host.Run(0.5f);
		Assert.True(p.mainCamera.gameObject.active);
		// The second flight starts at this drop, after the options close, so the time spent in
		// options is not counted.
		flown -= Time.time;
		Scenes.Tap(Middle);
		Assert.False(ball.rigidbody.isKinematic);

		// The last ball down: the score is stored, its flight counted, and the result screen loads.
		Fall(ball.rigidbody);
		flown += Time.time;
		int score, bonus, points;
		float time;
		manager.GetPoints(1, out score, out time, out points, out bonus);
		Assert.Equal(3, score);
		Assert.Equal(1, bonus);
		// flown sums the two flights, each from its drop to its freeze: -t1 + t2 - t3 + t4. The
		// stored time may be up to 0.05 s short of that, and never longer.
		Assert.InRange(time, flown - 0.05f, flown);
		Assert.Equal("BasketBallEndGame", Application.loadedLevelName);

		Application.LoadLevel("BasketBall");
		Host.Run(0.1f);
		Host.Tap("OptionButton");
		Host.Run(0.5f);
		// Player() is looked up again because the reload made a new player, and ChooseLevel is
		// tapped through that player's option camera.
		Host.Tap("ChooseLevel", Player().optionCamera);
		Host.Run(0.5f);
		Assert.Equal("BasketBallGameLevel", Application.loadedLevelName);
	}

	[Fact]
	public void LevelNinePlaysTwoBalls() {
		Engine.Reset();
		// Level 9 is selected first, and Play is called directly rather than through a scene load,
		// with three balls.
		Host.MakeManager().SetSelectedLevel(9);
		BasketBall2DPlayer p = Play(3);
		Host.Run(0.7f);
		Rigidbody one = p.bouncingBall.rigidbody, two = p.bouncingBall_2.rigidbody;
		Assert.True(two.gameObject.active);
		Assert.InRange(p.bouncingBall_2.position.y, 2f, 3f);
		// Both balls start in x -2..2, a span of 4, and the test expects them more than 2.99
		// apart.
		Assert.True(Mathf.Abs(p.bouncingBall.position.x - p.bouncingBall_2.position.x) > 2.99f);

		Scenes.Tap(Middle);
		Host.Run(0.3f);
		Assert.False(one.isKinematic);
		Assert.True(two.isKinematic);
		Host.Run(0.3f);
		Assert.False(two.isKinematic);
		// The first down waits for the second before the next pair.
		Fall(one);
		// BallText still shows 3 after the first ball freezes and drops to 2 only when the second
		// is down, so the pair counts as one ball.
		Assert.Equal("3", Host.Text("BallText"));
		Fall(two);
		Assert.Equal("2", Host.Text("BallText"));
	}

	[Fact]
	public void TiltAndDragMoveTheBase() {
		Engine.Reset();
		Host.MakeManager();
		Transform floor = Play(2).movingBase;
		Host.Run(0.7f);
		// x is where the base stood under the first ball after 0.7 s.
		float x = floor.position.x;
		// Tilt: 1.5 units a second, up to rightX 3.
		Engine.Tilt(new Vector3(0, 1, 0));
		Host.Run(0.2f);
		// 0.2 s at 1.5 units a second gives x + 0.3, checked to three places; the next 5 s would
		// carry the base far past rightX, so it stops at 3.
		Assert.Equal(x + 0.3f, floor.position.x, 3);
		Host.Run(5);
		Assert.Equal(3f, floor.position.x);
		Engine.Tilt(Vector3.zero);

		// Drag: the base goes against the finger, 20 pixels a unit, down to the pad's limit -2.
		Engine.Touch(new Vector2(40, 160), TouchPhase.Began);
		Engine.Frame();
		Engine.Touch(new Vector2(90, 160), TouchPhase.Moved);
		Engine.Frame();
		// From x 3, a 50-pixel move to the right (40 to 90) is 2.5 units at 20 pixels a unit,
		// applied to the left: 3 - 2.5 = 0.5.
		Assert.Equal(0.5f, floor.position.x, 3);
		Engine.Touch(new Vector2(440, 160), TouchPhase.Moved);
		Engine.Frame();
		// The move from 90 to 440 is 350 pixels more, or 17.5 units, far past the limit, so the
		// base stops at -2.
		Assert.Equal(-2f, floor.position.x);
	}

	[Fact]
	public void ResultOfAPass() {
		Engine.Reset();
		Manager manager = Host.MakeManager();
		// 7 balls in 200 s on level 1 earns 500 points against 490 needed, which counts as a pass.
		manager.SetLevelScore(1, 7, 200, 0);
		EndGame();
		Engine.Frame();
		Assert.Equal("Level 1 (Excellent!)", Host.Text("Title"));
		Assert.Equal("You scored 7 in 200.0 secs - got 500 points", Host.Text("Score"));
		Assert.Equal("Requires 490 points to pass this level", Host.Text("Required"));
		// Assert.True takes the GameObject through the stub's bool conversion. Find gives null for
		// an inactive or destroyed object, so this checks that NextLevel is live and active.
		Assert.True(GameObject.Find("NextLevel"));
		Assert.Null(GameObject.Find("Replay"));

		// Reaches the stand-in without throwing.
		Host.Tap("OpenFeint");
		Host.Run(1.1f);
		Host.Tap("NextLevel");
		Host.Run(1.1f);
		Assert.Equal(2, manager.GetSelectedLevel());
		Assert.Equal("BasketBall", Application.loadedLevelName);
	}

	[Fact]
	public void ResultOfAFailure() {
		Engine.Reset();
		// 2 balls in 200 s on level 1 does not pass, so the screen offers Replay instead of
		// NextLevel.
		Host.MakeManager().SetLevelScore(1, 2, 200, 0);
		EndGame();
		Engine.Frame();
		Assert.Equal("Level 1 (Good try!)", Host.Text("Title"));
		Assert.True(GameObject.Find("Replay"));
		Assert.Null(GameObject.Find("NextLevel"));
		Host.Tap("Menu");
		Host.Run(1.1f);
		Assert.Equal("MainScreen", Application.loadedLevelName);
	}
}
