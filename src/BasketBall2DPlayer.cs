/*
 * Runs one level of a 2D bouncing-ball basketball game, from setup to the end-of-level hand-off.
 * Awake reads settings and the selected level from the scene's "Manager" object, places
 * device-specific objects and calls SetupLevel to activate that level's base. Each frame, Update
 * releases balls and hides the bonus label, and it calls produceBall whenever needResetBall finds
 * the balls below resetY. produceBall counts down ballLeft, adds the finished segment to timeSoFar
 * and asks ballCreator to place new balls, and BallAtStartPos later re-arms the tap-to-start
 * prompt. Outside callers report scores through IncreaseScoreLeft and IncreaseScoreRight, OnGUI
 * mirrors time, bounciness, score and balls into displayScript, and the showOption and
 * show_bounciness_tutorial flags suspend Update while menus or instructions are open.
 */
using System;
using UnityEngine;

public class BasketBall2DPlayer : MonoBehaviour {
	public float timeScale = 1.0f;
	/// <summary>
	/// Width in pixels of the strip along the left and right screen edges where a tap does not drop
	/// the ball (see Update).
	/// </summary>
	public int touchMarginX =80;
	/// <summary>
	/// Smallest x gap allowed between the two start positions in two-ball mode; produceBall pushes
	/// the second ball away when they land closer.
	/// </summary>
	public int minBallsDistance = 3;
	/// <summary>
	/// Levels 1–4 and 9 give the first ball extra_force - 1, so 2 with the default of 3; levels 5–8
	/// give it the full value.
	/// </summary>
	public float extra_force = 3.0f;

	public GUISkin guiSkin_big;
	public GUISkin guiSkin_small;
	
	public Transform firework_left;
	public Transform firework_right;
	public Transform firework_bonus;
	
	public Transform tapToStartText;
	
	public Transform gameLevelLabel;
	
	public Transform bounciness_tutorial;
	
	public Acceleration2DScript baseControl;
	public TouchPadScript touchBaseScript;
	
	public BallCreatorScript ballCreator;
	
	public Transform bouncingBall;
	public Transform bouncingBall_2;
	private Basket2DBallScript ballScript;
	private Basket2DBallScript ballScript_2;
	
	public Transform gameCenterGroup;
	
	public Vector3 iPadCameraLoc;
	public Vector3 iPadUpDownLoc;
	public Vector3 iPadBaseLoc;
	
	public Vector3 NetSetLocLeft_320x480;
	public Vector3 NetSetLocRight_320x480;
	public Transform NetSetLeft;
	public Transform NetSetRight;
	
	public Vector3 gameLevel_iphone4;
	public Vector3 gameLevel_ipad;

	public ScoreTableScript displayScript;
	public float scaleBonusLabel = 1.5f;
	public Camera mainCamera;
	public Camera optionCamera;
	
	public Transform base_L1;
	public Transform base_L2;
	public Transform base_L3;
	public Transform base_L4;
	public Transform base_L5;
	public Transform base_L6;
	public Transform base_L7;
	public Transform base_L8;
	public Transform base_L9;
	
	public Transform obstacle_1;
	public Transform obstacle_2;
	
	public Text3DColor scoreLeftText;
	public Text3DColor scoreRightText;
	
	/// <summary>
	/// Bounds passed to UnityEngine.Random.Range in produceBall for a new ball's x and y; inspector
	/// values replace these initializers.
	/// </summary>
	public float minX = 100;
	public float maxX = Screen.height -100;
	public float minY = Screen.width/2;
	public float maxY = Screen.width - 100;
	
	public int maxBalls = 10;
	public GUITexture startButton;
	
	public Transform bonusPlane;
	/// <summary>
	/// A ball whose y drops below this is treated as finished; Start places both balls 2 units
	/// under it so the first Update spawns a ball.
	/// </summary>
	public float resetY ;
	public Transform movingBase;
	public Transform updownControl;
	
	public AudioClip winSound;
	public AudioClip buttonPressed;
	
	/// <summary>
	/// Countdown that sets updateTime when it reaches zero; OnGUI then resets it to 0.1, which
	/// throttles the time label to roughly ten refreshes a second.
	/// </summary>
	private float timeLeftToUpdate = 1f;
	private Transform gobj;
	private float startNewBallTime;
	private bool isPause = true;
	public int ballLeft;
	private int scoreLeft, scoreRight;
	
	/// <summary>
	/// Split point for the bonus: a left score doubles when the ball's last x is below minBonusX -
	/// 1, and a right score when it is above minBonusX + 1, leaving a 2-unit band with no bonus.
	/// </summary>
	public float minBonusX;
	private float startTime;
	private float pauseTimeStart, pauseTimeEnd;
	/// <summary>
	/// Play time accumulated from finished segments; the running segment is measured from startTime
	/// and added by produceBall.
	/// </summary>
	private float timeSoFar;
	private bool updateTime = false;
	
