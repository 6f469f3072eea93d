/*
 * Ends the level in success: any collider entering this trigger sets success to 1 on the
 * levelManager component.
 */
using UnityEngine;

public class goal : MonoBehaviour {

	public int touch ; 
	
	public GameObject lvlr;

	// Use this for initialization
	void Start () {
		
		lvlr = GameObject.Find("levelManager").gameObject;
	
		
	}
	
	public void OnTriggerEnter(Collider other) {

			Debug.Log("finish game");
			
			lvlr.GetComponentInChildren<levelManager>().success = 1;
	
	}

}
