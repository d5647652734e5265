/*
 * Runs a touch or mouse bowling game: it spawns a ball, reads a swipe that starts on the ball or
 * launch base, and turns the swipe's angle and speed into a force and a spin. As the ball rolls
 * down the lane it switches to a pin-view camera. When RefreshResult is called, CalResult reads
 * the standing pins from bowlingSet and updates Scores and the frame state, then FillScore writes
 * marks and totals into scoreTable. Update drives ball creation, cameras, fireworks and input, and
 * FixedUpdate applies spin. OnGUI resets pins, draws the menus and rearms ball creation, all
 * through shared flags such as isBallExist, needCreateBall, hasThrow, isFirstBall, isEndGame and
 * needNewFrame.
 */
using UnityEngine;

public class BowlingScript : MonoBehaviour {
	public float minThrowAngle 						= 83.0f;
	public float ballLifeTime 						= 4.0f;
	public GUISkin guiSkin_big;
	public GUISkin guiSkin_small;
	public Texture2D sliderThumbTexture_big;
	public Texture2D sliderThumbTexture_small;
	public Texture2D sliderThumbTexture;
	/// <summary>
	/// Set in Awake to 180 - minThrowAngle, so the throw clamp is symmetric around 90 degrees; with
	/// the default 83 the range is 83 to 97.
	/// </summary>
	private float maxThrowAngle;
	public Material[] materials;
	public Transform activeObject;
	public Vector3 mainCamera_newLoc;
	/// <summary>
	/// Saved in Awake and restored when the option window closes, since both menus move the camera
	/// to mainCamera_newLoc while they are drawn.
	/// </summary>
	private Vector3 mainCamera_origLoc;
	// rect for the endGame menu box for high resolutions (iPad-3) devices
	public Rect endGameMenuRect = 			new Rect(100,100,400,500);
	// rect for the options menu box for high resolutions (iPad-3) devices
	public Rect optionMenuRect = 			new Rect(100,100,400,500);
	public Texture endGameBackground;
	public Transform startObject;
	public Transform lauchBase;
	
	public float timeScale 							= 1.0f;
	public float createBallInterval 				= 2.0f;
	public Transform bowling_tutorial;
	public ScoreTableScript scoreTable;

	public Transform fireWork_left;

	/// <summary>
	/// Multiplies the vertical part of vectorForce, so its sign flips the ball's lift.
	/// </summary>
	public int 		ySign 							= 1;
	public float 	force 							= 20;
	
	public Vector3 origLocation;
	public  float spinTorque 						= 1000;
	public Transform strikeLabel;
	
	// variables to control throwing angle
	public  float vertForceConst 					= 1;
	public  float vertAngle							= 10;
	public float vertForce 							= 10;
	public float noActionVelocity 					= 50;	// velocity to throw the ball
	public float noActionDistance 					= 50;	// detect horizontal if it is almost horizontal gesture

	// horizontal angle to throw the ball, if the angle is in horizontalAngle range
	// then throwing the ball, otherwise we will allow to roll the ball to left and right
	public float noActionHorizontalAngle			= 30;

	/// <summary>
	/// The left limit is the larger x because the sideways drag in Update translates by the negated
	/// screen delta.
	/// </summary>
	public  float ballLimitXMoveLeft 				= 4.9f;
	public  float ballLimitXMoveRight 				= -3.7f;
	public  float horizontalMoveScale				= 30.0f;
	
	public GameObject ramp;
	
	// variable to check if the ball being pulled
	public 	bool isPulled 							= false;

	public AudioClip audioHitBall;
	// the point which projected on the screen
	public Vector3 hitLocation;
	
	// first point on the screen which the player touches
	public Vector2 firstPoint;
	// last point on the screen which the player lets
	public Vector2 lastPoint;
	/// <summary>
	/// Direction built on touch release and scaled by the force in thowBall.
	/// </summary>
	public Vector3 vectorForce;	
	public float totalForce;
	public float tan;
	public float angle;
	/// <summary>
	/// With minVelocity and maxVelocity both at 200, any swipe fast enough to pass noActionVelocity
	/// is clamped to exactly 200.
	/// </summary>
	public float minVelocity 						= 200.0f;
	public float maxVelocity 						= 200.0f;
	public float velocityConst 						= 1.0f;
	private float distance;
	public float startTime;
	public float endTime;
	public float totalTime;
	public float velocity;
	public float touchVelocity;

	public 	bool allowMoveHorizontal 				= false;
	public	bool start_kinematic 					= true;

	public Camera mainCamera;
	public Camera destCamera;
	public Camera zoomCamera;
	private 	bool isBegan;
	public float adjConst 							= 1.0f;
	private Time timeCount;
	private int frameCnt;
	
	// hasThrow to indicate we have throw the ball or the ball is out of sight 
	public float timeAtDestCamera 					= 2.0f;
	/// <summary>
	/// Set by thowBall and cleared by createBall; while true and the main camera is active, Update
	/// watches the ball's z to switch cameras.
	/// </summary>
	private  	bool hasThrow 						= false;
	
	// computation time
	private float lastTime;
	public 	float smooth 							= 1.0f;
	public 	float throwInterval 					= 3.0f;

	public float startDestCameraAtZ					= -7.0f;
	public float endOfBaseZ 						= -25.0f;
	
	/// <summary>
	/// Starts true so the first Update spawns a ball; OnGUI and CanCreateNewBall set it again after
	/// a ball is gone.
	/// </summary>
	private bool needCreateBall 					= true;
	