	/// <summary>
	/// Last x reported by SetBallPos for each ball, read when a score decides on the bonus.
	/// </summary>
	private float lastBallPos_x_1, lastBallPos_x_2;
	/// <summary>
	/// Bounciness step chosen by the up/down controls, kept within -9..9 and copied to both ball
	/// scripts.
	/// </summary>
	private int bounce_value = 0;
	private Vector3 bonusPlanOriginalScale;
	private float startDropBall_1;
	/// <summary>
	/// Delay in seconds between releasing the first ball and the second one in two-ball mode.
	/// </summary>
	public float timeWaitToDropBall_2 = 1;
	
	private bool isBonusShown = false;
	private float startShowBonusTime = 0;
	/// <summary>
	/// Seconds the bonus label stays visible before Update hides it and restores its scale.
	/// </summary>
	public float showBonusDuration = 1;
	
	public Rect endGameMenuRect = new Rect(100, 100, 400, 500);	
	public Rect optionMenuRect = new Rect(100, 100, 400, 500);
	
	private Manager manager;
	private float volumeLevel = 1;
	private bool isHighGraphic;
	private bool isHighResolution;
	private bool isEndGame = false;
	public Transform dimmer;
	
	private int totalScore = 0;
	private int totalBonus = 0;
	private bool summitScore;
	
	private Vector3 mainCamera_orig_loc;
	public Vector3 mainCamera_new_loc;
	private bool showOption;
	
	private bool isTwoBall;
	private bool isBall_1_dropped;
	
	private bool show_bounciness_tutorial; 
	private bool optionMenuPressed;
	
	private Vector3 ballStartLoc;
	/// <summary>
	/// While set, needResetBall reports false, so no new ball is requested while one is being
	/// placed; BallAtStartPos clears it.
	/// </summary>
	private bool isCreatingBall;
	/// <summary>
	/// UI scale factor for the menu rects and GUILayout spacing: 1 at high resolution, otherwise
	/// 0.5.
	/// </summary>
	private float s_scale = 1f;
	
	private GUILayer guiLayer;
	
    public void Awake()
    {
		// Applies the inspector time scale to the whole game.
		Time.timeScale = timeScale;
		// One more than maxBalls because the first spawn also decrements: with maxBalls 10, the
		// first produceBall leaves 10, and the game ends when the tenth ball falls and the count
		// reaches 0.
		ballLeft = maxBalls+1;
		guiLayer=(GUILayer)Camera.main.GetComponent(typeof(GUILayer));
		startTime = Time.time;
		timeLeftToUpdate = 5f;
        timeSoFar = 0f;
		// Stored so the menus can return the camera here; it is stored again below after the iPad
		// move.
		mainCamera_orig_loc = mainCamera.transform.position;
		
		iPhoneSettings.screenCanDarken = false;
		
		GameObject managerObj = GameObject.Find("Manager");
		if(managerObj){
			manager = managerObj.GetComponent<Manager>();
			if(manager){
				isHighGraphic = manager.IsHighGraphic();
				isHighResolution = manager.IsHighResolution();
				if(manager.IsIpad()){
					gameLevelLabel.position = gameLevel_ipad;
				}else{
					gameLevelLabel.position = gameLevel_iphone4;
				}
				
				// The touch pad is enabled only when a Manager component was found.
				touchBaseScript.gameObject.active = true;
			}
		}
		
		// isHighResolution stays false without a Manager, so that case also uses the 0.5 scale.
		if(isHighResolution){
			s_scale = 1f;
		}else{
			s_scale = 0.5f;
		}
		ballScript = bouncingBall.GetComponent<Basket2DBallScript>();
		ballScript_2 = bouncingBall_2.GetComponent<Basket2DBallScript>();
		// The second ball stays disabled unless SetupLevel turns on two-ball mode for level 9.
		bouncingBall_2.gameObject.active=false;
		
		ballScript.ChangeSkin();

		// Example at s_scale 0.5: a 400x500 rect at y 100 becomes 200x250 at y 50, with x chosen
		// to centre it horizontally as (Screen.width - 200) / 2.
		endGameMenuRect.width = endGameMenuRect.width*s_scale;
		endGameMenuRect.height = endGameMenuRect.height*s_scale;
		endGameMenuRect.x = (Screen.width-endGameMenuRect.width)/2;		
		endGameMenuRect.y = endGameMenuRect.y*s_scale;
		
		optionMenuRect.width = optionMenuRect.width*s_scale;
		optionMenuRect.height = optionMenuRect.height*s_scale;
		optionMenuRect.x = (Screen.width-optionMenuRect.width)/2;		
		optionMenuRect.y = optionMenuRect.y*s_scale;
			
		if(firework_left && firework_right && firework_bonus){
			firework_left.gameObject.active = false;
			firework_right.gameObject.active = false;
			firework_bonus.gameObject.active = false;
		}
		
		bonusPlanOriginalScale = bonusPlane.localScale;
		
		if(displayScript){
			displayScript.SetCellValue("TimeText", "0");
			displayScript.SetCellValue("BallText","10");
			displayScript.SetCellValue("ScoreText","0");
			displayScript.SetCellValue("BouncinessText", "+0");
		}
		
		if(manager && manager.IsIpad()){ // ipad
			mainCamera.transform.position = iPadCameraLoc;
			updownControl.transform.position = iPadUpDownLoc;
			movingBase.transform.position = iPadBaseLoc;
			
			mainCamera_orig_loc = mainCamera.transform.position;
		}
		
		// Either orientation of a 480x320 screen moves both net sets to their small-screen
		// positions.
		if((Screen.currentResolution.width == 480 && Screen.currentResolution.height == 320) 
			|| (Screen.currentResolution.width == 320 && Screen.currentResolution.height == 480)){
			NetSetLeft.position = NetSetLocLeft_320x480;
			NetSetRight.position = NetSetLocRight_320x480;
		} 
				
		// Without a Manager no level is set up, so no moving base is activated.
		if(manager){
			SetupLevel(manager.GetSelectedLevel());
			
			TextMesh label = gameLevelLabel.gameObject.GetComponent<TextMesh>();
			string levelStr = "Level " + (manager.GetSelectedLevel());
			label.text = levelStr;
			if(manager.MusicOn()){
				manager.PlayMusic();
			}
		}
	}
	
