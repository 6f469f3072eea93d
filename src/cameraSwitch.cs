using UnityEngine;

public class cameraSwitch : MonoBehaviour {
public GUIText camText;
	void Start () {
	camText=GameObject.Find("cameraTT").guiText;
	}
	
	/// <summary>
	/// "1" while a touch holds this button, else "0", so levelManager moves on one camera a press.
	/// </summary>
	void Update () {
	camText.text="0";
	foreach (Touch touch in Input.touches) {
		if(touch.phase!=TouchPhase.Ended && guiTexture.HitTest(touch.position)){
		camText.text="1";
		}
	}
	}
}