	public float TimeWaitToCheckPins 				= 6.0f;
	private int totalScore;
	private int totalStrike;
	/// <summary>
	/// A scores value of -1 means the frame's total is not yet known; CalResult fills it once the
	/// bonus balls it needs have been rolled.
	/// </summary>
	public struct score_struct {
		public int scores;
		public bool isStrike;
		public bool isSpare;
		public int firstBall;
		public int secondBall;
	}
	/// <summary>
	/// Indexes 0 to 9 are the ten frames; 10 and 11 hold the bonus balls rolled after a tenth-frame
	/// strike or spare.
	/// </summary>
	public score_struct[] Scores 						= new score_struct[12];
	
	public BowlingSetScript bowlingSet;
	public Light back_light;
	int maxFrame 										= 10;

	public float fireworkDisplayTime 					= 3;
	/// <summary>
	/// True means no firework is pending; CalResult sets it false on a strike or spare, and Update
	/// fires once and sets it back.
	/// </summary>
	bool firework_fired 								= true;

	Transform gobj;

	string thowObjName;
	Vector2 prevPoint;

	bool movingObject =(false);
	/// <summary>
	/// tan of noActionHorizontalAngle, cached in Awake; 30 degrees gives about 0.577, used to
	/// decide whether a drag is near horizontal.
	/// </summary>
	float yxAngleRatio;
	float startShowDestCamTime;
	bool isStartCheckingPins;
	float StartCheckingPinsTime;
	bool isBallExist;
	
	float spinValue;
	bool spinClockWise;
	public  SliderScript leftSpinSlider;
	public  SliderScript rightSpinSlider;
	public Texture2D soundOnTexture;
	public Texture2D soundOffTexture;
	Texture2D soundTexture;
	public Texture2D musicOnTexture;
	public Texture2D musicOffTexture;
	Texture2D musicTexture;

	public int start_table_x;
	public int start_table_y;
	public int table_width;
	public int table_height;
	private int cell_width;
	private int cell_height;
	private int col_x;
	private int col_y;
	private int margin_x;
	private int margin_y;
	private int frameNumber;
	private bool isFirstBall;
	public bool refreshResult;

	private Manager manager;
	private bool isHighGraphic;
	private bool isHighResolution;

	/// <summary>
	/// 1 on high-resolution devices and 0.5 otherwise; it scales the menu rects, the GUILayout
	/// spacing and picks the big or small skin.
	/// </summary>
	float s_scale = 1.0f;

	/// <summary>
	/// GUI.Window callback for the end-game window; it runs on every GUI pass while isEndGame is
	/// set, so the camera move and the save call repeat for as long as the window is shown.
	/// </summary>
	private void doEndGameMenu(int windowID) {
		mainCamera.transform.position = mainCamera_newLoc;

		manager.SaveBowlingScore(totalScore, totalStrike);
		GUILayout.BeginVertical();
		GUILayout.Label("STATISTICS", GUI.skin.FindStyle("BrownLabelHeader"));
		GUILayout.Space(10*s_scale);
		GUILayout.BeginHorizontal();
		GUILayout.Label("Total score : ", GUI.skin.FindStyle("BrownLabel"), GUILayout.Width(s_scale*200));
		GUILayout.Space(s_scale*10);
		GUILayout.Label(""+totalScore, GUI.skin.FindStyle("BrownLabel"), GUILayout.Width(s_scale*100));
		GUILayout.EndHorizontal();
		GUILayout.Space(s_scale*10);
		GUILayout.BeginHorizontal();
		GUILayout.Label("Total strike :", GUI.skin.FindStyle("BrownLabel"), GUILayout.Width(s_scale*200));
		GUILayout.Space(s_scale*10);
		GUILayout.Label(""+totalStrike, GUI.skin.FindStyle("BrownLabel"), GUILayout.Width(s_scale*100));
		GUILayout.EndHorizontal();
		
		int highestTotalScore;
		int highestTotalStrike;
		
		// Both values come back through out parameters, so they need no initial value.
		manager.GetBowlingHigestScore(out highestTotalScore, out highestTotalStrike);
		
		GUILayout.Space(s_scale*30);
		GUILayout.Label("Highest So Far", GUI.skin.FindStyle("BrownLabelHeader"));
		GUILayout.BeginHorizontal();
		GUILayout.Label("Total score : ", GUI.skin.FindStyle("BrownLabel"), GUILayout.Width(s_scale*200));
		GUILayout.Space(s_scale*10);
		GUILayout.Label(""+highestTotalScore, GUI.skin.FindStyle("BrownLabel"), GUILayout.Width(s_scale*100));
		GUILayout.EndHorizontal();
		GUILayout.Space(s_scale*10);
		GUILayout.BeginHorizontal();
		GUILayout.Label("Total strike :", GUI.skin.FindStyle("BrownLabel"), GUILayout.Width(s_scale*200));
		GUILayout.Space(s_scale*10);
		GUILayout.Label(""+highestTotalStrike, GUI.skin.FindStyle("BrownLabel"), GUILayout.Width(s_scale*100));
		GUILayout.EndHorizontal();
		
		GUILayout.Space(s_scale*50);
		if (GUILayout.Button("New Game", GUI.skin.FindStyle("GlossyButtonBrown"))) {
			// Reloading the current level restarts the game, and Awake clears Scores and the table
			// again.
			int level = Application.loadedLevel;
			Application.LoadLevel(level);
		}
		GUILayout.Space(s_scale*10);
		if (GUILayout.Button("Menu", GUI.skin.FindStyle("GlossyButtonBrown"))) {
			Application.LoadLevel("MainScreen");
		}
		GUILayout.EndVertical();
		// With no rectangle given, the whole window acts as a drag handle.
		GUI.DragWindow();
	}

	/// <summary>
	/// Sets the active flag depth first, so children are switched before their parent, through any
	/// depth of nesting.
	/// </summary>
	void showGroupObj(bool shown, Transform aGroup) {
		foreach (Transform otherChild in aGroup) {
			showGroupObj(shown, otherChild);
			otherChild.gameObject.active = shown;
		}
		aGroup.gameObject.active = shown;
	}