	/// <summary>
	/// Raising showOption makes Update return early, which freezes spawning and tap handling;
	/// summitScore is reset so the submit button can show again.
	/// </summary>
	public void SetupOption(){
		showOption = true;
		baseControl.gameObject.active = false;
		summitScore = false;
	}
	
	/// <summary>
	/// Walks the hierarchy depth-first and sets every descendant active or inactive before the
	/// group itself, unlike showTutorial, which reaches only direct children.
	/// </summary>
	private void showGroupObject(bool shown, Transform aGroup){
	    foreach(Transform eachLabel in aGroup){
			showGroupObject(shown, eachLabel);
			eachLabel.gameObject.active = shown;
		}
		
		aGroup.gameObject.active = shown;
	}
	
	/// <summary>
	/// Only the first ball receives the extra force and an enabled ConstantForce. Levels 7 and 8
	/// use base_L8 and base_L9, and a level outside 1–9 activates nothing.
	/// </summary>
	private void SetupLevel(int level){ 
		if(level == 1){
			ballScript.SetMovingBase(base_L1);
			ballScript_2.SetMovingBase(base_L1);
			base_L1.gameObject.active=true;
			ballScript.SetExtraForce((extra_force -1));
			bouncingBall.GetComponent<ConstantForce>().enabled=true;
		}else if(level == 2){
			ballScript.SetMovingBase(base_L2);
			ballScript_2.SetMovingBase(base_L2);
			base_L2.gameObject.active=true;
			ballScript.SetExtraForce((extra_force -1));
			bouncingBall.GetComponent<ConstantForce>().enabled=true;
		}else if(level == 3){
			ballScript.SetMovingBase(base_L3);
			ballScript_2.SetMovingBase(base_L3);
			// Level 3 activates the base's whole hierarchy, including nested children.
			showGroupObject(true, base_L3);
			ballScript.SetExtraForce((extra_force -1));
			bouncingBall.GetComponent<ConstantForce>().enabled=true;
		}else if(level == 4){
			ballScript.SetMovingBase(base_L4);
			ballScript_2.SetMovingBase(base_L4);
			base_L4.gameObject.active=true;
			ballScript.SetExtraForce((extra_force - 1));
			bouncingBall.GetComponent<ConstantForce>().enabled=true;
		}else if(level == 5){
			ballScript.SetMovingBase(base_L5);
			ballScript_2.SetMovingBase(base_L5);
			base_L5.gameObject.active=true;
			bouncingBall.GetComponent<ConstantForce>().enabled=true;
			ballScript.SetExtraForce(extra_force);
			obstacle_1.gameObject.active = true;
		}else if(level == 6){
			ballScript.SetMovingBase(base_L6);
			ballScript_2.SetMovingBase(base_L6);
			base_L6.gameObject.active=true;
			bouncingBall.GetComponent<ConstantForce>().enabled=true;
			ballScript.SetExtraForce(extra_force);
			obstacle_1.gameObject.active = true;
		}else if(level == 7){
			ballScript.SetMovingBase(base_L8);
			ballScript_2.SetMovingBase(base_L8);
			base_L8.gameObject.active=true;
			bouncingBall.GetComponent<ConstantForce>().enabled=true;
			ballScript.SetExtraForce(extra_force);
			obstacle_2.gameObject.active = true;
		}else if(level == 8){
			ballScript.SetMovingBase(base_L9);
			ballScript_2.SetMovingBase(base_L9);
			base_L9.gameObject.active=true;
			bouncingBall.GetComponent<ConstantForce>().enabled=true;
			ballScript.SetExtraForce(extra_force);
			obstacle_2.gameObject.active = true;
	      	bouncingBall.GetComponent<ConstantForce>().enabled=true;
		}else if(level == 9){ // 2 balls
			ballScript.SetMovingBase(base_L1);
			ballScript_2.SetMovingBase(base_L1);
			base_L1.gameObject.active=true;
			isTwoBall = true;
			bouncingBall_2.gameObject.active=true;
			ballScript.SetExtraForce((extra_force -1));
			bouncingBall.GetComponent<ConstantForce>().enabled=true;
		}
	}
	
