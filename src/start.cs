/*
 * Immediately loads scene 1 when this object starts.
 */
using UnityEngine;

public class start : MonoBehaviour {
	
		void Start () {
		Application.LoadLevel(1);
		}
	
		void Update () {
	}
}
