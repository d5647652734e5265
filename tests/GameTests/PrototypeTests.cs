// Throwing prototypes, camera and ground control, scene props and effects, and the development
// menus.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts with Engine.Reset and builds its scene from bare objects, so no test relies on
/// objects, time or input left by another.
/// </summary>
public class PrototypeTests
{
	// A touch that begins at a spot, moves by step a number of times (a frame each) and ends.
	static void Swipe(Vector3 from, Vector3 step, int moves) {
		// Each phase is set before a frame of its own, so a swipe of n moves spans n + 2 frames;
		// with one move that is 0.06 s of game time.
		Engine.Touch(from, TouchPhase.Began);
		Engine.Frame();
		for (int i = 1; i <= moves; i++) {
			// The position adds up, so Ended lands at from + moves × step; callers pass Vector2
			// values, which become Vector3 with z 0.
			from += step;
			Engine.Touch(from, TouchPhase.Moved);
			Engine.Frame();
		}
		Engine.Touch(from, TouchPhase.Ended);
		Engine.Frame();
	}

	// The ball template: a prefab asset, as the scene holds it.
	static Transform Ball() {
		// Host.Button gives the template a box collider, so swipes that start on a "Ball(Clone)"
		// copy through Host.Spot can reach it.
		GameObject ball = Host.Button("Ball", Vector3.zero);
		// Copies start as kinematic, so the tests read a throw as isKinematic turning false.
		ball.AddComponent<Rigidbody>().isKinematic = true;
		ball.AddComponent<AudioSource>();
		// The timings below rest on this lifetime of 1: a thrown copy is gone 1.5 s after its
		// throw.
		ball.AddComponent<BallScript>().lifeTime = 1;
		// After this the tests look for copies by the name "Ball(Clone)" and never for the
		// template by "Ball".
		Engine.Prefab(ball);
		return ball.transform;
	}

	// A throwing scene: main camera, launch base, start object, ball template and the thrower.
	static dynamic Thrower<T>() where T : MonoBehaviour {
		Host.MakeCamera("Main Camera", new Vector3(0, 0, -10), true);
		// Being dynamic, the same field assignments work for both ThrowWithAngle and
		// ThrowWithAngleModified, and names such as lauchBase are resolved only at run time, so a
		// wrong name fails when the test runs and not when it is built.
		dynamic t = new GameObject("Thrower").AddComponent<T>();
		t.activeObject = Ball();
		t.lauchBase = Host.Button("LaunchBase", new Vector3(0, -3, 0)).transform;
		t.startObject = new GameObject("BallStart").transform;
		t.startObject.position = new Vector3(0, -1.5f, 0);
		return t;
	}

	// A destination camera, off until a throw switches to it.
	static Camera DestCamera() {
		Camera dest = Host.MakeCamera("DestCamera", new Vector3(0, 0, 10), false);
		// It starts inactive, so a test can read the switch of cameras as dest.active turning
		// true.
		dest.active = false;
		return dest;
	}

	static AngleControl Control() {
		// The control's collider at x 3 is where the angle swipes begin, through Host.Spot.
		GameObject control = Host.Button("AngleControl", new Vector3(3, 0, 0));
		AngleControl ac = control.AddComponent<AngleControl>();
		// Turning about the x axis tilts the control up and down, the same direction as the
		// vertical swipes used on it.
		ac.rotateAxis = new Vector3(1, 0, 0);
		ac.rotateObject = control.transform;
		// The tests read the angle as whole degrees from this object's guiText.text.
		ac.displayAngle = new GameObject("Angle").AddComponent<ShowAngle>();
		ac.displayAngle.gameObject.AddComponent<GUIText>();
		return ac;
	}