	private void Start()
	 {
		Vector3 pos = bouncingBall.position;
		Vector3 pos_2 = bouncingBall_2.position;
		// Both balls start under resetY, so needResetBall is true on the first Update frame and
		// produceBall creates the first ball.
		pos.y=resetY-2f;
		pos_2.y=resetY-2f;
		
		bouncingBall.position = pos;
		bouncingBall_2.position = pos_2;
		
		float scale = AdMobAndroid.getScreenDensity();
		
		// Places a smart banner 100 pixels above the bottom of the screen.
		AdMobAndroid.createBanner( AdMobAndroidAd.AdSize_SmartBanner, 0f, Screen.height - 100);
    }

	
	private void PlayWinSound(){
		if(manager && manager.SoundFxOn()){
		    audio.PlayOneShot(winSound);
		}
	}
	
	/// <summary>
	/// Any ballNum other than 1 updates the second ball's record.
	/// </summary>
	public void SetBallPos(Vector3 pos, int ballNum){
		if(ballNum == 1){
			lastBallPos_x_1 = pos.x;
		}else{
			lastBallPos_x_2 = pos.x;
		}
	}
	
	 /// <summary>
	 /// Example with minBonusX 0: a last x of -2 is below -1, so the bonus applies and scoreLeft
	 /// rises by 2; a last x of -0.5 adds only 1.
	 /// </summary>
	 public void IncreaseScoreLeft(int ballNum) {  
		scoreLeft++;
		if((ballNum == 1 && lastBallPos_x_1 < minBonusX - 1) 
				|| (ballNum == 2 && lastBallPos_x_2 < minBonusX - 1)){
		   
		   bonusPlane.gameObject.active = true;
		   totalBonus++;
		   
		   Vector3 pos = bonusPlanOriginalScale; 
		   
		   // tweening the bonus label
		   iTween.ScaleTo(bonusPlane.gameObject, iTween.Hash("x",pos.x*scaleBonusLabel, "y",pos.y*scaleBonusLabel, 
		   		"time",2, "transition","easeInExpo"));
		   isBonusShown = true;
		   startShowBonusTime = Time.time;
		   if(firework_bonus){
		  	  firework_bonus.gameObject.active = true;
		   }
		   scoreLeft++; // double point  
		}
		PlayWinSound();
			
		if(scoreLeftText){
			scoreLeftText.setText("" + scoreLeft);
		}
		
		if(firework_left){
			firework_left.gameObject.active = true;
		}
	}
	
	/// <summary>
	/// Mirrors IncreaseScoreLeft: the bonus needs the ball's last x above minBonusX + 1, for
	/// example 2 when minBonusX is 0.
	/// </summary>
	public void IncreaseScoreRight(int ballNum) { 
		scoreRight++;
		if((ballNum == 1 && lastBallPos_x_1 > minBonusX + 1) 
				|| (ballNum == 2 && lastBallPos_x_2 > minBonusX + 1)){
		   bonusPlane.gameObject.active = true;
		   totalBonus++;
		   
		   Vector3 pos = bonusPlanOriginalScale;
		   iTween.ScaleTo(bonusPlane.gameObject, iTween.Hash("x",pos.x*scaleBonusLabel, "y",pos.y*scaleBonusLabel, 
		   		"time",2, "transition","easeInExpo"));
		   isBonusShown = true;
		   startShowBonusTime = Time.time;
		   if(firework_bonus){
		  	  firework_bonus.gameObject.active = true;
		   }
		   scoreRight++; // double point	   
		} 
		PlayWinSound();
		
		if(scoreRightText){
			scoreRightText.setText("" + scoreRight);
		}
		
		if(firework_right){
			firework_right.gameObject.active = true;
		}		
		
	}
	
