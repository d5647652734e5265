/*
 * Lays out the on-screen tutorial. Awake takes the iPad or the other set of label rectangles, base
 * text and arrow position, based on the Manager's device check. It moves this object to that arrow
 * position and halves every rectangle on low-resolution screens. OnGUI then draws the four labels
 * with the TutorialLabel style from the big or small skin.
 */
using UnityEngine;

public class TutorialScript_1 : MonoBehaviour {

	public GUISkin guiSkin_big;
	public GUISkin guiSkin_small;
	public Transform baseArrowImage;
    public Rect rect_left_ipad;
	public Rect rect_right_ipad;
	public Rect rect_base_ipad;
	public Rect rect_left_iphone4;
	public Rect rect_right_iphone4;
	public Rect rect_base_iphone4;
	
	public Rect rect_hints_ipad;
	public Rect rect_hints_iphone4;
	
	public Vector3 base_arrow_iphone4;
	public Vector3 base_arrow_ipad;
	
	
	
	Vector3 base_arrow;
	
	Rect rect_left;
	Rect rect_right;
	Rect rect_base;
	Rect rect_hints;
	
	Manager manager;
	bool isHighGraphic;
	
	float s_scale;
	
	bool isHighResolution=true;
	
	string base_str;
	
	// Use this for initialization
	void Start () {
	
	}
	
	public void Awake()
	{
		GameObject gobj=GameObject.Find("Manager");
		if(gobj)
		{
			manager=gobj.GetComponent<Manager>();
			if(manager)
			{
				isHighGraphic=manager.IsHighGraphic();
				isHighResolution=manager.IsHighResolution();
				
				if(manager.IsIpad())
				{
					// Rect is a struct, so these copies can be rescaled below without changing the
					// inspector values.
					rect_left=rect_left_ipad;
					rect_right=rect_right_ipad;
					rect_base=rect_base_ipad;
					base_str="Tilt/Touch the device to move the bouncing base";
					base_arrow=base_arrow_ipad;
					rect_hints=rect_hints_ipad;
				}
				else
				{
					rect_left=rect_left_iphone4;
					rect_right=rect_right_iphone4;
					rect_base=rect_base_iphone4;
					base_str="Tilt the device to move the bouncing base";
					base_arrow=base_arrow_iphone4;
					rect_hints=rect_hints_iphone4;
				}	
				
			}
		
		}
		
		// Without a Manager, base_arrow is still zero and the object moves to the world origin,
		// while isHighResolution stays true.
		gameObject.transform.position=base_arrow;
		
		if(isHighResolution){
			s_scale=1f;
		}else{
			s_scale=0.5f;
		}
		
		rect_left.width*=s_scale;
        rect_left.height*=s_scale;
		rect_left.x*=s_scale;
		rect_left.y*=s_scale;
		
		rect_right.width*=s_scale;
        rect_right.height*=s_scale;
		rect_right.x*=s_scale;
		rect_right.y*=s_scale;
		
		rect_base.width*=s_scale;
        rect_base.height*=s_scale;
		rect_base.x*=s_scale;
		rect_base.y*=s_scale;

		rect_hints.width*=s_scale;
        rect_hints.height*=s_scale;
		// The hints box is centred instead of having its x scaled, e.g. a 400-wide box at scale
		// 0.5 becomes 200 wide and sits at x 140 on a 480-pixel screen.
		rect_hints.x=(Screen.width-rect_hints.width)/2;
		rect_hints.y*=s_scale;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI()
	{	
		
		// The skin follows the scale set in Awake: the big skin at full resolution and the small
		// one at half.
		if(s_scale==1f)
		    GUI.skin=guiSkin_big;
		else
			GUI.skin=guiSkin_small;
		
		string _text="Increase the bounciness of the ball from +1 to +9";
        GUI.Label(rect_left,_text,GUI.skin.FindStyle("TutorialLabel"));
		
		_text="Decrease the bounciness of the ball from -1 to -9";
        GUI.Label(rect_right,_text,GUI.skin.FindStyle("TutorialLabel"));
		
		GUI.Label(rect_base,base_str,GUI.skin.FindStyle("TutorialLabel"));
		
		_text="Hint: to get bonus point the ball must be launched with a distance more than half of the screen";
		
		
		GUI.Label(rect_hints,_text,GUI.skin.FindStyle("TutorialLabel"));
	}
}