	private bool show_tutorial;

	/// <summary>
	/// Callback for the option window; OnGUI sets Time.timeScale to 0 while it is open, and each
	/// closing button puts it back to 1 before play resumes.
	/// </summary>
	private void doOptionMenu(int windowID) {
		show_tutorial = false;
		mainCamera.transform.position = mainCamera_newLoc;
		GUILayout.BeginVertical();
		GUILayout.Label("OPTIONS", GUI.skin.FindStyle("BrownLabelHeader"));
		GUILayout.Space(10*s_scale);
		GUILayout.BeginHorizontal();
			GUILayout.Space(15*s_scale);
			GUILayout.Label("Music", GUI.skin.FindStyle("BrownLabel"));
			GUILayout.Space(15*s_scale);
			if (manager) {
				if (manager.MusicOn()) { musicTexture = musicOnTexture; } 
				else { musicTexture = musicOffTexture; }
				if (GUILayout.Button(musicTexture, GUI.skin.FindStyle("ToggleButton"), GUILayout.Width(s_scale*70))) {
					// Toggles the setting, then stops and restarts the music, so the new state
					// takes effect at once.
					manager.SetMusic(!manager.MusicOn());
					manager.StopMusic();
					if (manager.MusicOn()) { manager.PlayMusic();}
				}
				GUILayout.Space(20*s_scale);
				GUILayout.Label("Sound FX", GUI.skin.FindStyle("BrownLabel"));
				GUILayout.Space(20*s_scale);
				if (manager.SoundFxOn()) {soundTexture = soundOnTexture;} 
				else { soundTexture = soundOffTexture;}
				if (GUILayout.Button(soundTexture, GUI.skin.FindStyle("ToggleButton"), GUILayout.Width(s_scale*70))) {
					manager.SetSoundFx(!manager.SoundFxOn());
				}
			}
		GUILayout.EndHorizontal();
		GUILayout.Space(s_scale*40);
		if (GUILayout.Button("Instructions", GUI.skin.FindStyle("GlossyButtonBrown"))) {
			showOption = false;
			mainCamera.transform.position = mainCamera_origLoc;
			show_tutorial = true;
			// Update returns early while show_tutorial is true, so showing the tutorial also holds
			// the game's input and ball logic.
			showGroupObj(show_tutorial, bowling_tutorial);
			Time.timeScale = 1.0f;
		}
		GUILayout.Space(s_scale*20);
		if (GUILayout.Button("Back to Game", GUI.skin.FindStyle("GlossyButtonBrown"))) {
			showOption = false;
			mainCamera.transform.position = mainCamera_origLoc;
			show_tutorial = false;
			showGroupObj(show_tutorial, bowling_tutorial);
			Time.timeScale = 1.0f;
		}
		GUILayout.Space(s_scale*20);
		if (GUILayout.Button("Menu", GUI.skin.FindStyle("GlossyButtonBrown"))) {
			Application.LoadLevel("MainScreen");
		}
		GUILayout.EndVertical();
		GUI.DragWindow();
	}

	private bool showOption;

	/// <summary>
	/// Only sets a flag; OnGUI opens the option window on its next pass.
	/// </summary>
	public void SetupOption() {
		showOption = true;
	}

	/// <summary>
	/// Any name other than "spin_slider_left" counts as the right slider. Zeroing the other slider
	/// keeps a single spin direction: the left slider gives torque about Vector3.up in FixedUpdate
	/// and the right about Vector3.down.
	/// </summary>
	public void SetSpinValue(string name, float value) {
		spinValue = value;
		if (name == "spin_slider_left") {
			spinClockWise = true;
			rightSpinSlider.SetSliderValue(0.0f);
		}
		else {
			spinClockWise = false;
			leftSpinSlider.SetSliderValue(0.0f);
		}
	}
	
	/// <summary>
	/// Caches derived values, reads device settings from a "Manager" object if one exists, scales
	/// the menus, and clears both Scores and the score table before the first frame.
	/// </summary>
	private void Awake() {
		Screen.orientation = ScreenOrientation.Portrait;
		lastTime = Time.time;
		// Example: noActionHorizontalAngle 30 gives tan(30 degrees) of about 0.577.
		yxAngleRatio = Mathf.Tan(Mathf.Deg2Rad*noActionHorizontalAngle);
		// Five columns because each table row holds five frames; FillScoreTable places frame i in
		// column i % 5.
		cell_width = table_width/5;
		cell_height = table_height/6;
		margin_x = 5;
		margin_y = 2;
		frameNumber = 0;
		isFirstBall = true;
		isEndGame = false;
		originalZoomCameraPos = 	zoomCamera.transform.position;
		mainCamera_origLoc = 	mainCamera.transform.position;

		// Example: minThrowAngle 83 gives maxThrowAngle 97.
		maxThrowAngle = 180.0f-minThrowAngle;
		
		GameObject m = GameObject.Find("Manager");
		if (m) {
			manager = 	m.GetComponent<Manager>();
			if (manager) {
				isHighGraphic 			= manager.IsHighGraphic();
				isHighResolution 		= manager.IsHighResolution();
				if (isHighGraphic) {
					back_light.gameObject.active = true;
				}
			}
		}	

		// If there is no Manager, isHighResolution stays false, so the small scale and textures
		// are used.
		if (isHighResolution){
			s_scale				= 1.0f;
			sliderThumbTexture = sliderThumbTexture_big; 
		}
		else{
			s_scale				= 0.5f;
			sliderThumbTexture = sliderThumbTexture_small; 
		}
		// Example at scale 0.5: the default 400x500 rect at (100,100) becomes 200x250 at (50,50).
		endGameMenuRect.width = endGameMenuRect.width * s_scale;
		endGameMenuRect.height =endGameMenuRect.height*s_scale;
		endGameMenuRect.x =endGameMenuRect.x*s_scale;
		endGameMenuRect.y = endGameMenuRect.y*s_scale;
		

		optionMenuRect.width = optionMenuRect.width * s_scale;
		optionMenuRect.height =optionMenuRect.height*s_scale;
		// Centres the option window horizontally, using the already scaled width.
		optionMenuRect.x = (Screen.width - optionMenuRect.width)/2;
		optionMenuRect.y = optionMenuRect.y*s_scale;

		// iPad 3
		if (manager && manager.IsIpad()) {
			endGameMenuRect.x = (Screen.width - endGameMenuRect.width)/2;
		}		

		// -1 marks every total as not yet known, which both fill methods check before showing or
		// summing a total.
		for (int i=0; i<12; i++) {
			Scores[i].scores 		= -1;
			Scores[i].isStrike 		= false;
			Scores[i].isSpare 		= false;
			Scores[i].firstBall 	= 0;
			Scores[i].secondBall 	= 0;
		}
		// Cell keys follow "cell_<frame>_<ball>" and "total_<frame>" for frames 1 to 10; the tenth
		// frame's third cell and the grand total are cleared after the loop.
		for (int i=1; i <= 10; i++) {
			string key 		= "cell_" + i + "_1";
			string value 	= " ";
			scoreTable.SetCellValue(key, value);
			key 			= "cell_" + i + "_2";
			value 			= " ";
			scoreTable.SetCellValue(key, value);

			key 			= "total_" + i;
			value 			= " ";
			scoreTable.SetCellValue(key, value);
		}
		scoreTable.SetCellValue("cell_10_3", " ");
		scoreTable.SetCellValue("total_all", " ");

		// sounds
		if (manager && manager.MusicOn()) {
			manager.PlayMusic();
		}
	}
	
