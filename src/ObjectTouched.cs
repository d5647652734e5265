/*
 * Forwards a click or first touch on this object to the player, passing the object's name; a ray
 * cast from the main camera decides whether the press landed on it.
 */
using UnityEngine;

public class ObjectTouched : MonoBehaviour
{
	public BasketBall2DPlayer player;

	void Start () {
	
	}
	
	void Update () {
			if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButtonDown(0)) {
				if (Hit(Input.mousePosition))  {
					player.UpDownPressed(this.gameObject.name);
				}
			}	
	}
	 /// <summary>
	 /// Returns false with no main camera; only the nearest collider within 100 units counts, so
	 /// anything in front blocks this object.
	 /// </summary>
	 bool Hit(Vector2 pos) {
	    if (Camera.main == null) {
	        return false;
	    }
	    Ray ray = Camera.main.ScreenPointToRay(pos);
	    RaycastHit hit;
	    if (Physics.Raycast(ray, out hit, 100.0f)) {
	        if (hit.transform == gameObject.transform) {
	            return true;
	        }
	    }
	    return false;
	}
	
}