	[Fact]
	public void SwipeThrowsAtTheAngleSet() {
		Engine.Reset();
		dynamic thrower = Thrower<ThrowWithAngle>();
		AngleControl ac = Control();
		thrower.angleControl = ac.transform;
		thrower.allowCamFollow = true;
		thrower.startDestCameraAtZ = -1f;
		thrower.mainCamera = Camera.main;
		thrower.destCamera = DestCamera();
		// 2.1 s is 105 frames, so the first waiting copy exists before it is looked up.
		Host.Run(2.1f);
		Rigidbody ball = GameObject.Find("Ball(Clone)").rigidbody;
		// 25 pixels down turn the control 2 degrees up from its start of 20.
		Swipe(Host.Spot("AngleControl"), new Vector2(0, -25), 1);
		// A drag of 25 pixels down gives 2 degrees: 20 + 2 shows as "22".
		Assert.Equal("22", ac.displayAngle.guiText.text);
		Assert.True(ball.isKinematic);
		Swipe(Host.Spot("LaunchBase"), new Vector2(0, 100), 1);
		Assert.False(ball.isKinematic);
		Assert.True(ball.audio.isPlaying);
		// The throw goes toward negative z, so -z is its forward speed, and the ratio of rising
		// speed to forward speed is checked against the sine of 22 degrees to 3 decimals.
		Assert.Equal(Mathf.Sin(22 * Mathf.Deg2Rad), ball.velocity.y / -ball.velocity.z, 3);
		// The thrown ball times out; the next one waits createBallInterval after the throw, and
		// a swipe throws it too.
		Host.Run(1.5f);
		// A missing object makes Find return null, and Assert.False accepts that through Unity's
		// bool conversion of objects.
		Assert.False(GameObject.Find("Ball(Clone)"));
		// That is 1.5 + 0.6 = 2.1 s after the throw, when a new waiting copy is expected.
		Host.Run(0.6f);
		ball = GameObject.Find("Ball(Clone)").rigidbody;
		Assert.True(ball.isKinematic);
		Swipe(Host.Spot("LaunchBase"), new Vector2(0, 100), 1);
		Assert.False(ball.isKinematic);
	}

	[Fact]
	public void AngleStaysWithinItsArc() {
		Engine.Reset();
		Host.MakeCamera("Main Camera", new Vector3(0, 0, -10), true);
		AngleControl ac = Control();
		Engine.Frame();
		// 20 moves of 50 pixels make 1000 pixels, which is 80 degrees up from 20 at 12.5 pixels a
		// degree; the display stops at 90.
		Swipe(Host.Spot("AngleControl"), new Vector2(0, -50), 20);
		Assert.Equal("90", ac.displayAngle.guiText.text);
		// 25 moves of 50 pixels make 1250 pixels, 100 degrees down from 90; the display stops at
		// 0.
		Swipe(Host.Spot("AngleControl"), new Vector2(0, 50), 25);
		Assert.Equal("0", ac.displayAngle.guiText.text);
		// A touch that goes with no Ended phase ends the drag, so the next touch only begins one.
		Vector2 at = Host.Spot("AngleControl");
		Engine.Touch(at, TouchPhase.Began);
		Engine.Frame();
		Engine.Frame();
		Engine.Touch(new Vector2(at.x, at.y - 50), TouchPhase.Moved);
		Engine.Frame();
		// Had the drag stayed live, these 50 pixels would have shown 4.
		Assert.Equal("0", ac.displayAngle.guiText.text);
	}

	[Fact]
	public void CopiesThrownEveryInterval() {
		Engine.Reset();
		ThrowObject thrower = new GameObject("Thrower").AddComponent<ThrowObject>();
		// As it comes: no cameras, camera follow off.
		thrower.activeObject = Ball();
		// No copy at 2.9 s and one at 3.1 s, so with nothing touched the first throw comes about 3
		// s in.
		Host.Run(2.9f);
		Assert.False(GameObject.Find("Ball(Clone)"));
		Host.Run(0.2f);
		Rigidbody copy = GameObject.Find("Ball(Clone)").rigidbody;
		Assert.False(copy.isKinematic);
		// As with a swipe, the copy is thrown toward negative z.
		Assert.True(copy.velocity.z < 0);
		Assert.True(copy.audio.isPlaying);
		// That copy times out after a second; the next comes three seconds after it.
		Host.Run(3);
		// The comparison is by reference and not by name, because each copy is called
		// "Ball(Clone)".
		Assert.True(GameObject.Find("Ball(Clone)") != copy.gameObject);
		// With camera follow on, the camera follows the copy, and gives way to destCamera once it
		// passes the mark.
		thrower.allowCamFollow = true;
		thrower.startDestCameraAtZ = -0.01f;
		thrower.mainCamera = Host.MakeCamera("Main Camera", new Vector3(0, 0, -10), true);
		thrower.destCamera = DestCamera();
		Host.Run(0.5f);
		// The camera started at y 0, so a lower y shows that it has moved after the copy.
		Assert.True(thrower.mainCamera.transform.position.y < 0);
		Assert.True(thrower.destCamera.active);
	}

