/*
 * Lets objects that handle mouse messages react to touch. Each frame the first touch is raycast
 * from the main camera up to 1000 units, and its phase is sent to the hit collider's object as
 * OnMouseDown, OnMouseDrag or OnMouseUp.
 */
using UnityEngine;

public class TouchToMouse : MonoBehaviour 
{
    void Update()
    {
        if (Input.touchCount > 0)
        {
            Touch touch = Input.touches[0];
            Ray ray = Camera.main.ScreenPointToRay(touch.position);
	        RaycastHit hit;
            // Touches that hit nothing, and stationary or cancelled touches, send no message.
            if (Physics.Raycast(ray, out hit, 1000))
    		{
    			if(touch.phase == TouchPhase.Began)
    			{
                    hit.collider.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
                }
                else if (touch.phase == TouchPhase.Moved)
                {
                    hit.collider.SendMessage("OnMouseDrag", null, SendMessageOptions.DontRequireReceiver);
                }
                else if (touch.phase == TouchPhase.Ended)
                {
                    hit.collider.SendMessage("OnMouseUp", null, SendMessageOptions.DontRequireReceiver);
                }
				
            }
        }
    }
}