	/// <summary>
	/// Hides the tutorial and swaps to the option camera. With showOption set, Update stops, and
	/// with the main camera inactive it would stop anyway.
	/// </summary>
	private void ShowOptionMenu(){
		optionMenuPressed = true;
		showOption = true;
		show_bounciness_tutorial = false;
		showGroupObject(show_bounciness_tutorial, bounciness_tutorial);
				
		mainCamera.gameObject.active = false;
		optionCamera.gameObject.active = true;
		
		baseControl.gameObject.active = false;
		
		AdMobAndroid.createBanner( AdMobAndroidAd.AdSize_SmartBanner, 0f, Screen.height - 100);
	}
	
	/// <summary>
	/// Handles menu buttons by their object name; unknown names do nothing.
	/// </summary>
	public void OptionButtonPressed(string name){
		if(name == "OptionButton"){
			AdMobAndroid.destroyBanner();
			
			ShowOptionMenu();
			return;
		}else if(name == "BackToGame"){
			showOption = false;
			baseControl.gameObject.active = true;
			
			mainCamera.transform.position = mainCamera_orig_loc;
			optionCamera.gameObject.active = false;
			mainCamera.gameObject.active = true;
			
			Time.timeScale = 1;
			
			// Physics resumes only when the prompt is hidden, meaning a ball was already in play;
			// a ball still waiting for its tap stays kinematic.
			if(!tapToStartText.gameObject.active){
				bouncingBall.rigidbody.WakeUp();
				bouncingBall_2.rigidbody.WakeUp();
				bouncingBall.rigidbody.isKinematic=false;
				bouncingBall_2.rigidbody.isKinematic = false;
			}
			AdMobAndroid.destroyBanner();
			
			float scale = AdMobAndroid.getScreenDensity();
		
			AdMobAndroid.createBanner( AdMobAndroidAd.AdSize_SmartBanner, 0f, Screen.width - 100);
			return;
		}else if(name == "Menu"){
			Application.LoadLevel("MainScreen");
		}else if(name == "ChooseLevel"){
			Application.LoadLevel("BasketBallGameLevel");
		}else if(name == "Instructions"){
			AdMobAndroid.destroyBanner();
			
			showOption = false;
			
			mainCamera.transform.position = mainCamera_orig_loc;
			mainCamera.gameObject.active = true;
			optionCamera.gameObject.active = false;
			
			// Raising this flag makes Update return early, so play stays frozen while the
			// instructions show; within this class only ShowOptionMenu and doOptionMenu clear it.
			show_bounciness_tutorial = true;
			showGroupObject(show_bounciness_tutorial, bounciness_tutorial);
			
			// Balls already in play are frozen so they do not fall during the instructions.
			if(!tapToStartText.gameObject.active){
				bouncingBall.rigidbody.isKinematic=true;
				bouncingBall_2.rigidbody.isKinematic = true;
			}
			
			Time.timeScale = 1;
		}else if(name == "OpenFeint"){
			AdMobAndroid.destroyBanner();
			
			manager.OFOpenDashboard();
		}else if(name == "Achievements"){
			AdMobAndroid.destroyBanner();
			
			if(manager.IsPlayerAuthenticated()){
			}
		}
	}
	
	
	/// <summary>
	/// The value is clamped at ±9, and the click sound plays only when the value actually changed;
	/// at 9, another "up" becomes 10, is clamped back to 9 and stays silent.
	/// </summary>
	public void UpDownPressed(string name){
		if(name == "bound_up_cube"){
			bounce_value++;
			audio.volume=0.5f;
			if(bounce_value > 9){
				bounce_value = 9;
			}else{
				if(manager && manager.SoundFxOn()){
		    		audio.PlayOneShot(buttonPressed);
		    	}
			}
		}else if(name == "bound_down_cube"){
			bounce_value--;
			audio.volume=0.5f;
			if(bounce_value < -9){
				bounce_value = -9;
			}else{
				if(manager && manager.SoundFxOn()){
		    		audio.PlayOneShot(buttonPressed);
		    	}
			}
		}else if(name == "DropBallLabel" || name == "TapToStart3DText"){
			dropBallPressed();
		}
		
		// Runs for every name, including the drop buttons, so both balls always hold the current
		// value.
		ballScript.SetboundValue(bounce_value);
		ballScript_2.SetboundValue(bounce_value);
	}
	
	/// <summary>
	/// Releases only the first ball; in two-ball mode Update releases the second after
	/// timeWaitToDropBall_2. Resetting startTime starts a new timed segment, and updateTime forces
	/// an immediate refresh of the time label.
	/// </summary>
	private void dropBallPressed(){
		bouncingBall.rigidbody.WakeUp();
		bouncingBall.rigidbody.isKinematic=false;
		
		pauseTimeEnd = Time.time;
		startTime = Time.time;
		isPause = false;
		bonusPlane.gameObject.active = false;
		bonusPlane.localScale = bonusPlanOriginalScale;
		
		tapToStartText.gameObject.active = false;
		
		updateTime = true;
		
		if(isTwoBall){
			isBall_1_dropped = true;
			startDropBall_1 = Time.time;
		}
	}
	