	[Fact]
	public void ModifiedThrowCancelsSlidesAndSwitchesCameras() {
		Engine.Reset();
		dynamic thrower = Thrower<ThrowWithAngleModified>();
		thrower.allowMoveHorizontal = true;
		thrower.allowCamFollow = true;
		thrower.startDestCameraAtZ = -1f;
		thrower.mainCamera = Camera.main;
		Camera dest = DestCamera();
		thrower.destCamera = dest;
		Host.Run(2.1f);
		Rigidbody ball = GameObject.Find("Ball(Clone)").rigidbody;
		Vector2 onBase = Host.Spot("LaunchBase");
		// A swipe up of 30 pixels from the base is expected to throw nothing.
		Swipe(onBase, new Vector2(0, 30), 1);
		Assert.True(ball.isKinematic);
		// 60 pixels sideways slide the waiting ball 2 units the other way, and throw nothing.
		Swipe(Host.Spot("Ball(Clone)"), new Vector2(60, 0), 1);
		// 60 pixels to the right give -2 units, so the slide is 30 pixels a unit, in the opposite
		// direction.
		Assert.Equal(-2, ball.transform.position.x, 3);
		Assert.True(ball.isKinematic);
		Swipe(onBase, new Vector2(0, 100), 1);
		Assert.False(ball.isKinematic);
		Host.Run(0.5f);
		Assert.True(dest.active);
		// Camera.main is null while the main camera is off; within 2 more seconds both cameras are
		// back as they started.
		Assert.False(Camera.main);
		Host.Run(2);
		Assert.True(Camera.main);
		Assert.False(dest.active);
	}

	[Fact]
	public void TouchPansCameraWithinLimits() {
		Engine.Reset();
		Camera cam = Host.MakeCamera("Main Camera", new Vector3(0, 0, -10), true);
		AccelerationScript pan = cam.gameObject.AddComponent<AccelerationScript>();
		pan.camera = cam;
		pan.limit_minX = -3;
		pan.limit_maxX = 3;
		pan.zoomArea_x1 = pan.zoomArea_y1 = 0.25f;
		pan.zoomArea_x2 = pan.zoomArea_y2 = 0.75f;
		Engine.Frame();
		Vector2 inside = new Vector2(240, 160);
		// 60 pixels to the right move the camera 2 units left, 30 pixels a unit in the opposite
		// direction.
		Swipe(inside, new Vector2(60, 0), 1);
		Assert.Equal(-2, cam.transform.position.x, 3);
		// 120 more pixels would reach -6; the camera stops at limit_minX, -3.
		Swipe(inside, new Vector2(60, 0), 2);
		Assert.Equal(-3, cam.transform.position.x, 3);
		// 240 pixels to the left would reach -3 + 8 = 5; it stops at limit_maxX, 3, and the
		// camera's z does not change.
		Swipe(inside, new Vector2(-60, 0), 4);
		Assert.Equal(3, cam.transform.position.x, 3);
		Assert.Equal(-10, cam.transform.position.z, 3);
		// A drag that begins outside the zoom area does nothing.
		Swipe(new Vector2(20, 20), new Vector2(60, 0), 1);
		Assert.Equal(3, cam.transform.position.x, 3);
	}

	[Fact]
	public void TiltMovesGround() {
		Engine.Reset();
		Transform ground = new GameObject("Ground").transform;
		new GameObject("Control").AddComponent<AccelerationGroundScript>().ground = ground;
		new GameObject("Menu").AddComponent<baseControlMenu>();
		Engine.Tilt(new Vector3(0.3f, 0.4f, 0));
		Host.Run(1);
		// A tilt of 0.3 and 0.4 for 1 s gives 0.45 and 0.6 units in the opposite direction, 1.5
		// units a second for each g.
		Assert.Equal(-0.45f, ground.position.x, 3);
		Assert.Equal(-0.6f, ground.position.z, 3);
		// A tilt past 1 g moves it at full speed only.
		Engine.Tilt(new Vector3(3, 4, 0));
		Host.Run(1);
		// (3, 4) has length 5, so the ground moves along (0.6, 0.8) at 1.5 units a second: -0.45 -
		// 0.9 = -1.35 and -0.6 - 1.2 = -1.8.
		Assert.Equal(-1.35f, ground.position.x, 3);
		Assert.Equal(-1.8f, ground.position.z, 3);
		Assert.False(iPhoneSettings.screenCanDarken);
	}

	static void Hit(GameObject go, string by) {
		// The collision carries a new object named by, so scripts that test the other object's
		// name see that name; SendMessage reaches every script on go.
		go.SendMessage("OnCollisionEnter", new Collision(new GameObject(by)));
	}

