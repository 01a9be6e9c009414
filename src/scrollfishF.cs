/*
 * Drives a horizontal strip of seven fish icons: Start sizes a background eight screens wide and
 * lays the icons out in a row, Update slides this object as the first touch moves, and andr turns
 * a tap on an icon into a fish choice. A tap writes the icon's number, 1 to 7, into the
 * controller's distributerF.f before sending ff, so the controller reads the choice that the same
 * tap set. ss then gives the tapped icon brief feedback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable()]
public class scrollfishF : MonoBehaviour {

public GUITexture bg, a1,a2,a3,a4,a5,a6,a7;
public GameObject  ctr;
private Transform myT;
public float gap;
public GUITexture cur;
public GameObject newFishSnd;
public float a, b;

public void  Start(){

	ctr = GameObject.Find("controller");
	myT = transform;
	Rect rc;
	rc = bg.pixelInset; rc.width = Screen.width*8; bg.pixelInset = rc;
	rc = bg.pixelInset; rc.height =Screen.height/4; bg.pixelInset = rc;
	rc = bg.pixelInset; rc.x = 0; bg.pixelInset = rc;
	rc = bg.pixelInset; rc.y = Screen.height/4; bg.pixelInset = rc;
	// Icons are squares a fifth of the screen height; gap equals that size, so the x positions
	// below are odd multiples of half a size.
	int size=Screen.height/5;  rc = a7.pixelInset; rc.height =size; a7.pixelInset = rc;
	rc = a7.pixelInset; rc.width = size; a7.pixelInset = rc;
	rc = a6.pixelInset; rc.height =size; a6.pixelInset = rc;
	rc = a6.pixelInset; rc.width = size; a6.pixelInset = rc;
	rc = a5.pixelInset; rc.height =size; a5.pixelInset = rc;
	rc = a5.pixelInset; rc.width = size; a5.pixelInset = rc;
	rc = a4.pixelInset; rc.height =size; a4.pixelInset = rc;
	rc = a4.pixelInset; rc.width = size; a4.pixelInset = rc;
	rc = a3.pixelInset; rc.height =size; a3.pixelInset = rc;
	rc = a3.pixelInset; rc.width = size; a3.pixelInset = rc;
	rc = a2.pixelInset; rc.height =size; a2.pixelInset = rc;
	rc = a2.pixelInset; rc.width = size; a2.pixelInset = rc;
	rc = a1.pixelInset; rc.height =size; a1.pixelInset = rc;
	rc = a1.pixelInset; rc.width = size; a1.pixelInset = rc;
	gap = size;
	float top=Screen.height/3.7f;  rc = a7.pixelInset; rc.y = top; a7.pixelInset = rc;
	rc = a6.pixelInset; rc.y = top; a6.pixelInset = rc;
	rc = a5.pixelInset; rc.y = top; a5.pixelInset = rc;
	rc = a4.pixelInset; rc.y = top; a4.pixelInset = rc;
	rc = a3.pixelInset; rc.y = top; a3.pixelInset = rc;
	rc = a2.pixelInset; rc.y = top; a2.pixelInset = rc;
	rc = a1.pixelInset; rc.y = top; a1.pixelInset = rc;
	// Example for a 500-pixel-high screen: size is 100, so icons start at x 50, 150 and so on up
	// to 650, sitting edge to edge with a 50-pixel margin on the left.
	rc = a1.pixelInset; rc.x = gap/2; a1.pixelInset = rc;
	rc = a2.pixelInset; rc.x = gap/2*3; a2.pixelInset = rc;
	rc = a3.pixelInset; rc.x = gap/2*5; a3.pixelInset = rc;
	rc = a4.pixelInset; rc.x = gap/2*7; a4.pixelInset = rc;
	rc = a5.pixelInset; rc.x = gap/2*9; a5.pixelInset = rc;
	rc = a6.pixelInset; rc.x = gap/2*11; a6.pixelInset = rc;
	rc = a7.pixelInset; rc.x = gap/2*13; a7.pixelInset = rc;
}

public void Update(){
	if (Input.touchCount > 0){
		if (Input.GetTouch(0).phase == TouchPhase.Moved){
			Vector2 dist = Input.GetTouch(0).deltaPosition;
			// The strip follows the swipe direction at a fixed 1 unit per second; the swipe length
			// only decides the sign, not the speed.
			if (dist.x < 0){
				 myT.Translate(Vector3.right * -1 * Time.deltaTime);
			}
			else if (dist.x > 0){
				 myT.Translate(Vector3.left * -1 * Time.deltaTime);
			}
		 }
	 }

    if( Input.GetKeyDown(KeyCode.Space))
        newF4mAdds();

	andr();
}
public void andr(){
	if (Input.touches.Length <= 0) return;
	for (int i=0;i<Input.touchCount;i++){
		if(Input.GetTouch(i).phase == TouchPhase.Began){
			// These checks are separate ifs, not else-ifs, so a touch that hits two icons sends ff
			// twice and runs ss for each, leaving cur at the later icon.
			if (a1.HitTest(Input.GetTouch(i).position)){
				ctr.GetComponent<distributerF>().f = 1;	ctr.SendMessage("ff");
				cur = a1;	StartCoroutine(ss());
			}
			if (a2.HitTest(Input.GetTouch(i).position)){
				ctr.GetComponent<distributerF>().f = 2;	ctr.SendMessage("ff");
				cur = a2;	StartCoroutine(ss());
			}
			if (a3.HitTest(Input.GetTouch(i).position)){
				ctr.GetComponent<distributerF>().f = 3;	ctr.SendMessage("ff");
				cur = a3;	StartCoroutine(ss());
			}
			if (a4.HitTest(Input.GetTouch(i).position)){
				ctr.GetComponent<distributerF>().f = 4;	ctr.SendMessage("ff");
				cur = a4;	StartCoroutine(ss());
			}
			if (a5.HitTest(Input.GetTouch(i).position)){
				ctr.GetComponent<distributerF>().f = 5;	ctr.SendMessage("ff");
				cur = a5;	StartCoroutine(ss());
			}
			if (a6.HitTest(Input.GetTouch(i).position)){
				ctr.GetComponent<distributerF>().f = 6;	ctr.SendMessage("ff");
				cur = a6;	StartCoroutine(ss());
			}
			if (a7.HitTest(Input.GetTouch(i).position)){
				ctr.GetComponent<distributerF>().f = 7;	ctr.SendMessage("ff");
				cur = a7;	StartCoroutine(ss());
			}

		}
		if (Input.GetTouch(i).phase == TouchPhase.Ended){
		}
	}
}

public void  newF4mAdds(){
}

public IEnumerator  ss(){
	// A sound object is spawned at this object's position on each tap.
	Instantiate(newFishSnd, transform.position,transform.rotation);
	// The icon shows at scale 0.1 for 0.3 s and is then collapsed to 0. It is kept here, since a
	// second tap within that time replaces cur.
	GUITexture icon = cur;
	cur.transform.localScale = new Vector3(0.1f,0.1f,0.1f);
	yield return new WaitForSeconds(0.3f);
	icon.transform.localScale = Vector3.zero;
}
}
