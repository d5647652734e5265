/*
 * Runs the basketball level-select screen. Awake gives each child from Level_2 up to the Manager's
 * max level the enabled material when it is at or below the highest level, and the disabled
 * material otherwise. Pressed takes a tapped object's name and either opens the BasketBall scene
 * at that level or explains in messageLabel why it is locked.
 */
using UnityEngine;

public class BasketBallLevelScript : MonoBehaviour {

	public AudioClip buttonSound;
	public Manager manager;
	public Material levelEnable;
	public Material levelDisable;
	
	public Transform messageLabel;
	
	
	void Awake()
	{
		GameObject _gameObject=GameObject.Find("Manager");
		if(_gameObject)
		{			
			manager=_gameObject.GetComponent<Manager>();
		}
		
		if(manager)
		{
			int highestLevel=manager.GetHighestLevel();
			Debug.Log("Highest level " +highestLevel);
			
			int maxLevel=manager.getMaxLevel();
			
			// The loop starts at 2, so Level_1 keeps its own material, and a missing child is
			// skipped.
			for(int i=2;i<=maxLevel;i++)
			{
				string levelName="Level_" + i;
				Transform childTransform=transform.Find(levelName);
				if(childTransform)
				{
						Material[] mats=childTransform.renderer.materials;
						
						if(i<=highestLevel ){
							mats[0]=levelEnable;
						}
						else{
							mats[0]=levelDisable;
						}
						
						// Renderer.materials hands back a copy of the array, so the edited array
						// must be assigned back before the change shows.
						childTransform.renderer.materials=mats;
				
				}	
			
				
			}
			
		}
			
	}
	
	// Use this for initialization
	void Start () {
	
		
	}
	
	public void Pressed(string name)
	{
		// A name that matches none of the pairs below leaves level at 1.
		int level=1;
		if(name=="Level_1" ||  name=="Level_1_text"){
			level=1;
		}
		else if(name=="Level_2" ||  name=="Level_2_text"){
			level=2;
		}
		else if(name=="Level_3" || name=="Level_3_text"){
			level=3;
		}
		else if(name=="Level_4" ||  name=="Level_4_text"){
			level=4;
		}
		else if(name=="Level_5" || name=="Level_5_text"){
			level=5;
		}
		else if(name=="Level_6" ||  name=="Level_6_text"){
			level=6;
		}
		else if(name=="Level_7" ||  name=="Level_7_text"){
			level=7;
		}
		else if(name=="Level_8" ||  name=="Level_8_text"){
			level=8;
		}
		else if(name=="Level_9" ||  name=="Level_9_text"){
			level=9;
		}
		
		if(manager)
		{
			int highestLevel=manager.GetHighestLevel();
			if(level>highestLevel)
			{
				int count;
				float secs=0;
				int pointsGot;
				// A locked level reports the requirement of the level before it, e.g. tapping
				// Level_5 with highest level 3 shows level 4's balls and seconds, with the seconds
				// cut to a whole number (12.7 becomes 12).
				manager.GetLevelRequirement(level-1,out count, out secs, out pointsGot);
				
				string rank_str=string.Format("{0:F2}",pointsGot);
				int sec_str=(int)secs;
				string text;
				if(level<=manager.GetRestrictLevel()){
					text="You need to score "+count +" balls in "+sec_str +"secs in Level "+(level-1);
				}else{
					text="You need to buy a FULL version to play this level";
				}
				
				TextMesh text_comp=messageLabel.gameObject.GetComponent<TextMesh>();
				text_comp.text=text;
				
			}
			else{
				manager.SetSelectedLevel(level);
				Application.LoadLevel("BasketBall");
			}
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