	[Fact]
	public void BallHitsTheOrbitingObstacle() {
		Engine.Reset();
		// Sound effects are turned on through the Manager, because the ball's played clips are
		// checked.
		Host.MakeManager().SetSoundFx(true);
		GameObject obstacle = new GameObject("Barrier");
		obstacle.tag = "Obstacle";
		obstacle.transform.position = new Vector3(0, 6, 0);
		obstacle.AddComponent<ObstacleScript>();
		GameObject ball = new GameObject("Ball");
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<AudioSource>();
		PlaySound sound = ball.AddComponent<PlaySound>();
		sound.hitObstacleSound = new AudioClip();
		ball.AddComponent<TimeOutDestroy>().destroyedAfterCollided = true;
		// 30 degrees in a second around (0,12,0).
		Host.Run(1);
		// The obstacle starts 6 below the centre (0, 12, 0), so 30 degrees give x = 6 · sin 30° =
		// 3 and y = 12 - 6 · cos 30° ≈ 6.80.
		Assert.Equal(3, obstacle.transform.position.x, 2);
		Assert.Equal(12 - 6 * Mathf.Cos(30 * Mathf.Deg2Rad), obstacle.transform.position.y, 2);
		ball.SendMessage("OnCollisionEnter", new Collision(obstacle));
		Assert.Equal(new[] { sound.hitObstacleSound }, ball.audio.played);
		// It has fallen, so the hit starts its countdown.
		Host.Run(2.9f);
		Assert.True(ball);
		Host.Run(0.2f);
		Assert.False(ball);
	}

	[Fact]
	public void HitsAndTimeouts() {
		Engine.Reset();
		Manager manager = Host.MakeManager();
		manager.SetSoundFx(true);
		GameObject plain = new GameObject("Plain");
		plain.AddComponent<TimeOutDestroy>();
		GameObject still = new GameObject("Still");
		still.AddComponent<TimeOutDestroy>().destroyedAfterCollided = true;
		GameObject pin = new GameObject("Pin");
		pin.AddComponent<Rigidbody>();
		pin.AddComponent<StopWhenHit>().hitObject = new GameObject("Bowl").transform;
		GameObject link = new GameObject("Link");
		ConfigurableJoint joint = link.AddComponent<ConfigurableJoint>();
		link.AddComponent<RemoveJoint>();
		GameObject wall = new GameObject("Wall");
		wall.AddComponent<AudioSource>();
		PlaySound sound = wall.AddComponent<PlaySound>();
		sound.hitSound = new AudioClip();
		// One frame first, so each script's setup runs before any hit arrives.
		Engine.Frame();
		foreach (GameObject go in new[] { pin, link, still, wall })
			Hit(go, "Other");
		// Hits by "Other" leave the pin moving and the joint whole; the later hits by "Bowl", the
		// pin's hitObject, and by "attachedBall" are the ones that change them.
		Assert.False(pin.rigidbody.isKinematic);
		Assert.Equal(float.PositiveInfinity, joint.breakForce);
		Assert.Equal(new[] { sound.hitSound }, wall.audio.played);
		manager.SetSoundFx(false);
		Hit(wall, "Other");
		// Once sound effects are off in the Manager, a further hit adds no clip.
		Assert.Single(wall.audio.played);
		Hit(pin, "Bowl");
		Hit(link, "attachedBall");
		Assert.True(pin.rigidbody.isKinematic);
		Assert.Equal(0, joint.breakForce);
		// A hit that finds it unmoved starts no countdown.
		Host.Run(3.1f);
		// Plain, never hit, is gone after 3.1 s, while still, hit without a rigidbody, stays.
		Assert.False(plain);
		Assert.True(still);
	}