	/// <summary>
	/// Draws the options window for each GUI event it is called on, so the dimmer and the camera
	/// move are reapplied on every call.
	/// </summary>
	private void doOptionMenu(int windowID){
		if(dimmer){
			dimmer.gameObject.active = true;
		}
		show_bounciness_tutorial = false;
		
		mainCamera.transform.position = mainCamera_new_loc;
		GUILayout.BeginVertical();
		
		GUILayout.Label("OPTIONS", GUI.skin.FindStyle("BlueLabelHeader"));
		
		GUILayout.Space(20*s_scale);
		
		GUILayout.Space(s_scale*30);
		// Same effect as the "Instructions" case in OptionButtonPressed, except that no camera
		// other than the main one is touched.
		if(GUILayout.Button("Instructions", GUI.skin.FindStyle("GlossyButtonBlue"))){
			showOption = false;
			
			mainCamera.transform.position = mainCamera_orig_loc;
			mainCamera.gameObject.active = true;
			
			show_bounciness_tutorial = true;
			showGroupObject(show_bounciness_tutorial, bounciness_tutorial);
			
			if(!tapToStartText.gameObject.active){
				bouncingBall.rigidbody.isKinematic=true;
				bouncingBall_2.rigidbody.isKinematic = true;
			}
			
			Time.timeScale = 1;
		}
		
		GUILayout.Space(s_scale*20);
		if(GUILayout.Button("Choose Game Level", GUI.skin.FindStyle("GlossyButtonBlue"))){
			Application.LoadLevel("BasketBallGameLevel");
		}
		
		GUILayout.Space(s_scale*20);
		if(GUILayout.Button("Back to Game", GUI.skin.FindStyle("GlossyButtonBlue"))){
			showOption = false;
			
			mainCamera.transform.position = mainCamera_orig_loc;
			mainCamera.gameObject.active = true;
			Time.timeScale = 1;
			if(!tapToStartText.gameObject.active){
				bouncingBall.rigidbody.WakeUp();
				bouncingBall_2.rigidbody.WakeUp();
				bouncingBall.rigidbody.isKinematic=false;
				bouncingBall_2.rigidbody.isKinematic = false;
			}
		}
		GUILayout.Space(s_scale*20);
		
		// leaderboard and achievements
		GUILayout.BeginVertical();
		if(GUILayout.Button("Leaderboards", GUI.skin.FindStyle("GlossyButtonBlue"))){
		}
		GUILayout.Space(s_scale*20);
		
		if(GUILayout.Button("Achievements", GUI.skin.FindStyle("GlossyButtonBlue"))){
		}
		GUILayout.EndVertical();
		GUILayout.Space(s_scale*20);
		
		if(GUILayout.Button("Menu", GUI.skin.FindStyle("GlossyButtonBlue"))){
			Application.LoadLevel("MainScreen");
		}
		
		
		GUILayout.EndVertical();
		
		GUI.DragWindow();
	}
	
