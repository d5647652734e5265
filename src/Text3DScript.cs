/*
 * Tints the material with c on wake and, when a TextMesh is attached, lets setText replace its
 * text.
 */
using UnityEngine;

public class Text3DScript : MonoBehaviour {
	public Color c=Color.yellow;
	TextMesh textMesh;
	void Awake(){
		this.renderer.material.color=c;
		textMesh=this.gameObject.GetComponent<TextMesh>();
	}
	// Use this for initialization
	void Start () {
	
	}
	public void setText(string txt){
		if(textMesh){
			textMesh.text=txt;
		}
	}
}
