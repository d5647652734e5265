/*
 * Draws a draggable statistics window that lists totalScore and totalStrike twice, once as current
 * values and once under "Highest So Far". Its buttons reload the current scene or open the scene
 * named "MainScreen". OnGUI passes the window rectangle to GUI.Window on each pass and keeps the
 * returned rectangle, which is how a drag persists between frames. Both counters start at zero.
 */
using UnityEngine;

public class TestGUIScreen : MonoBehaviour {
	public GUISkin thisGuiSkin;
	public Rect endGameMenuRect = new Rect(0,0,600,900);
	float s_scale = 1;
	int totalScore=0;
	int totalStrike=0;
	bool needCreateBall=true;
	// Use this for initialization
	void Start () {	
	}
	
	void OnGUI () {
		GUI.skin = thisGuiSkin;
		// Window ID 2 must stay unique among the windows drawn in the same pass. The empty title
		// leaves the headings to the labels inside.
		endGameMenuRect=GUI.Window(2,endGameMenuRect,doEndGameMenu,string.Empty,GUI.skin.GetStyle("BrownWindow"));
	} 
	
	void doEndGameMenu(int windowID)
	{
		GUILayout.BeginVertical();
		GUILayout.Label("STATISTICS", GUI.skin.FindStyle("BrownLabelHeader"));      
		// s_scale multiplies spacing and widths, so at 1 the label column is 200 pixels wide and
		// the value column 100.
		GUILayout.Space(10*s_scale);
      	GUILayout.BeginHorizontal();
        GUILayout.Label("Total score : ", GUI.skin.FindStyle("BrownLabel"),GUILayout.Width(s_scale*200));            
        GUILayout.Space(s_scale*10);
		GUILayout.Label(""+totalScore, GUI.skin.FindStyle("BrownText"),GUILayout.Width(s_scale*100));
		GUILayout.EndHorizontal();
      	GUILayout.Space(s_scale*10);

		GUILayout.BeginHorizontal();
        GUILayout.Label("Total strike :", GUI.skin.FindStyle("BrownLabel"),GUILayout.Width(s_scale*200));            
        GUILayout.Space(s_scale*10);
		GUILayout.Label(""+totalStrike, GUI.skin.FindStyle("BrownText"),GUILayout.Width(s_scale*100));
		GUILayout.EndHorizontal();
      	GUILayout.Space(s_scale*30);
		GUILayout.Label("Highest So Far", GUI.skin.FindStyle("BrownLabelHeader"));   
		
		GUILayout.BeginHorizontal();
        GUILayout.Label("Total score : ", GUI.skin.FindStyle("BrownLabel"),GUILayout.Width(200));            
        GUILayout.Space(s_scale*10);
		GUILayout.Label(""+totalScore, GUI.skin.FindStyle("BrownText"),GUILayout.Width(100));
		GUILayout.EndHorizontal();
      	GUILayout.Space(s_scale*10);
		
		GUILayout.BeginHorizontal();
        GUILayout.Label("Total strike :", GUI.skin.FindStyle("BrownLabel"),GUILayout.Width(s_scale*200));            
        GUILayout.Space(s_scale*10);
		GUILayout.Label(""+totalStrike, GUI.skin.FindStyle("BrownText"),GUILayout.Width(s_scale*100));
		GUILayout.EndHorizontal();
		GUILayout.Space(s_scale*50);		
		if (GUILayout.Button("New Game", GUI.skin.FindStyle("GlossyButtonBrown"))) {
					// Reloading by the current level index restarts the same scene.
					int i=Application.loadedLevel;
					Application.LoadLevel(i);
			}
		GUILayout.Space(s_scale*10);
		if (GUILayout.Button("Menu", GUI.skin.FindStyle("GlossyButtonBrown")))
			Application.LoadLevel("MainScreen");
		
		GUILayout.EndVertical();
		// Called last, so the buttons receive clicks first and the rest of the window acts as the
		// drag handle.
		GUI.DragWindow();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