	/// <summary>
	/// Zeroes timeForFirework first so only a strike or spare on this throw extends the pin-camera
	/// time. CalResult must run before the pin step, since it decides needNewFrame; pins are
	/// stabilised only when the frame continues to a second ball, then the table is rewritten.
	/// </summary>
	public void RefreshResult() {
		timeForFirework = 0;
		CalResult();
		bowlingSet.isStartCountingTime = false;
		if (!needNewFrame)
			bowlingSet.StablisePins();
		FillScore();
	}
	
	/// <summary>
	/// bowlingSet.Count is taken as the pins still standing. Earlier frames get their totals once
	/// enough later balls are known. Example: a strike in frame 3, then 7 and 2 in frame 4, gives
	/// frame 4 a total of 9 and frame 3 a total of 10 + 9 = 19 in the second-ball branch.
	/// </summary>
	void CalResult() {
		if (isFirstBall && bowlingSet.Count == 0) {
			Scores[frameNumber].isStrike = true;
			// Stays true because the next ball opens a new frame.
			isFirstBall = true;
			
			// A spare followed by a strike scores 10 + 10 = 20. At index 10 this strike is the
			// single bonus ball after a tenth-frame spare, so the game ends.
			if (frameNumber-1 >=0 && Scores[frameNumber-1].isSpare) {
				Scores[frameNumber-1].scores = 20;
				if (frameNumber == 10) {
					isEndGame = true;
				}
			}

			// Three strikes in a row score 30 for the first. At index 11 this is the last bonus
			// ball after a tenth-frame strike, so the game ends.
			if (frameNumber-2 >=0 && Scores[frameNumber-2].isStrike && Scores[frameNumber-1].isStrike) {
				Scores[frameNumber-2].scores = 30;
				if (frameNumber == 11) {
					isEndGame = true;
				}
			}
			if (!isEndGame) {
				frameNumber ++;
			}
			if (!isEndGame) {
				needNewFrame = true;
			}
			// This time is added to the pin-camera wait in Update so the firework can play.
			timeForFirework = fireworkDisplayTime;
			firework_fired = false;
			isSpare = false;
		}
		else if (isFirstBall) {	// first ball of total 10 pins
			// Pins knocked down: with 3 left standing, firstBall is 7.
			Scores[frameNumber].firstBall = 10 - bowlingSet.Count;
			isFirstBall = false;
			if (frameNumber-1 >=0 && Scores[frameNumber-1].isSpare) {
				Scores[frameNumber-1].scores = 10 + Scores[frameNumber].firstBall;
				if (frameNumber == 10) {
					isEndGame = true;
				}
			}
			if (frameNumber-2 >=0 && Scores[frameNumber-2].isStrike && Scores[frameNumber-1].isStrike) {
				// Two strikes followed by this ball: a first ball of 7 gives the older strike 20 +
				// 7 = 27.
				Scores[frameNumber-2].scores = 20 + Scores[frameNumber].firstBall;
				if (frameNumber == 11) {
					isEndGame = true;
				}
			}
		}
		else { // second ball 
			isFirstBall = true;
			if (bowlingSet.Count == 0) { // spare
				Scores[frameNumber].isSpare = true;
				// The spare takes whatever the first ball left: a first ball of 6 gives a second
				// ball of 4.
				Scores[frameNumber].secondBall = 10-Scores[frameNumber].firstBall;
				if (frameNumber-1 >=0 && Scores[frameNumber-1].isStrike) {
					// A strike followed by a spare always scores 20.
					Scores[frameNumber-1].scores = 20;
				}
				timeForFirework = fireworkDisplayTime;
				firework_fired = false;
				isSpare = true;

				if (frameNumber == 10) {
					isEndGame = true;
				}
				else {
					frameNumber ++;
				}
			}
			else { // not spare 
				// Example: firstBall 6 and 1 pin left gives secondBall 3 and a frame total of 9.
				Scores[frameNumber].secondBall = 10 - bowlingSet.Count - Scores[frameNumber].firstBall;
				Scores[frameNumber].scores = Scores[frameNumber].firstBall + Scores[frameNumber].secondBall;
				if (frameNumber-1 >=0 && Scores[frameNumber-1].isStrike) {
					Scores[frameNumber-1].scores = 10 + Scores[frameNumber].scores;
				}
				// A non-spare second ball with frameNumber 10 is the second bonus ball after a
				// tenth-frame strike. A miss in frame index 9 ends the game with no bonus.
				if (frameNumber == 10 && Scores[frameNumber-1].isStrike) {
					isEndGame = true;
				}
				else if (frameNumber == 9) {
					isEndGame = true;
				}
				else {
					frameNumber++;
				}
			}
			// OnGUI reads needNewFrame on its next pass and resets the pins through
			// CreateNewFrame.
			if (!isEndGame) {
				needNewFrame = true;
			}
			else {
				needNewFrame = false;
			}
		}
		// The game's last ball waits for no other, so isFirstBall is set to false and the table
		// still shows it.
		if (isEndGame) {
			isFirstBall = false;
		}
	}
	
