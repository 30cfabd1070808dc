using UnityEngine;

public class CameraMove : MonoBehaviour {
 
// The IHA Camera needs to be put into the editor in order for this to work
public Camera ihaCam;
 
public float turnSpeed = 4.0f;
public float panSpeed = 4.0f;
public float zoomSpeed = 4.0f;
 
private Vector2 mouseOrigin;
private bool isPanning;
private bool isRotating;
private bool isZooming;
 
// Update is called once per frame
	void Update ()
	{
		// Only the first touch steers, and its start point is the origin for the whole drag.
		if (Input.touchCount > 0)
		{
    		var touch = Input.GetTouch(0);
    
    		if (touch.phase == TouchPhase.Began)
    		{
    		    mouseOrigin = Input.GetTouch(0).position;
    			isRotating = true;
    
    		}
		}
	
		
		// Disable movements on touch release
		
		if (Input.touchCount > 0)
		{
    		var touch = Input.GetTouch(0);
    
    		if (touch.phase == TouchPhase.Ended)
    		{
    			isRotating = false;
    		}
		}
		
		// Rotate camera along X and Y axis
		if (Input.touchCount > 0 && isRotating)
		{
			// The offset is measured from the touch start, not the last frame, so a held drag
			// keeps turning every frame.
			Vector3 pos = Input.GetTouch(0).position - mouseOrigin;
			// Viewport conversion scales by screen size: a 540 px drag on a 1080 px wide screen
			// gives 0.5, times turnSpeed 4 is 2 degrees per frame.
			Vector3 viewportPos = ihaCam.ScreenToViewportPoint(new Vector3(pos.x,pos.y,0));
			
			// Pitch uses the camera's own right axis, while yaw uses world up.
			ihaCam.transform.RotateAround(ihaCam.transform.position,ihaCam.transform.right, -viewportPos.y * turnSpeed);
			ihaCam.transform.RotateAround(ihaCam.transform.position, Vector3.up, viewportPos.x * turnSpeed);
		}
		
		
	
	}
}