	[Fact]
	public void MovingProps() {
		Engine.Reset();
		ObstacleScript2 slider = new GameObject("Slider").AddComponent<ObstacleScript2>();
		slider.from_pos = new Vector3(4, 5, 0);
		slider.tm = 1;
		GameObject star = new GameObject("Star");
		ShootingStarsScript stars = new GameObject("Stars").AddComponent<ShootingStarsScript>();
		stars.star = star.transform;
		stars.time_min = 1;
		stars.time_max = 2;
		stars.p1 = new Vector3(-5, 0, 0);
		stars.p2 = new Vector3(5, 5, 0);
		Transform turner = new GameObject("Turner").transform;
		turner.gameObject.AddComponent<RotateObject>().rotateZ = 1;
		turner.GetComponent<RotateObject>().angle = 90;
		Engine.Frame();
		Vector3 shot = star.transform.position;
		Assert.True(star.active);
		// Engine.Click presses a GUI button by its label.
		Engine.Click("StartRotate");
		Host.Run(0.5f);
		// From from_pos (4, 5, 0) with tm 1, x is expected at 2 at 0.5 s, at 4 at 1 s and at 0 at
		// 2 s.
		Assert.Equal(2, slider.transform.position.x, 1);
		Assert.Equal(0, slider.transform.position.y, 3);
		Assert.True(star.active && star.transform.position != shot);
		Assert.NotEqual(0, turner.eulerAngles.z);
		Engine.Click("StopRotate");
		Host.Run(0.5f);
		Assert.Equal(4, slider.transform.position.x, 1);
		float turned = turner.eulerAngles.z;
		Host.Run(1);
		Assert.Equal(0, slider.transform.position.x, 1);
		// After StopRotate the turner's angle holds.
		Assert.Equal(turned, turner.eulerAngles.z);
		// The star is hidden at 2 s and shown again by 2.5 s, with time_min 1 and time_max 2.
		Assert.False(star.active);
		Host.Run(0.5f);
		Assert.True(star.active);
	}

	static CharacterJoint[] Rope(bool all) {
		GameObject rope = new GameObject("Rope");
		CharacterJoint[] links = new CharacterJoint[3];
		for (int i = 0; i < 3; i++) {
			// The links become children of the rope before Rope and Rope_BreakawayJoints are added
			// to it.
			links[i] = new GameObject("Link" + i).AddComponent<CharacterJoint>();
			links[i].transform.parent = rope.transform;
		}
		rope.AddComponent<Rope>();
		Rope_BreakawayJoints b = rope.AddComponent<Rope_BreakawayJoints>();
		b.allJointsBreakable = all;
		b.allJointsBreakForce = 7;
		b.allJointsBreakTorque = 8;
		// Only joint index 1 is listed, with its own force and torque.
		b.breakawayJoints.Add(new Rope_BreakawayJoints.BreakawayJoint { jointIndex = 1, breakForce = 5, breakTorque = 6 });
		return links;
	}

	[Fact]
	public void RopeJointsGetBreakLimits() {
		Engine.Reset();
		CharacterJoint[] one = Rope(false), all = Rope(true);
		Engine.Frame();
		float inf = float.PositiveInfinity;
		// With allJointsBreakable false, only listed index 1 gets 5 and 6, and the others stay
		// unbreakable.
		Assert.Equal(new[] { inf, 5, inf }, one.Select(j => j.breakForce));
		Assert.Equal(new[] { inf, 6, inf }, one.Select(j => j.breakTorque));
		// With it true, the values 7 and 8 replace the listed ones on links 0 and 1, and the last
		// link stays unbreakable.
		Assert.Equal(new[] { 7, 7, inf }, all.Select(j => j.breakForce));
		Assert.Equal(new[] { 8, 8, inf }, all.Select(j => j.breakTorque));
	}

	static T Text<T>(string name) where T : Component {
		GameObject go = new GameObject(name);
		// The Renderer and TextMesh go on before T, so T finds them on its object.
		go.AddComponent<Renderer>();
		go.AddComponent<TextMesh>();
		return go.AddComponent<T>();
	}

	// The ball's upward push as it leaves the base.
	static float Bounce(Basket2DBallScript ball) {
		// Velocity is zeroed first, so the value read is the push alone.
		ball.rigidbody.velocity = Vector3.zero;
		ball.gameObject.SendMessage("OnCollisionExit", new Collision(ball.movingBase.gameObject));
		return ball.rigidbody.velocity.y;
	}

