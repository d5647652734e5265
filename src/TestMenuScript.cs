/*
 * A "Menu" button at the top left toggles a three-button test menu. While the menu shows, game
 * time is paused and Update slides it down one pixel per frame until Y reaches 60. Closing it
 * resets Y to 0 and restores normal time.
 */
using UnityEngine;

public class TestMenuScript : MonoBehaviour {
	public float X=100;
	public float Y;
	float width=100;
	float height=300;
	float margin=10;
	bool showMenu;
	
	void OnGUI () {
		
		if (GUI.Button(new Rect(0,0,60,50), "Menu")){
			showMenu = !showMenu;
			if(!showMenu){
				Y=0;
				Time.timeScale=1;
			}
		}
	
		if(showMenu){
			Time.timeScale=0;
			GUILayout.BeginArea(new Rect(X,Y,width,height));
			GUILayout.BeginVertical();
			GUILayout.Button("Button 0");
			if (GUILayout.Button("Button 1 - long name")) {
			    Debug.Log("Clicked Button 1");
			}
			if (GUILayout.Button("Button 2")) {
			    Debug.Log("Clicked Button 2");
			}
			GUILayout.EndVertical();
			GUILayout.EndArea();
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Y<60&&showMenu)
		{
			Y+=1;
		}
	}
}
