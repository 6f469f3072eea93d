/*
 * Draws a touch steering wheel near the lower-left corner and turns drags on it into rotateAngle.
 * Held touches on the front or back GUITexture set roll on the car's NewDriving component. A touch
 * that starts inside the wheel claims it by fingerId, and releasing that finger resets the wheel
 * to zero.
 */
using UnityEngine;

public class guiSteer : MonoBehaviour
{
	public Texture2D texture;

	float drawnAngle;
	float angle;
	Rect rect;
	Vector2 pivot;
	public Vector2 size = new Vector2(128, 128);
	Vector2 pos = new Vector2(0, 0);
	float native_width = 1280;  
	float native_height = 800;
	bool rotating;
	float initialMouseAngle;
	int steerFinger;
	public float rotateAngle;
	public float SrotateAngle;
	public float steertouch;
	public float throttouch;
	public GUITexture front ;  
	public GUITexture back ;  
	public GameObject carOBj;

	// Use this for initialization
	void Start () {
		
	  carOBj = GameObject.Find("RaceCarPlayer").gameObject;
	  UpdateSettings();
	}
	
	void UpdateSettings()
	{
		// The centre sits 120 pixels in from the left and bottom edges in GUI coordinates, where y
		// points down. With the default 128 size, the rect spans 56 to 184 horizontally.
		pos = new Vector2(120,Screen.height - 120);
		rect = new Rect(pos.x - size.x * 0.5f, pos.y - size.y * 0.5f, size.x, size.y);
		pivot = new Vector2(rect.xMin + (rect.width * 0.5f), rect.yMin + (rect.height * 0.5f));
		
		
		
	}
	
	void OnGUI()
	{
     
        if (Application.isEditor)
       	{
       
		UpdateSettings();
	
		}
		foreach (var t in Input.touches) {
	
		
			steertouch = Input.touchCount;
		
			var pos = new Vector2(t.position.x, t.position.y);
			// Touch positions have y pointing up and GUI rects have y pointing down, so y is
			// flipped before the rect test.
			pos.y = Screen.height - pos.y;
			
			if (t.phase == TouchPhase.Began) {

								if (rect.Contains(pos)) 
				{
						
						var delta = pos - pivot;
						// Subtracting the current angle stops the wheel from jumping to the
						// finger's direction when it is grabbed.
						initialMouseAngle = Mathf.Atan2(delta.y,delta.x) - (angle * Mathf.Deg2Rad);
						rotating = true;
						steerFinger = t.fingerId;
				} //end rect contain
		} else if (t.phase == TouchPhase.Moved & rotating & t.fingerId == steerFinger) {
				var delta = pos - pivot;
				angle = (Mathf.Atan2(delta.y, delta.x) - initialMouseAngle) * Mathf.Rad2Deg;
				SrotateAngle = angle / 60 ;
				// Only angles within ±60 degrees update the output. An angle of 30 gives
				// rotateAngle 0.5, while 75 (1.25) is ignored and the last value stays.
				if (SrotateAngle < 1 && SrotateAngle > -1) 
					{
					drawnAngle = angle;
					rotateAngle = drawnAngle / 60  ;
					}
		} else if (t.phase == TouchPhase.Ended & t.fingerId == steerFinger) {
								rotating = false;
								angle = 0;
								drawnAngle = 0 ;
								rotateAngle = 0  ;
		}
		
  
		  if (t.phase == TouchPhase.Stationary)
		  {
	if (front.HitTest(t.position)) 
			{
				
							carOBj.gameObject.GetComponentInChildren<NewDriving>().roll = 1 ; 
			} else if (back.HitTest(t.position)) 
				{
							carOBj.gameObject.GetComponentInChildren<NewDriving>().roll = -1;  
							}
 
		  } else
       if (t.phase == TouchPhase.Ended)
		  {
		    carOBj.gameObject.GetComponentInChildren<NewDriving>().roll = 0;  
		  }
         //end touch
		}
		
		angle = Mathf.Clamp(angle, -360, 360);
		Matrix4x4 oldMatrix = GUI.matrix;
		
		GUIUtility.RotateAroundPivot(drawnAngle, pivot);
		GUI.DrawTexture(rect, texture);
		
		GUI.matrix = oldMatrix;
	}
}
