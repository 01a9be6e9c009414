/*
 * Moves the net toward the follow object: each frame it faces the target and advances 12 units per
 * second while more than 2 units away, unless touch, teared or a cleared touchedAndr stop it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable()]
public class netF : MonoBehaviour {

public RaycastHit hit;
public Vector3 fwd;
public bool touchedAndr;
public GameObject tar, controller;
public float dist;
public bool touch;
private Transform myT;
public float xx;
public GameObject bubbles;
public bool teared;

public void  Start(){
	controller = GameObject.Find("controller");
	tar = GameObject.Find("follow");
	transform.position = new Vector3(-3,-5,0);
	transform.eulerAngles = new Vector3(0,180, 0);
	myT =  transform;
	touchedAndr = true;
}
public void  Update(){

	myT.LookAt(tar.transform);
	dist = Vector3.Distance(tar.transform.position, myT.position);


	if ( dist > 2 &&  touch == false && touchedAndr == true && teared == false)
		myT.Translate(Vector3.forward * Time.deltaTime * 12);

}
public void tearing2normal(){
	GetComponent< Animation >().Play("stichedNet");
}
/// <summary>
/// Runs after Update's movement, so x is pinned to xx every frame and the net moves only in y and
/// z; this also overrides the -3 set in Start.
/// </summary>
public void LateUpdate(){
	Vector3 pos = myT.position;
	pos.x = xx;
	myT.position = pos;
}

public IEnumerator releaseSomeBubbles(){
	// Bubbles appear only after the first second of play and are removed one second later.
	if (Time.time > 1){
		GameObject bb;
		bb = (GameObject) Instantiate(bubbles, myT.position,myT.rotation);
		yield return new WaitForSeconds(1);
		Destroy(bb.gameObject);
	}
}
public void Awake (){
	GetComponent<Animation>()["tear"].speed = 0.6f;
	GetComponent< Animation >()["stichedNet"].speed = 1f;
}
}
