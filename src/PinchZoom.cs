using UnityEngine;
using TouchControlsKit;

public class PinchZoom : MonoBehaviour 
{

	public int count;
	public TCKTouchpad TouchPad;
    public float zoomSpeed = 0.5f;
    void Update()
    {
    if (Input.touchCount == 2 && count==2)
	{
		TouchPad.isActive=false;
        // Store both touches.
        Touch touchZero = Input.GetTouch(0);
        Touch touchOne =  Input.GetTouch(1);
		


        // Find the position in the previous frame of each touch.
	Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
        Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

        // Find the magnitude of the vector (the distance) between the touches in each frame.
        float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
        float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

        // Find the difference in the distances between each frame.
        float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;

      
        {
		OrbitCamera.instance.distance = Mathf.Clamp(OrbitCamera.instance.distance+Mathf.Clamp(deltaMagnitudeDiff,-.8f,.8f), 4, 30);

        }
    }
	else
		TouchPad.isActive=true;
    }
}