	[Fact]
	public void TextsAndBounciness() {
		Engine.Reset();
		Text3DScript title = Text<Text3DScript>("Title");
		Text3DColor score = Text<Text3DColor>("Score");
		GUIText hint = new GameObject("Hint").AddComponent<GUIText>();
		hint.text = "old";
		hint.gameObject.AddComponent<InstructionScript>();
		BouncinessControl control = new GameObject("Bounce").AddComponent<BouncinessControl>();
		control.gameObject.AddComponent<AudioSource>();
		control.buttonPressed = new AudioClip();
		GameObject player = new GameObject("Player");
		player.AddComponent<BasketBall2DPlayer>();
		player.active = false;
		Transform pad = new GameObject("Base").transform;
		Basket2DBallScript[] balls = new Basket2DBallScript[2];
		for (int i = 0; i < 2; i++) {
			GameObject ball = new GameObject("Ball" + i);
			ball.AddComponent<Rigidbody>();
			balls[i] = ball.AddComponent<Basket2DBallScript>();
			balls[i].movingBase = pad;
			balls[i].playerScript = player.GetComponent<BasketBall2DPlayer>();
		}
		control.ballScript = balls[0];
		control.ballScript_2 = balls[1];
		Engine.Frame();
		Assert.Equal(Color.yellow, title.renderer.material.color);
		Assert.Equal(Color.green, score.renderer.material.color);
		Assert.StartsWith("Increase the bounciness", hint.text);
		title.setText("Level 2");
		score.setText("3");
		Host.Run(0.5f);
		Assert.Equal("Level 2", title.GetComponent<TextMesh>().text);
		Assert.Equal("3", score.GetComponent<TextMesh>().text);
		// After setText, the score's scale has grown past 1 within 0.5 s.
		Assert.True(score.transform.localScale.x > 1);
		// No touch script reaches it: the up and down buttons message it.
		for (int i = 0; i < 10; i++)
			control.gameObject.SendMessage("UpDownPressed", "bound_up_cube");
		// 10 up presses sound only 9 times: the last press, at the top, is silent.
		Assert.Equal(9, control.audio.played.Count);
		Assert.Equal(18, Bounce(balls[0]), 3);
		Assert.Equal(18, Bounce(balls[1]), 3);
		for (int i = 0; i < 20; i++)
			control.gameObject.SendMessage("UpDownPressed", "bound_down_cube");
		// 20 down presses sound 18 times, and 18 steps from 18 down to -18 are 2 a step.
		Assert.Equal(27, control.audio.played.Count);
		Assert.Equal(-18, Bounce(balls[1]), 3);
	}

	[Fact]
	public void StartMenuLoadsEachSceneByName() {
		Engine.Reset();
		new GameObject("StartMenu").AddComponent<StartMenuScript>();
		Engine.Frame();
		// After one frame, Engine.Texts holds the menu's button labels, one for each of 11 scenes.
		string[] names = Engine.Texts.ToArray();
		Assert.Equal(11, names.Length);
		Assert.Contains("catch_balls", names);
		foreach (string name in names) {
			Engine.Click(name);
			Engine.Frame();
			Assert.Equal(name, Application.loadedLevelName);
			// Loading a level removes the menu, so a new one is made for the next click.
			Assert.False(GameObject.Find("StartMenu"));
			new GameObject("StartMenu").AddComponent<StartMenuScript>();
			Engine.Frame();
		}
	}

	[Fact]
	public void TestMenuStopsTime() {
		Engine.Reset();
		TestMenuScript menu = new GameObject("TestMenu").AddComponent<TestMenuScript>();
		Engine.Frame();
		Assert.DoesNotContain("Button 0", Engine.Texts);
		Engine.Click("Menu");
		Host.Run(2);
		Assert.Contains("Button 0", Engine.Texts);
		// Time scale is 0 while the menu is open, yet after Run(2) the menu is expected at Y 60.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(60, menu.Y);
		Engine.Click("Menu");
		Engine.Frame();
		// One click and one frame give back time scale 1 and Y 0.
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, menu.Y);
	}

	[Fact]
	public void StatisticsAndLoadScreen() {
		Engine.Reset();
		// The Start scene builds nothing; only its name is checked.
		Engine.AddScene("Start", () => { });
		Engine.AddScene("Stats", () => new GameObject("Stats").AddComponent<TestGUIScreen>());
		Engine.AddScene("Second", () => new GameObject("Second").AddComponent<SecondLevelMenuScript>());
		Application.LoadLevel("Stats");
		Engine.Frame();
		Assert.Contains("STATISTICS", Engine.Texts);
		GameObject stats = GameObject.Find("Stats");
		Engine.Click("New Game");
		Engine.Frame();
		Assert.Equal("Stats", Application.loadedLevelName);
		// New Game reloads Stats: the old object is destroyed and the scene's builder makes a new
		// one.
		Assert.False(stats);
		Assert.True(GameObject.Find("Stats"));
		Application.LoadLevel("Second");
		Engine.Frame();
		Engine.Click("Load screen");
		Engine.Frame();
		// Load screen goes to Start.
		Assert.Equal("Start", Application.loadedLevelName);
	}
}
