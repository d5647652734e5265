/*
 * Runs the main menu scene. Awake makes sure a Manager exists by loading Global_scene additively
 * when none is found, picks a quality level for the device and sets up ads, and Start shows a
 * banner near the screen bottom. Taps reach ButtonPressed and ObjectTouched, which load other
 * scenes, open a URL or raise the quit dialog drawn in OnGUI. Update loops a ball-drop demo on
 * basketBallPlayer.
 */
using UnityEngine;

public class MainScreenScript : ObjWithButtons {
	public GUISkin thisGuiSkin;
	
	public Rect endDialogRect = new Rect(100, 100, 400, 500);
	
	float startAnimationTime = 1.0f;
	public float timeForBasketBall=3.0f;
	public float timeForBowling=2.0f;

	public BasketBall2DMenuPlayerScript basketBallPlayer;
	public BowlingMenuPlayerScript bowlingPlayer;
	
	public MusicControlScript musicControl;
	
	public Transform movingBase;
	
	public AudioClip winSound;
	
	public Transform dimmer;

	bool firstTime=true;
	
	float startNewBallTime;

	bool startBasketBall;
	bool startBowling;
	float startCountTime;
	bool checkForStableTime=true;
	public float timeToStable=2f;
	
	bool isBallThrown;
		
	float startTimeForNextCycle;
	public float timeForNextCycle;
	
	float startBasketBallCountTime;
	bool isBasketBallDropped;
	
	float startGapTimeForBowling;
	public float gapTimeForBowling=1f;
	float startBowlingCountTime;
		
	bool nextToBasketBall;
	bool nextToBowling;
	
	bool isShownQuitDlg=false;
	
	GUILayer guiLayer;

	private Manager manager;

	private bool endApplication = true;
	
	public MainScreenScript()
	{
		
	}
	/// <summary>
	/// Because this flag is static, only the first instance to wake initialises the ad library,
	/// even when the scene is loaded again.
	/// </summary>
	static bool initAdmod = false;
	// Use this for initialization
	void Awake() {
		
		startBowling=false;
		
		isBallThrown=false;
		startBasketBall=true;
		
		
		GameObject go = GameObject.Find("Manager");
		if ( !go ) {
			// In this case manager stays null here, and getManager tries the lookup again in
			// Start.
			Application.LoadLevelAdditive("Global_scene");
		} else {
			manager = go.GetComponent<Manager>();
		}
		
		// Beautiful quality goes to an iPhone 4, a first-generation iPad, or an unidentified
		// device whose screen has 1024 pixels on either side; every other device gets Simple.
		if (iPhoneSettings.generation == iPhoneGeneration.iPhone4 ||
    		iPhoneSettings.generation == iPhoneGeneration.iPad1Gen ||
    		(iPhoneSettings.generation == iPhoneGeneration.Unknown && (Screen.currentResolution.width == 1024 || Screen.currentResolution.height == 1024))) {
			QualitySettings.currentLevel = QualityLevel.Beautiful;
		} else {
			QualitySettings.currentLevel = QualityLevel.Simple;
		}		

        if( !initAdmod )
        {
			AdMobAndroid.init("YOUR_ADMOB_PUBLISHER_ID");
        	initAdmod = true;
        }
	}
	
	
	void getManager() {
		if ( manager ) {
			return;
		}
		
		GameObject go = GameObject.Find("Manager");
		if ( go ) {
			manager = go.GetComponent<Manager>();
		} 	
	}
	
