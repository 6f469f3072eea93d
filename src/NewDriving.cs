using UnityEngine;

public class NewDriving : MonoBehaviour {
public float roll;
public float speed=10;
public float turnRate=90;
public GameObject steer;
	void Start () {
	steer=GameObject.Find("wheel").gameObject;
	}
	
	/// <summary>
	/// Turns about the up axis by the wheel's rotateAngle and moves along the heading by roll.
	/// </summary>
	void Update () {
	transform.Rotate(0, steer.GetComponentInChildren<guiSteer>().rotateAngle*turnRate*Time.deltaTime, 0);
	transform.position+=transform.forward*(roll*speed*Time.deltaTime);
	}
}
