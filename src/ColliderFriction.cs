/*
 * At start, sets all four friction values of this object's collider material to one inspector
 * value.
 */
using UnityEngine;

public class ColliderFriction : MonoBehaviour 
{
public float frictionValue;

	void Start () 
	{
	//friction
	collider.material.staticFriction = frictionValue;
    collider.material.staticFriction2 = frictionValue;
    collider.material.dynamicFriction = frictionValue;
    collider.material.dynamicFriction2 = frictionValue;
	}
}