	// Use this for initialization
	void Start()
	{
		getManager();

		float screenDensity = AdMobAndroid.getScreenDensity();
		// The 320x50 banner is placed at x 0, 100 pixels above the bottom of the screen.
		AdMobAndroid.createBanner(AdMobAndroidAd.AD_320_50,0.0f,(Screen.height - 100));
	}
	


	
	void doConfirmEnd(int windowID) {
		if ( dimmer ) {
			dimmer.gameObject.active = true;
		}
		
		GUILayout.BeginVertical();
		GUILayout.Label("Are you sure to Quit?", GUI.skin.FindStyle("BrownLabelHeader"));
		GUILayout.Space(50);
		GUILayout.BeginHorizontal();
		GUILayout.Space(50);
		if (GUILayout.Button("Yes", GUI.skin.FindStyle("GlossyButtonBrown"), GUILayout.Width(100))) {
			Application.Quit();
		}
				
		GUILayout.Space(30);
		if (GUILayout.Button("No", GUI.skin.FindStyle("GlossyButtonBrown"), GUILayout.Width(100))) {
			// No closes the window and switches the dimmer off; Yes ends the app.
			isShownQuitDlg = false;
			if ( dimmer ) {
				dimmer.gameObject.active = false;
			}
		}
		GUILayout.EndHorizontal();
		GUILayout.EndVertical();
	}
	
	void OnGUI() {
		if ( isShownQuitDlg ) {
			GUI.skin = thisGuiSkin;
			// Stays on screen while isShownQuitDlg is true; No clears it.
			GUI.Window(1, endDialogRect, doConfirmEnd, string.Empty, GUI.skin.GetStyle("BrownWindow"));
		}
	}
	
	public override void ButtonPressed(string name) {
		if ( name == "InfoButton" ) {
			Application.LoadLevel("InfoScreen");
		} else if ( name == "FullVersion" ) {
			Application.OpenURL("market://details?id=com.LorvaNor.CosmicBall");
		}
	}
	
	/// <summary>
	/// Unknown names do nothing. Quit only sets isShownQuitDlg, so OnGUI draws the confirmation
	/// window from the next GUI pass on.
	/// </summary>
	public void ObjectTouched(string name) {
		if ( name == "CosmicBallGame" ) { 
			Application.LoadLevel("BasketBallGameLevel");
		} else if ( name == "BowlingGame" ) {
			Application.LoadLevel("Bowling");
		} else if ( name == "Quit" ) { 
			isShownQuitDlg = true;
			
		}
		
	}
	
	/// <summary>
	/// This is the same device test as in Awake, without the iPhone 4 case.
	/// </summary>
	bool IsIpad()
	{
		if (iPhoneSettings.generation == iPhoneGeneration.iPad1Gen ||
    		(iPhoneSettings.generation == iPhoneGeneration.Unknown && 
				(Screen.currentResolution.width == 1024 || Screen.currentResolution.height == 1024))) {
			return true;
		} 
		return false;
	}

	
	void Update() {
		
		if (firstTime) {
			startCountTime=Time.time;
			firstTime=false;
		}

		if (checkForStableTime && !firstTime && Time.time > startCountTime+timeToStable)
		{
			checkForStableTime=false;
			startBasketBall=true;
		}		
				
		
		// Because Awake already sets startBasketBall, the first drop happens on the first Update.
		// With the defaults, the timeToStable check sets the flag again 2 s later, while the ball
		// is still down, so it causes no extra drop.
		if (startBasketBall && !isBasketBallDropped) {
			basketBallPlayer.DropBall();
			startBasketBallCountTime=Time.time;
			isBasketBallDropped=true;
			nextToBasketBall=false;
		}
		
		
				
		// With the defaults, the ball drops at t and is reset at t+3. The next drop comes one
		// Update after t+3+timeForNextCycle, once the block below sets startBasketBall again.
		if (isBasketBallDropped && Time.time > startBasketBallCountTime+timeForBasketBall) {
			basketBallPlayer.ResetAll();
			isBasketBallDropped=false;
			startBasketBall=false;
			startTimeForNextCycle=Time.time;
			nextToBasketBall=true;
		}
		
		if ( nextToBasketBall && !isBasketBallDropped && !startBasketBall && Time.time > startTimeForNextCycle+ timeForNextCycle) {
			startBasketBall=true;
			nextToBasketBall=false;
		}
					
	}
}