	/// <summary>
	/// Records the level score each time the window is drawn, then shows this run's result and the
	/// stored best for the level.
	/// </summary>
	private void doEndGameMenu(int windowID){
		if(dimmer){
			dimmer.gameObject.active = true;
		}
		mainCamera.transform.position = mainCamera_new_loc;
		
		manager.SetLevelScore(manager.GetSelectedLevel(), totalScore, timeSoFar, totalBonus);
		
		bool isPassed = manager.isPassed(manager.GetSelectedLevel());
		string failed;
		if(!isPassed){
			failed = " (FAILED)";
		}else{
			failed = " ";
		}
		
		string header = "Level " + (manager.GetSelectedLevel()) + " score" + failed;		
		GUILayout.BeginVertical();
		
		GUILayout.Label(header, GUI.skin.FindStyle("BlueLabelHeader"));
		GUILayout.Space(10*s_scale);
		
		int highScore = 0;
		int scored;
		float timetaken = 0; 
		int points;
		int scoreBuchet;
		
		// Only points from this call is used in the labels below; the other outputs are ignored.
		manager.GetPoints(manager.GetSelectedLevel(), out scored, out timetaken, out points, out scoreBuchet);
		
		string timeTakenStr = String.Format("{0:F1}", timeSoFar);
		string pointsStr = String.Format("{0:F1}", points);
		string scoredStr = "Scored "+totalScore+" in "+timeTakenStr+" secs gained "+points+" pts";
		GUILayout.Label(scoredStr, GUI.skin.FindStyle("BrownLabel"));
		GUILayout.Space(10*s_scale);
		GUILayout.Label("Highest score so far", GUI.skin.FindStyle("BlueLabelHeader"));
		GUILayout.Space(10*s_scale);
		
		manager.GetHighestScore(manager.GetSelectedLevel(), out highScore, out timetaken, out points);
		timeTakenStr = String.Format("{0:F1}", timetaken);
		pointsStr = String.Format("{0:F1}", points);
		scoredStr = "Scored "+highScore+" in "+timeTakenStr+" secs gained "+points+" pts";
		
		GUILayout.Label(scoredStr, GUI.skin.FindStyle("BrownLabel"));
		
		GUILayout.Space(40*s_scale);
		
		if(isPassed){
			// A passed level offers the next level by raising the selected level and reloading the
			// game scene; a failed one offers a replay of the same level.
			if(GUILayout.Button("Next Level", GUI.skin.FindStyle("GlossyButtonBlue"))){
				// setup for next level
				manager.SetSelectedLevel(manager.GetSelectedLevel()+1);
				Application.LoadLevel("BasketBall");
			}
		}else{
			if(GUILayout.Button("Replay", GUI.skin.FindStyle("GlossyButtonBlue"))){
				Application.LoadLevel("BasketBall");
			}
		}
		
		GUILayout.Space(s_scale*20);
		if(GUILayout.Button("Choose Game Level", GUI.skin.FindStyle("GlossyButtonBlue"))){
			Application.LoadLevel("BasketBallGameLevel");
		}
		
		// The submit button appears only for an authenticated player and disappears once pressed,
		// until SetupOption resets the flag.
		if(manager.IsPlayerAuthenticated() && !summitScore){
			GUILayout.Space(s_scale*20);
			if(GUILayout.Button("Summit score", GUI.skin.FindStyle("GlossyButtonBlue"))){
				summitScore = true;
			}
		}
		
		GUILayout.Space(s_scale*20);
		if(GUILayout.Button("Menu", GUI.skin.FindStyle("GlossyButtonBlue"))){
			Application.LoadLevel("MainScreen");
		}
		GUILayout.EndVertical();
		
		GUI.DragWindow();
	}
	
	/// <summary>
	/// Toggles only the direct children of the tutorial group and the group itself.
	/// </summary>
	private void showTutorial(bool shown){
	    foreach(Transform eachLabel in bounciness_tutorial){
			eachLabel.gameObject.active = shown;
		}
		
		bounciness_tutorial.gameObject.active = shown;
	}
	
	private void OnGUI(){
		// produceBall raises this flag when the last ball falls; the score is saved before the
		// end-game scene loads.
		if(isEndGame){
			manager.SetLevelScore(manager.GetSelectedLevel(), totalScore, timeSoFar, totalBonus);
			Application.LoadLevel("BasketBallEndGame");
		}
		
		// Example: timeSoFar 12.0, startTime 30 and Time.time 33.5 give 15.5 while a ball is in
		// play; while paused, only the 12.0 already banked is shown.
		float time = Time.time - startTime+timeSoFar;
		
		if(isPause){
			time = timeSoFar;
		}
		
		string timeStr = String.Format("{0:F1}", time);
		// The time cell is written only when updateTime is set; the other cells are written on
		// every call.
		if(updateTime){	
			displayScript.SetCellValue("TimeText", timeStr);
			timeLeftToUpdate = 0.1f;
			updateTime = false;
		}
		
		string plusStr = "";
		if(bounce_value >= 0){
			plusStr = "+";
		}
		string bouncInessStr = plusStr + bounce_value;
		displayScript.SetCellValue("BouncinessText", bouncInessStr);
		
		// totalScore is recomputed here, and this is the value that the end-game save reads.
		totalScore = scoreLeft + scoreRight;
		displayScript.SetCellValue("ScoreText", "" + totalScore);
		displayScript.SetCellValue("BallText","" + ballLeft);
			
	}
    
