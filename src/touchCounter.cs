/*
 * Each trigger entry takes 2 life from the level manager, so 15 life ends after eight hits.
 */
using UnityEngine;

public class touchCounter : MonoBehaviour {
	public int touch;	
	public GameObject lvlr;
	void Start () {
	lvlr=GameObject.Find("levelManager").gameObject;
	}
    public void OnTriggerEnter (Collider other) {
	lvlr.GetComponentInChildren<levelManager>().touchCountLife-=2;
	Debug.Log("Touched");
   }
}