	/// <summary>
	/// Lets other scripts rearm ball creation; createBall still waits for no live ball and no ended
	/// game.
	/// </summary>
	public void CanCreateNewBall() {
		needCreateBall = true;
	}
	
	/// <summary>
	/// Returns early while the zoom camera is off, which is the whole time Update shows the pin
	/// camera, so frame resets and menus wait until play returns to the main view.
	/// </summary>
	void OnGUI () {
		if (!zoomCamera.gameObject.active)
			return;
		
		// The pin reset happens here, not in CalResult, so it only takes place once the main view
		// is back.
		if (needNewFrame) {
			bowlingSet.CreateNewFrame();
			needNewFrame = false;
		}
		string showText = "" + bowlingSet.Count;
		if (isEndGame) {
			if (s_scale == 1.0f) {
				GUI.skin = guiSkin_big;
			}
			else {
				GUI.skin = guiSkin_small;
			}
			
			endGameMenuRect = GUI.Window(2, endGameMenuRect, doEndGameMenu, "", GUI.skin.GetStyle("BrownWindow"));
		}

		if (showOption) {
			Debug.Log("s_scale: "+s_scale);
			if (s_scale == 1.0f) {
				GUI.skin = guiSkin_big;
			}
			else {
				GUI.skin = guiSkin_small;
			}
			
			// Freezes time-based play while the options are open.
			Time.timeScale = 0.0f;
			optionMenuRect = GUI.Window(4, optionMenuRect, doOptionMenu, "", GUI.skin.GetStyle("BrownWindow"));
		}
		
		// Rearms ball creation once the ball is gone, the main camera is back and bowlingSet is
		// not counting time for the pins.
		if (!isBallExist 
		    && !needCreateBall 
		    && mainCamera.gameObject.active 
		    && !bowlingSet.isStartCountingTime) {
			
   			needCreateBall = true;
		}
	}

