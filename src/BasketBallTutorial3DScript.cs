/*
 * Fills the four tutorial Text3DScript labels with fixed help texts in Awake, and the \n in three
 * of them splits each into two lines.
 */
using UnityEngine;

public class BasketBallTutorial3DScript : MonoBehaviour {
	public Text3DScript increase_text;
	public Text3DScript decrease_text;
	public Text3DScript hint_text;
	public Text3DScript base_text;
	
	// Use this for initialization
	void Start () {
	
	}
	
	public void Awake()
	{

		string _str="Increase the bounciness of \nthe ball from +1 to +9";
		increase_text.setText(_str);
		
		_str="Decrease the bounciness of \nthe ball from -1 to -9";
		decrease_text.setText(_str);
		
		_str="Tilt/touch the device to move the bouncing base";
		base_text.setText(_str);
		
		_str="Hint: to get bonus point the ball must be launched \nwith a distance more than half of the screen";
		hint_text.setText(_str);
	}
	
	void OnEnable()
	{
		
	}
}
