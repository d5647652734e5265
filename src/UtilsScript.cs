/*
 * Reports whether a ray from Camera.main through a screen point, up to 100 units, hits this
 * object's own transform.
 */
using UnityEngine;

public class UtilsScript : MonoBehaviour {


    public bool Hit(Vector2 pos) {
        if (Camera.main == null)
            return false;
        
        Ray ray = Camera.main.ScreenPointToRay(pos);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 100) 
            && hit.transform == this.gameObject.transform 
            ){
            return true;
        }                    
        
        return false;
    }
}