	/// <summary>
	/// Draws the same marks as FillScore straight onto the screen with GUI.Label. Frames 5 to 9 sit
	/// on a second row 3 cell heights lower. Example: i = 7 is column 2, at x = start_table_x +
	/// margin_x + 2 * cell_width.
	/// </summary>
	void FillScoreTable() {
		col_x = start_table_x;
		col_y = start_table_y;

		totalScore 			= 0;
		totalStrike 		= 0;

		for (int i = 0; i <= frameNumber; i++) {
			// The current frame is skipped while its first ball has not been rolled.
			if (i == frameNumber && isFirstBall) {
				continue;
			}

			if (Scores[i].isStrike ) {
				totalStrike++;
			}
			if (i==5 ) {
				col_y += 3 * cell_height;
			}
			
			if (i==9) {
				// frame 10
				if (Scores[i].isStrike) {
					GUI.Label(new Rect(col_x + margin_x/3 + (i%5)*cell_width, col_y + margin_y, 28, 28), "X", 
					          GUI.skin.FindStyle("BowlingTableText"));
				} else {
					GUI.Label(new Rect(col_x + margin_x/3 + (i%5)*cell_width, col_y + margin_y, 28, 28), "" + Scores[i].firstBall, 
					          GUI.skin.FindStyle("BowlingTableText"));
					// The second mark shows only once the frame is finished, either by moving to
					// the next frame or by having a total.
					if ((isFirstBall || Scores[i].scores != -1) ) { 
						if (Scores[i].isSpare) {
							GUI.Label(new Rect(col_x + margin_x/3 + cell_width/3 + (i%5)*cell_width, col_y + margin_y, 28, 28), "/",  
							          GUI.skin.FindStyle("BowlingTableText"));
						} else { 
							GUI.Label(new Rect(col_x + margin_x/3 + cell_width/3 + (i%5)*cell_width, col_y + margin_y, 28, 28), "" + Scores[i].secondBall,  
							          GUI.skin.FindStyle("BowlingTableText"));
						}
					}
				}	 
				if (Scores[i].scores != -1) {
					GUI.Label(new Rect(col_x + margin_x + cell_width/4 + (i%5)*cell_width, col_y + margin_y + cell_height, 28, 28), "" + Scores[i].scores, 
					          GUI.skin.FindStyle("BowlingTableScore"));
				}
			}
			else if (i==10) {
				// frame 11
				if (Scores[i].isStrike) {
					GUI.Label(new Rect(col_x + margin_x/3 + cell_width/3 + 4*cell_width, col_y + margin_y, 28, 28), "X", 
					          GUI.skin.FindStyle("BowlingTableText"));
				} else if (Scores[i].isSpare) {
					GUI.Label(new Rect(col_x + margin_x/3 + cell_width/3 + 4*cell_width, col_y + margin_y, 28, 28), "/", 
					          GUI.skin.FindStyle("BowlingTableText"));
				} else {
					GUI.Label(new Rect(col_x + margin_x/3 + cell_width/3 + 4*cell_width, col_y + margin_y, 28, 28), "" + Scores[i].firstBall, 
					          GUI.skin.FindStyle("BowlingTableText"));
				}
			}
			else if (i==11) {
				if (Scores[i].isStrike) {
					GUI.Label(new Rect(col_x + margin_x/3 + 2*cell_width/3 + 4*cell_width, col_y + margin_y, 28, 28), "X", 
					          GUI.skin.FindStyle("BowlingTableText"));
				} else {
					GUI.Label(new Rect(col_x + margin_x/3 + 2*cell_width/3 + 4*cell_width, col_y + margin_y, 28, 28), "" + Scores[i].firstBall, 
					          GUI.skin.FindStyle("BowlingTableText"));				
				}
			}
			else {
				if (Scores[i].isStrike) {
					GUI.Label(new Rect(col_x + margin_x + (i%5)*cell_width, col_y + margin_y, 28, 28), "X", 
					          GUI.skin.FindStyle("BowlingTableText"));
				} else {
					GUI.Label(new Rect(col_x + margin_x + (i%5)*cell_width, col_y + margin_y, 28, 28), "" + Scores[i].firstBall, 
					          GUI.skin.FindStyle("BowlingTableText"));
					if ((isFirstBall || Scores[i].scores != -1) ) { 
						if (Scores[i].isSpare) {
							GUI.Label(new Rect( col_x + margin_x + cell_width/2 + (i%5)*cell_width, col_y + margin_y, 28, 28), "/",  
							          GUI.skin.FindStyle("BowlingTableText"));
						} else { 
							GUI.Label(new Rect(col_x + margin_x + cell_width/2 + (i%5)*cell_width, col_y + margin_y, 28, 28), "" + Scores[i].secondBall,  
							          GUI.skin.FindStyle("BowlingTableText"));
						}
					}
				}	 
				if (Scores[i].scores != -1) {
					GUI.Label(new Rect(col_x + margin_x + cell_width/4 + (i%5)*cell_width, col_y + margin_y + cell_height, 28, 28), "" + Scores[i].scores, 
					          GUI.skin.FindStyle("BowlingTableScore"));
				}
			}

			totalScore = totalScore + Scores[i].scores;
		}
		if (totalScore > 0) {
			GUI.Label (new Rect(col_x + margin_x + 5*cell_width, start_table_y+cell_height*2, 60, 28), "" + totalScore, GUI.skin.FindStyle("BowlingTotal"));
		}
	}
	/// <summary>
	/// Rewrites the score table's cells by key from Scores and recounts totalStrike and the running
	/// totalScore that the end-game window shows. Example: finished frames of 9 and 19 give
	/// total_all 28.
	/// </summary>
	void FillScore() {
		col_x = start_table_x;
		col_y = start_table_y;
		totalScore 			= 0;
		totalStrike			= 0;
		string key;

		for (int i = 0; i <= frameNumber; i++) {
			// Skips the frame still waiting for its first ball, so it keeps the " " written in
			// Awake.
			if (i == frameNumber && isFirstBall) {
				continue;
			}
			
			if (Scores[i].isStrike ) {
				totalStrike++;
			}
			if (i==5 ) {
				col_y += 3 * cell_height;
			}
			
			if (i==9) {
				// frame 10
				if (Scores[i].isStrike) {
					key = "cell_" + (i+1) + "_1";
					scoreTable.SetCellValue(key, "X");
				} else {
					key = "cell_" + (i+1) + "_1";
					scoreTable.SetCellValue(key, "" + Scores[i].firstBall);
					if ((isFirstBall || Scores[i].scores != -1) ) { 
						if (Scores[i].isSpare) {
							key = "cell_" + (i+1) + "_2";
							scoreTable.SetCellValue(key, "/");
						} else { 
							key = "cell_" + (i+1) + "_2";
							scoreTable.SetCellValue(key, "" + Scores[i].secondBall);
						}
					}
				}	 
				if (Scores[i].scores != -1) {
					key = "total_" + (i+1);
					scoreTable.SetCellValue(key, "" + Scores[i].scores);
				}
			}
			else if (i==10) {
				// frame 11
				if (Scores[i].isStrike) {
					// Bonus balls are written into extra cells of the tenth frame: after a strike,
					// index 10's two balls go into the second and third cells and index 11 into
					// the third; after a spare, the one bonus ball goes into the third.
					key = "cell_" + 10 + (Scores[9].isSpare ? "_3" : "_2");
					scoreTable.SetCellValue(key, "X");
				} else if (Scores[i].isSpare) {
					key = "cell_" + 10 + "_3";
					scoreTable.SetCellValue(key, "/");
				} else {
					key = "cell_" + 10 + (Scores[9].isSpare ? "_3" : "_2");
					scoreTable.SetCellValue(key, "" + Scores[i].firstBall);
					if (Scores[i].scores != -1) {
						key = "cell_" + 10 + "_3";
						scoreTable.SetCellValue(key, "" + Scores[i].secondBall);
					}
				}
			}
			else if (i==11) {
				// frame 12
				if (Scores[i].isStrike) {
					key = "cell_" + 10 + "_3";
					scoreTable.SetCellValue(key, "X");
				} else {
					key = "cell_" + 10 + "_3";
					scoreTable.SetCellValue(key, "" + Scores[i].firstBall);
				}
			}
			else {
				if (Scores[i].isStrike) {
					key = "cell_" + (i+1) + "_1";
					scoreTable.SetCellValue(key, "X");
				} else {
					key = "cell_" + (i+1) + "_1";
					scoreTable.SetCellValue(key, "" + Scores[i].firstBall);
					if ((isFirstBall || Scores[i].scores != -1) ) { 
						if (Scores[i].isSpare) {
							key = "cell_" + (i+1) + "_2";
							scoreTable.SetCellValue(key, "/");
						} else { 
							key = "cell_" + (i+1) + "_2";
							scoreTable.SetCellValue(key, "" + Scores[i].secondBall);
						}
					}
				}	 
				if (Scores[i].scores != -1) {
					key = "total_" + (i+1);
					scoreTable.SetCellValue(key, "" + Scores[i].scores);
				}
			}
			
			// Frames still at -1 are left out of the total. FillScoreTable adds them without this
			// check. Indexes 10 and 11 hold bonus balls that the tenth frame already counts.
			if (Scores[i].scores != -1 && i < 10) {
				totalScore = totalScore + Scores[i].scores;
			}
		}
		if (totalScore > 0) {
			key = "total_all";
			scoreTable.SetCellValue(key, "" + totalScore);
		}
	}
	/// <summary>
	/// Runs after Awake, so isHighGraphic is already read from the Manager. The start marker is
	/// hidden but its position stays the spawn point. Only the first pin set is made here; later
	/// ones come through needNewFrame in OnGUI.
	/// </summary>
	void Start() {
		if (start_kinematic)
			activeObject.rigidbody.isKinematic = true;
		if (startObject) {
			origLocation = startObject.transform.position;
			startObject.gameObject.active = false;
		}

		bowlingSet.SetHighGraphic(isHighGraphic);
		bowlingSet.CreateNewFrame();
	}

