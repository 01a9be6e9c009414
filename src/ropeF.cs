/*
 * Attaches this object's CharacterJoint to its parent's Rigidbody at start.
 */
using System;
using UnityEngine;

[Serializable()]
public class ropeF : MonoBehaviour {

public void  Start(){
	GetComponent<CharacterJoint>().connectedBody = transform.parent.GetComponent<Rigidbody>();
}
public void  Update(){
}
}
