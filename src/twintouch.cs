/*
 * Every frame, logs the touch count once for each active touch.
 */
using UnityEngine;

public class twintouch : MonoBehaviour {
	void Start () {
	}
	
	void Update () {
		  foreach (Touch touch in Input.touches) {
		Debug.Log(Input.touchCount);
		
		  }
	}
}