	/// <summary>
	/// Clears the live-ball flag so OnGUI can set needCreateBall for the next throw.
	/// </summary>
	public void BallDestroyed() {
		isBallExist = false;
	}
	int materialIdx = 0;
	/// <summary>
	/// Called on every Update but acts only when a ball is wanted, the game is not over and no ball
	/// is live.
	/// </summary>
	void createBall() {
		if (needCreateBall && !isEndGame && !isBallExist) {
			gobj 			= Instantiate(activeObject, startObject.transform.position, startObject.rotation) as Transform;
			gobj.GetComponent<BallScript>().bowlingScript = gameObject.GetComponent<BowlingScript>();
			gobj.GetComponent<BallScript>().lifeTime = ballLifeTime;
			// materials must hold at least one entry, since it is indexed here and used as the
			// divisor below.
			gobj.renderer.sharedMaterial = materials[materialIdx];
			isBallExist 	= true;
			needCreateBall 	= false;
			// Hit recognises the spawned clone by this name when a touch starts.
			thowObjName		= gobj.name;
			
			// The ball's timer is held until thowBall starts it.
			gobj.GetComponent<BallScript>().StopTimer();
			hasThrow 		= false;
			// Cycles through the materials: with 3 entries the index goes 0, 1, 2, 0.
			materialIdx		= (materialIdx+=1)%materials.Length;
		}
	}
	
	Vector3 originalZoomCameraPos;
	
	bool isEndGame;
	
	float timeForFirework;
	bool isSpare;
	
	bool needNewFrame = false;
	
	bool isPause = false;

