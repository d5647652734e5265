/*
 * Pans the camera sideways while a single touch drags, keeping camera x between limit_minX and
 * limit_maxX. A drag starts only if its Began touch lies strictly inside the zoom rectangle.
 * isBegan carries the drag state across frames: a qualifying Began sets it, Moved frames pan while
 * it is set, and Ended clears it.
 */
using UnityEngine;

public class AccelerationScript : MonoBehaviour {
	public Camera camera;
	public float speed = 1.5f;
	public int horizontalMoveScale = 30;
	
	public float limit_minX;
	public float limit_maxX;
	
	public float zoomArea_x1;
	public float zoomArea_x2;
	public float zoomArea_y1;
	public float zoomArea_y2;
	
	private Vector3 dir = Vector3.zero;
    
    private bool isBegan;
    private Vector2 firstPoint;
    private Vector2 prevPoint;
    private Vector3 pos;
	
	void Start () {	
		// The zoom area is entered as fractions of the screen and turned into pixels once here;
		// e.g. zoomArea_x1 = 0.25 on a 960-pixel-wide screen becomes 240.
		zoomArea_x1*= Screen.width;
        zoomArea_x2 *= Screen.width;
        zoomArea_y1 *= Screen.height;
        zoomArea_y2 *= Screen.height;
	}
	
	void Update () {
        if (!isBegan)
        {
            if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
            {
                firstPoint = Input.GetTouch(0).position;

                if (firstPoint.x > zoomArea_x1 && firstPoint.x < zoomArea_x2 &&
                   firstPoint.y > zoomArea_y1 && firstPoint.y < zoomArea_y2
                   )
                {
                    isBegan = true;
                }
                prevPoint = firstPoint;
             
            }
        }

        if (isBegan)
        {
            if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                Vector2 touch_pos = Input.GetTouch(0).position;

                pos = camera.transform.position;

                // The step is the pixel change since the last frame divided by
                // horizontalMoveScale, negated; e.g. a 60-pixel drag to the right with scale 30
                // moves the camera 2 units left.
                camera.transform.Translate(-(touch_pos.x - prevPoint.x) / horizontalMoveScale, 0, 0);

                if (camera.transform.position.x > limit_maxX)
                {
                    pos.x = limit_maxX;
                    camera.transform.position = pos;
                }
                else if (camera.transform.position.x < limit_minX)
                {
                    pos.x = limit_minX;
                    camera.transform.position = pos;
                }

                prevPoint = touch_pos;
             
            }
           
        }

        if (isBegan)
        {
            if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                isBegan = false;
            }

        }


      
	}
}
