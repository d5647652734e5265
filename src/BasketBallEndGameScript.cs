/*
 * Runs the basketball end-of-level screen. Awake finds the scene object named "Manager", reads the
 * selected level and shows either Next Level or Replay. Start fills the title, earned-score and
 * required-score labels from the Manager and opens an AdMob banner. ButtonPressed removes that
 * banner and then acts on the button's name. Start relies on the manager and currentLevel that
 * Awake stores, and without a Manager object neither method changes the screen.
 */
using UnityEngine;
public class BasketBallEndGameScript : ObjWithButtons
{
	public Transform replayButton;
	public Transform nextLevelButton;
	public Transform title;
	public Transform scoreGot;
	public Transform scoreRequired;
	public Transform submitScoreButton;
	
	Manager manager;
	bool isPassed;
	int pointsGot;
	int currentLevel;
	
	void Awake()
	{
		GameObject _gameObject=GameObject.Find("Manager");
		if(_gameObject)
		{			
			manager=_gameObject.GetComponent<Manager>();
			currentLevel=manager.GetSelectedLevel();
			// Next Level shows only for a passed level below the highest one; e.g. passing level 3
			// with highest 5 shows Next Level, but passing level 5 with highest 5 shows Replay.
			if(manager.isPassed(currentLevel) && currentLevel < manager.GetHighestLevel() ){
				CommonScript.showGroupObject(true,nextLevelButton);
				CommonScript.showGroupObject(false,replayButton);
			}
			else{
				CommonScript.showGroupObject(false,nextLevelButton);
				CommonScript.showGroupObject(true,replayButton);
			}
		}
	}
	// Use this for initialization
	void Start () {
		if(manager)		
		{
			isPassed=manager.isPassed(currentLevel);	
			string status;
			if(isPassed){
				status=" (Excellent!)";
			}
			else{
				status=" (Good try!)";
			}
			 
			string level_txt="Level " + currentLevel + status;
			title.gameObject.GetComponent<Text3DScript>().setText(level_txt);
			
			int count;
			float secs=0;
			int pointsGot;
			int timePoints;
			manager.GetPoints(currentLevel,out count, out secs, out pointsGot,out timePoints);
			
			string secs_str = string.Format("{0:F1}",secs);
			// The earned points must be copied to the field here, because GetLevelRequirement
			// below overwrites the same local pointsGot with the required points.
			this.pointsGot=pointsGot;
			
			string points_text="You scored "+ count +" in "+secs_str +" secs - got " + pointsGot +" points";
			
			scoreGot.gameObject.GetComponent<Text3DScript>().setText(points_text);
			
			manager.GetLevelRequirement(currentLevel,out count, out secs, out pointsGot);
			
			string required_text="Requires " +pointsGot+" points to pass this level";
			
			scoreRequired.gameObject.GetComponent<Text3DScript>().setText(required_text);
			
			float scale=AdMobAndroid.getScreenDensity();
			AdMobAndroid.createBanner(AdMobAndroidAd.BANNER,0f,Screen.width-100);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public override void ButtonPressed(string name)
	{	
		// The banner is destroyed for every button, even ones that keep this screen open.
		AdMobAndroid.destroyBanner();
		if(name=="Menu"){
			Application.LoadLevel("MainScreen");
		}
		
		if(name=="Replay"){
			Application.LoadLevel("BasketBall");
		}
		
		if(name=="NextLevel"){
			manager.SetSelectedLevel(currentLevel+1);
			Application.LoadLevel("BasketBall");
		}
		
		if(name=="ChooseLevel"){
			Application.LoadLevel("BasketBallGameLevel");
		}
		
		if(name=="OpenFeint"){
			manager.OFOpenDashboard();
		}
		
		if(name=="SubmitScore")
		{
			if(isPassed){
				string levelName="Level_"+currentLevel;
			}
		}
		if(name=="Achievements"){
			if(manager.IsPlayerAuthenticated()){
			}
		}
		
			
	}
	
}