	/// <summary>
	/// Order per frame: spawn a ball if one is due, move between cameras, fire the firework, then
	/// handle a touch begin, drag or release.
	/// </summary>
	void Update () {
		if (isPause) return;
		if (show_tutorial) return;

		createBall();

		if (hasThrow && mainCamera.gameObject.active) {
			if (isBallExist) {
				// Switches to the pin camera once the ball passes startDestCameraAtZ (-7) while
				// still before endOfBaseZ (-25); the destCamera check makes this happen once per
				// throw.
				if (gobj.transform.position.z < startDestCameraAtZ) {
					if (gobj.transform.position.z > endOfBaseZ && !destCamera.gameObject.active) {
						destCamera.gameObject.active 		= true;
						mainCamera.gameObject.active 		= false;
						zoomCamera.gameObject.active 		= false;
						startShowDestCamTime 				= Time.time;
						bowlingSet.isStartCountingTime 		= true;
					}
				}
			}
		}
		else {
			// After the switch the main camera is off, so this branch runs and returns to the main
			// view once timeAtDestCamera + timeForFirework has passed, e.g. 2 + 3 = 5 seconds
			// after a strike.
			if (destCamera && destCamera.gameObject.active && 
			    Time.time > (startShowDestCamTime+timeAtDestCamera+timeForFirework) ) {
				mainCamera.gameObject.active 		= true;
				zoomCamera.gameObject.active 		= true;
				zoomCamera.transform.position		= originalZoomCameraPos;
				destCamera.gameObject.active 		= false;

				firework_fired 						= true;
				timeForFirework 					= 0;
			}
		}
		// Starts the firework only while the pin camera shows, and firework_fired keeps it to once
		// per strike or spare.
		if (destCamera.gameObject.active && timeForFirework > 0 && 
		    !fireWork_left.gameObject.active && !firework_fired) {
			fireWork_left.GetComponent<fireworkScript>().SetSpare(isSpare);
			fireWork_left.gameObject.active = true;
			firework_fired 		= true;
		}
		
		// A press only starts a gesture if it lands on the ball or the launch base.
		if (!isBegan && ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButtonDown(0))) {
			if (!Hit(Input.mousePosition))
				return;
			firstPoint 			= Input.mousePosition;
			
			startTime 			= Time.time;
			isBegan 			= true;
			prevPoint			= firstPoint;
		}
		else if (isBegan && ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved) || Input.GetMouseButton(0))) {
			Vector2 p 			= Input.mousePosition;
			// A drag counts as near horizontal when |dy| < noActionDistance and |dx| > |dy| /
			// yxAngleRatio. Example: dy 20, dx 40 gives 20 / 0.577 = 34.6, below 40, so it is a
			// sideways slide.
			if (	Mathf.Abs(p.y - firstPoint.y) < noActionDistance && 
			    	1.0f/yxAngleRatio*Mathf.Abs(p.y - firstPoint.y) < Mathf.Abs(p.x - firstPoint.x)) {

				if (allowMoveHorizontal && isBallExist && Mathf.Abs(p.x-prevPoint.x) > 5.0f) {
					gobj.rigidbody.isKinematic = true;

					// Moves the ball against the screen delta, one unit per 30 pixels at the
					// default scale, then clamps x to the lane limits.
					gobj.transform.Translate(-(p.x-prevPoint.x)/horizontalMoveScale, 0, 0);
					// limit x
					Vector3 ppp 	= gobj.transform.position;
					if (ppp.x > ballLimitXMoveLeft) {
						ppp.x = ballLimitXMoveLeft;
						gobj.transform.position = ppp;
					}
					else if (ppp.x < ballLimitXMoveRight) {
						ppp.x = ballLimitXMoveRight;
						gobj.transform.position = ppp;
					}
				}
				else {
					// Returning skips the prevPoint update, so small moves add up until they pass
					// 5 pixels.
					return;
				}

			}
			prevPoint			= p;
		}
		else if (isBegan && ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended) || Input.GetMouseButtonUp(0))) {
			lastPoint 	= Input.mousePosition;
			// A release that moved less than noActionDistance vertically cancels the gesture
			// without a throw.
			if (Mathf.Abs(lastPoint.y - firstPoint.y) < noActionDistance) {
				isBegan = false;
				return;
			}				
			prevPoint			= lastPoint;
			isBegan 			= false;
			if (firstPoint == lastPoint) {
				return;
			}
			
			if (lastPoint.x == firstPoint.x) {
				angle 			= 90;
			}
			int isPulledValue 	= 1;
			if (isPulled)
				isPulledValue 	= -1;
			// Only |dx| is used, so the tangent gives 0 to 90 degrees for an upward swipe. When dx
			// is zero the float division gives infinity and Atan returns 90 degrees.
			tan 				= isPulledValue*(lastPoint.y - firstPoint.y) / Mathf.Abs(lastPoint.x - firstPoint.x);
			angle 				= Mathf.Atan(tan) * (180/Mathf.PI);
			
			// A leftward swipe is mirrored: 80 degrees becomes 100.
			if(lastPoint.x < firstPoint.x) {
				angle 			= 90 + (90-angle);
			}
			
			
			distance 			= Vector2.Distance(firstPoint, lastPoint);
			endTime				= Time.time;
			totalTime			= endTime - startTime;
			// Swipe speed in pixels per second; below noActionVelocity no throw is made.
			velocity 			= distance / totalTime;
			touchVelocity 		= velocity;
			if (velocity < noActionVelocity) {
				return;
			}
			
			if (velocity < minVelocity) {
				velocity = minVelocity;			
			}
			if (velocity > maxVelocity) {
				velocity = maxVelocity;
			}
			
			// Example: a straight upward swipe gives 90, so the x part is 0; a rightward 80
			// degrees gives 100, clamped to 97, so cos gives about -0.12 and the ball heads toward
			// -x.
			float newAngle = 180-angle;
			if (newAngle < minThrowAngle) {
				newAngle = minThrowAngle;
			}
			if (newAngle > maxThrowAngle) {
				newAngle = maxThrowAngle;
			}
			// The angles are in degrees, so Deg2Rad converts them to radians. The x part comes
			// from the clamped swipe angle and steers left or right. The y and z parts come only
			// from vertAngle, so with vertAngle 10 the ball goes down the lane along -z with a
			// small lift set by ySign.
			vectorForce 		= new Vector3(Mathf.Cos(Mathf.Deg2Rad*newAngle), ySign*Mathf.Sin(Mathf.Deg2Rad*vertAngle), -Mathf.Cos(Mathf.Deg2Rad*vertAngle));
			thowBall();
		}
	}
	
	public BowlingScript() {
	}
	
	/// <summary>
	/// Applies the slider spin as torque on every physics step after the throw, for as long as the
	/// ball exists.
	/// </summary>
	void FixedUpdate() {
		if (isBallExist) {
			if (hasThrow) {
				if (spinClockWise) {
					gobj.rigidbody.AddTorque(Vector3.up * spinValue * spinTorque);
				}
				else {
					gobj.rigidbody.AddTorque(Vector3.down * spinValue * spinTorque);
				}					
			}
		}
	}
	
	/// <summary>
	/// Example: force 20 and velocity 200 with velocityConst 1 give a force of 220 along
	/// vectorForce.
	/// </summary>
	void thowBall() {
		if (isBallExist) {
			float acc 	= force + velocity/velocityConst;
			totalForce 	= acc;

			bowlingSet.stopStartPhysics(false);
			// The body is made non-kinematic before AddForce, since force has no effect on a
			// kinematic rigidbody.
			gobj.rigidbody.isKinematic	= false;
			gobj.GetComponent<BallScript>().StartTimer();
			gobj.rigidbody.AddForce(vectorForce*acc);

			hasThrow 					= true;
			
			bowlingSet.StartCountingTime();
		}
	}
	
	// Determine if something has been selected
	private bool Hit(Vector2 pos) {
		// Casts a ray up to 100 units from Camera.main through the touch point; it hits only while
		// the main camera is active.
		if (Camera.main == null)
			return false;
	 
	 	if (mainCamera && mainCamera.gameObject.active) {
			Ray ray = Camera.main.ScreenPointToRay(pos);
			RaycastHit hit;
			// The launch base counts only while a ball is live; the ball itself is matched by its
			// spawned name.
			if (Physics.Raycast(ray, out hit, 100)) {
				if ((isBallExist && hit.transform.name == lauchBase.transform.name ) 
					|| hit.transform.name == thowObjName) {
					return true;
				}
			}
		}
		return false;
	}
}