    private void Update(){
    	// Nothing below runs during the instructions, while options are open or while the main
    	// camera is off.
    	if(show_bounciness_tutorial){
    		return;
    	}
    	if(showOption){
			return;
		}
		if(!mainCamera.gameObject.active){
			return;
		}
		
		timeLeftToUpdate-=Time.deltaTime;
		if(timeLeftToUpdate <= 0){
			updateTime = true;
		}
		
		// Releases the second ball once the delay since the first drop has passed; produceBall
		// clears isBall_1_dropped for the next round.
		if(isTwoBall && isBall_1_dropped){
			if(Time.time > startDropBall_1 + timeWaitToDropBall_2){
				bouncingBall_2.rigidbody.WakeUp();
				bouncingBall_2.rigidbody.isKinematic=false;
			}
		}
		
		if(isBonusShown){
			if(Time.time > startShowBonusTime + showBonusDuration){
				isBonusShown = false;
				bonusPlane.localScale = bonusPlanOriginalScale;
				bonusPlane.gameObject.active = false;
			}else{
				// show bonus for a while !!
			}
		}

		// A new round starts only after needResetBall reports every active ball below resetY.
		if(needResetBall()){
			produceBall();
		}
		
		// Example: with an 80-pixel margin on a 480-pixel-wide screen, a tap at x 50 or 430 is
		// ignored and only x from 80 to 400 drops the ball.
		if(tapToStartText.gameObject.active){
			if((Input.touchCount > 0 
				&& Input.GetTouch(0).phase == TouchPhase.Began) 
				||  Input.GetMouseButtonDown(0)){
				Vector2 touchPos = Input.mousePosition;
				if(touchPos.x < touchMarginX || touchPos.x > Screen.width - touchMarginX){
					return;
				}
				
				dropBallPressed();
			}
		}
    }
    
    /// <summary>
    /// Chooses a random start inside the min/max bounds, freezes the balls, uses up a ball and asks
    /// ballCreator to place them, or ends the game when no balls remain.
    /// </summary>
    private void produceBall(){
		float newX = UnityEngine.Random.Range(minX, maxX);
		float newY = UnityEngine.Random.Range(minY, maxY);
		
		bouncingBall.rigidbody.isKinematic = true;
		ballScript.ChangeSkin();
		
		// for two ball mode
		float newX_2 = 0f, newY_2=0f;
		if(isTwoBall){
			newX_2 = UnityEngine.Random.Range(minX, maxX);
			newY_2 = UnityEngine.Random.Range(minY, maxY);
			// Example with maxX 10 and minBallsDistance 3: newX 8.5 and newX_2 9 are too close,
			// and since 8.5 + 3 exceeds 10, the second ball goes to 5.5 instead.
			if(Mathf.Abs(newX - newX_2) < minBallsDistance){
				if(newX + minBallsDistance > maxX){
					newX_2 = newX - minBallsDistance;
				}else{
					newX_2 = newX + minBallsDistance;
				}
			}
			
			bouncingBall_2.rigidbody.isKinematic=true;
			isBall_1_dropped = false;
		}
		
		ballLeft--;
		// Adds the segment that just finished to the total, the last ball's too.
		timeSoFar += Time.time - startTime;
		// The game ends when the counter reaches zero. No new ball is created.
		if(ballLeft == 0){
			isEndGame = true;
			return;
		}
		
		// Pausing freezes the time shown by OnGUI at timeSoFar until dropBallPressed starts the
		// next segment.
		pauseTimeStart = Time.time;
		
		isPause = true;
		
		// The two boolean flags passed to CreateBall differ between the first and second ball in
		// two-ball mode and are both true in one-ball mode.
		if(isTwoBall){
			ballCreator.CreateBall(new Vector3(newX, newY, 0), bouncingBall, false, true);
			ballCreator.CreateBall(new Vector3(newX_2, newY_2, 0), bouncingBall_2, true, false);
		}else{
			ballCreator.CreateBall(new Vector3(newX, newY, 0), bouncingBall, true, true);
		}
    }
    
    public void SetIsCreatingBall(){
    	isCreatingBall = true;
    }
    
    /// <summary>
    /// Only a call with isOneBall true shows the tap prompt, aligns the moving base's x with the
    /// ball and lets needResetBall work again; other calls change nothing.
    /// </summary>
    public void BallAtStartPos(float newX, bool isOneBall){
    	if(isOneBall){
    		tapToStartText.gameObject.active = true;
			movingBase.transform.position = new Vector3(newX, movingBase.transform.position.y, 0);
			isCreatingBall = false;
    	}
    }
    
    private bool needResetBall(){
    	if(isCreatingBall){ // kludge
    		return false;
    	}
    	
    	// Each ball is frozen as soon as it passes resetY, so a ball that falls first waits there,
    	// and a reset is requested only once both are below.
    	if(isTwoBall){
			bool ball_1_benath_reset = false;
			bool ball_2_benath_reset = false;
			if(bouncingBall.transform.position.y < resetY){
				bouncingBall.rigidbody.isKinematic=true;
				ball_1_benath_reset = true;
			}
			if(bouncingBall_2.transform.position.y < resetY){
				bouncingBall_2.rigidbody.isKinematic=true;
				ball_2_benath_reset = true;
			}
			return ball_1_benath_reset && ball_2_benath_reset;
		}else{
			if(bouncingBall.transform.position.y < resetY){
				bouncingBall.rigidbody.isKinematic=true;
				return true;
			}
		}
		
		return false;
    }
}
