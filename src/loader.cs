/*
 * Each frame, reverts GameKing's variables, reads its level and loads that scene index, or scene 0
 * if GameManager is missing.
 */
using UnityEngine;

public class loader : MonoBehaviour {
public GameObject manager;	
public int levelSel;	
	void Start () {
	manager=GameObject.Find("GameManager").gameObject;
	}
	
	void Update () {
	if(manager){
		manager.GetComponentInChildren<GameKing>().SetVariablesRevert();
		levelSel=manager.GetComponentInChildren<GameKing>().level;
	}
	Application.LoadLevel(levelSel);
	}
}
