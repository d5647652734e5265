/*
 * Tints the 3D text with c on wake and saves its starting scale. When a TextMesh is present, each
 * setText call replaces the text, resets to the saved scale and tweens toward scaleX by scaleY
 * over 2.5 seconds. It also queues an iTween ScaleFrom from the saved scale, lasting 1.5 seconds
 * after a 1-second delay.
 */
using UnityEngine;

public	class Text3DColor : MonoBehaviour
{
			public Color c=Color.green;
			TextMesh textMesh;
			Vector3 original_scale;
			public float scaleX=36;
			public float scaleY=21;

			void Awake ()
			{
					this.renderer.material.color = c;
					textMesh = this.gameObject.GetComponent<TextMesh> ();
					original_scale = this.transform.localScale;
			}

			void Start ()
			{
			
			}
			
			public void setText (string txt)
			{
					if (textMesh) {
							textMesh.text = txt;
							gameObject.transform.localScale = original_scale;
							Vector3 this_localScale = gameObject.transform.localScale;
							iTween.ScaleTo (gameObject, iTween.Hash ("x", scaleX, "y", scaleY, "time", 2.5, "transition", "easeInExpo"));
							iTween.ScaleFrom (gameObject, iTween.Hash (
			"x", this_localScale.x, 
			"y", this_localScale.y, 
			"time", 1.5, 
			"transition", "easeInExpo", "delay", 1));
					}
			}

			void Update ()
			{
			
			}
}
