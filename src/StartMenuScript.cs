/*
 * Draws the start menu as a vertical column of buttons, each loading the scene whose name matches
 * its label. The public X, Y, width and height fields place the layout area. The skin, with an
 * optional font override, is applied on every GUI pass.
 */
using UnityEngine;

public class StartMenuScript : MonoBehaviour {
	public float X=100;
	public float Y;
	public float width=100;
	public float height=750;
	float margin=10;
	bool showMenu=true;
	public GUISkin thisGUISkin;
	public Font f;
	
	// Use this for initialization
	void Start () {
		// Locks portrait orientation once, when the menu starts.
		Screen.orientation=ScreenOrientation.Portrait;
	}
	int levelCount;
	void OnGUI () {
		// The font, when set, goes to thisGUISkin, which draws the menu.
		GUI.skin=thisGUISkin;
		if(f)
			GUI.skin.font=f;	
		if(showMenu){
		
			// The button layout is rebuilt inside this pixel rectangle on every GUI pass, and each
			// Begin call must stay paired with its End call.
			GUILayout.BeginArea(new Rect(X,Y,width,height));
			GUILayout.BeginVertical();
			if (GUILayout.Button("Bowling Large runway", GUI.skin.FindStyle("GlossyButton"))) {
			    Application.LoadLevel("Bowling Large runway");
			}
			if (GUILayout.Button("Throw Big Ball At Can", GUI.skin.FindStyle("GlossyButton"))) {
			    Application.LoadLevel("Throw Big Ball At Can");
			}
			// This button and later ones without a style argument use the skin's default button
			// style.
			if (GUILayout.Button("Throw Big Ball At Box")) {
			    Application.LoadLevel("Throw Big Ball At Box");
			}
			if (GUILayout.Button("Throw Ball With Rotating Barrier", GUI.skin.FindStyle("GlossyButtonBrown"))) {
			    Application.LoadLevel("Throw Ball With Rotating Barrier");
			}
			// Each label string must match a scene in the build, because LoadLevel finds the scene
			// by that name.
			if (GUILayout.Button("Basket Ball 2D final")) {
			    Application.LoadLevel("Basket Ball 2D final");
			}
			if (GUILayout.Button("Basket Ball 2D night square")) {
			    Application.LoadLevel("Basket Ball 2D night square");
			}
			if (GUILayout.Button("Basket Ball 2D night square fast")) {
			    Application.LoadLevel("Basket Ball 2D night square fast");
			}
			if (GUILayout.Button("Basket Ball 2D night square L2")) {
			    Application.LoadLevel("Basket Ball 2D night square L2");
			}
			
			if (GUILayout.Button("Basket Ball 2D night round L2")) {
			    Application.LoadLevel("Basket Ball 2D night round L2");
			}
			
			if (GUILayout.Button("Basket Ball 2D night round")) {
			    Application.LoadLevel("Basket Ball 2D night round");
			}
			
			if (GUILayout.Button("catch_balls")) {
			    Application.LoadLevel("catch_balls");
			}
			GUILayout.EndVertical();
			GUILayout.EndArea();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
