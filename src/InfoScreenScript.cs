/*
 * ButtonPressed either returns to MainScreen or sets resetDataPressed. While that flag is set,
 * OnGUI shows a draggable confirmation window: Yes asks the Manager to reset data and No just
 * closes it. Awake sizes that window once, halving it on low-resolution devices.
 */
using UnityEngine;

public class InfoScreenScript : ObjWithButtons {
	
	public Rect confirmResetDataRect = new Rect(100, 100, 400, 500);
		
	public MusicControlScript musicControl;
	
	private Manager manager;	
		
	public GUISkin guiSkin_big;

	public GUISkin guiSkin_small;

	private float s_scale = 1.0f;
	
	private bool resetDataPressed = false;
	
	GUILayer guiLayer; 
	
	bool isHighResolution = true;
	
	// Use this for initialization
	void Awake() {
		GameObject go = GameObject.Find("Manager");
		if ( go ) {
			manager = go.GetComponent<Manager>();
			if ( manager ) {
				isHighResolution = manager.IsHighResolution();
			}
		}
		
		// Without a Manager object, isHighResolution keeps its default of true, so full scale is
		// used.
		if ( isHighResolution ) {
			s_scale = 1.0f;
		} else {
			s_scale = 0.5f;
		}
		
		// For example, at scale 0.5 the default 400x500 rect becomes 200x250, with x =
		// (Screen.width - 200) / 2 to centre it horizontally and y = 50.
		confirmResetDataRect.width = confirmResetDataRect.width * s_scale;
		confirmResetDataRect.height = confirmResetDataRect.height * s_scale;
		confirmResetDataRect.x = (Screen.width - confirmResetDataRect.width) / 2;
		confirmResetDataRect.y = confirmResetDataRect.y * s_scale;
		
		
	}	
	
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	public override void ButtonPressed(string name) {
		if ( name == "MenuButton" ) {
			Application.LoadLevel("MainScreen");
		} else if ( name == "ResetButton" ) {
			resetDataPressed = true;
		}
	}

	void doConfirmResetData(int windowID) {
		GUILayout.BeginVertical();
		GUILayout.Space(s_scale * 20);
		GUILayout.Label("Your level and score will ", GUI.skin.FindStyle("BrownLabel"));
		GUILayout.Label("         be deleted! ", GUI.skin.FindStyle("BrownLabel"));
		GUILayout.Space(s_scale * 10);
		GUILayout.BeginHorizontal();
		if ( GUILayout.Button("Yes", GUI.skin.FindStyle("GlossyButtonBrown")) ) {
			if ( manager ) manager.ResetData();
			resetDataPressed = false;
		}
		GUILayout.Space(s_scale * 40);
		if ( GUILayout.Button("No", GUI.skin.FindStyle("GlossyButtonBrown")) ) {
			resetDataPressed = false;
		}
		GUILayout.EndHorizontal();
		GUILayout.EndVertical();
		GUI.DragWindow();
		
	}
	
	void OnGUI() {
		if ( resetDataPressed ) {
			if ( s_scale == 1.0f ) GUI.skin = guiSkin_big;
			else GUI.skin = guiSkin_small;
			// Assigning the returned rect back keeps the position the user dragged the window to,
			// so it does not snap back on the next GUI pass.
			confirmResetDataRect = GUI.Window(2, confirmResetDataRect, doConfirmResetData, string.Empty, GUI.skin.GetStyle("BrownWindow") );
		}
	}
	
	// Update is called once per frame
	void Update () {

	}
}
