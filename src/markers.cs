/*
 * On any trigger entry, hides this object's renderer and lvlr's renderer.
 */
using UnityEngine;

public class markers : MonoBehaviour {
public int touch;
public GameObject lvlr;	
	void Start () {
	}
	
    public void OnTriggerEnter (Collider other) {
	this.renderer.enabled=false;
	lvlr.renderer.enabled=false;
   }
}
