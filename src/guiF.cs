/*
 * Runs the in-game overlay: a health bar made of two GUITextures, a button that switches between
 * fish net and sponge, a sound switch and two scroll panels. Start looks up scene objects by name
 * and sizes the bar from the screen. saved and savedNot then grow or shrink the inner bar and tell
 * the controller to win or lose. guiFishF and newTankF open a panel and freeze camera follow and
 * the shark through bubbleBtn, and closeScroller undoes all of it. spongBubVis, btnF and ww are
 * shared between these calls and OnGUI.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[Serializable()]
public class guiF : MonoBehaviour {

	private GameObject controller;
	private GameObject interScene;
	public  int scene;
	public  GUITexture healthIn;
	public  GUITexture healthOut;
	public float health, healthPercent;
	public  int ht;
	public  GameObject closeScrol, camm;
	public  GUIStyle sndOn, sndOff;
	public  GameObject msg1, msg2, shark, savedFishSnd;
	public  bool btnF;
	public  GUIStyle withoutSponge,withSponge;
	public  GameObject fishNet, sponge;
	public  float a, b, c;
	public  int ww;
	public  float bb, r;
	public  GameObject scrollerTank, scrollerFishes, follow;
	public bool spongBubVis;
	public GameObject btnSnd;
	public bool scrolF, scrolT;

public void Start(){ // as soon as game starts create things
	closeScrol = GameObject.Find("closeScroller");
	closeScrol.SetActive(false); // close btn for scroll view of individual fish

	msg1 = GameObject.Find("msg1");
	msg1.GetComponent<Text>().enabled = false;	// seperate message
	msg2 = GameObject.Find("msg2");
	msg2.GetComponent<Text>().enabled = false; // seperate message

	controller = GameObject.Find("controller");
	interScene = GameObject.Find("interScene");
	// The scene number comes from the interSceneF object, which survives scene loads; msgF uses it
	// to pick which hint to show.
	scene = interScene.GetComponent<interSceneF>().scene;

	fishNet = GameObject.Find("fishnet");
	sponge = GameObject.Find("sponge");
	camm = GameObject.Find("cam");
	sponge.SetActive(false);	// dont show spinge at the begining of the game

	btnF = true; // for changing sponge to fish net when touch true means fishnet shows

	follow = GameObject.Find("follow");
	scrolF  = true;
	scrolT = true;
	shark = GameObject.Find("shark");
	msgF();	// call fish saving info function

	bb = Screen.width / 2; // health bar width calc
	// ww is a quarter of the screen width in whole pixels because of integer division; OnGUI sizes
	// and places its buttons from it, and Update refreshes it.
	health = ww = Screen.width / 4;
	// health outer bounding box set up
	Rect box;
	// The outer box spans half the screen width starting a quarter in, so it is centred; the inner
	// bar starts at the same x, so a full bar fills the box.
	box = healthOut.pixelInset; box.width = Screen.width / 2;	healthOut.pixelInset = box;
	int barH=Screen.height/25; box = healthOut.pixelInset; box.height =barH; healthOut.pixelInset = box;
	box = healthOut.pixelInset; box.x = Screen.width/4; healthOut.pixelInset = box;
	box = healthOut.pixelInset; box.y = Screen.height/1.2f; healthOut.pixelInset = box;
	// health inner bounding box setup
	health=Screen.width/4; healthPercent = health/4;
	box = healthIn.pixelInset; box.width = health; healthIn.pixelInset = box;
	box = healthIn.pixelInset; box.height =Screen.height/25; healthIn.pixelInset = box;
	box = healthIn.pixelInset; box.x =Screen.width/4; healthIn.pixelInset = box;
	box = healthIn.pixelInset; box.y = Screen.height/1.2f; healthIn.pixelInset = box;
}

public void Update(){ // recalulatino and modify heath bar
	ww = Screen.width /4;
	// The bar width is copied from health every frame, so any change to health shows on the next
	// frame even without saved or savedNot.
	Rect box = healthIn.pixelInset; box.width = health; healthIn.pixelInset = box;
	andr();
}

public void  msgF(){
	// Scenes other than 2 and 3 show no hint.
	if (scene==2)	StartCoroutine(msg1Fun());
	if (scene==3)	StartCoroutine(msg2Fun());
}
/// <summary>
/// The hint shows 5 s after start and hides 4 s later: Start hid its Text, which is enabled again here.
/// </summary>
public IEnumerator  msg1Fun(){ // message after 5 secs
	yield return new WaitForSeconds (5);
	msg1.GetComponent<Text>().enabled = true;
	yield return new WaitForSeconds (4);
	msg1.GetComponent<Text>().enabled = false;
}
/// <summary>
/// Same timing as msg1Fun, for the scene 3 hint.
/// </summary>
public IEnumerator  msg2Fun(){
	yield return new WaitForSeconds (5);
	msg2.GetComponent<Text>().enabled = true;
	yield return new WaitForSeconds (4);
	msg2.GetComponent<Text>().enabled = false;
}
public void  saved(){
	blinkerFun();
	// health grows before the win check, so the test sees the new value; winning needs health
	// strictly above half the screen width, which is the full box.
	health += healthPercent;	Rect box = healthIn.pixelInset; box.width = health; healthIn.pixelInset = box;
	GameObject aa;
	aa = (GameObject) Instantiate(savedFishSnd, transform.position,transform.rotation);
	// The sound object is removed after 2 seconds, so saves do not pile up copies.
	Destroy(aa, 2);
	if (health > Screen.width/2)	controller.SendMessage("winF");
}
public void  savedNot(){
	health -= healthPercent;	Rect box = healthIn.pixelInset; box.width = health; healthIn.pixelInset = box;
	// health is clamped at zero before loseF is sent, so the bar never gets a negative width.
	if (health<=0){
		health = 0;
		controller.SendMessage("loseF");
	}
}
public void LateUpdate(){
}
public void  blinkerFun(){
}

public void OnGUI(){
	// The toggle is hidden while a scroll panel is open: guiFishF, newTankF and bubbleBtn clear
	// spongBubVis and closeScroller sets it again.
	if (spongBubVis ==true)
	{
		// While the net is active (btnF true) the button shows the sponge style, and tapping swaps
		// the active object and points the camera's tar at the new one.
		if (btnF==true){
			if (GUI.Button(new Rect(ww/0.33f, ww/0.25f,Screen.width/r,Screen.width/r),
				" ",withSponge)){
				btnF = false;	fishNet.SetActive(false);
				sponge.SetActive(true);
				camm.GetComponent<camF>().tar = sponge;
				Btn3Snd();
			}
		}
		else{
			if (GUI.Button(new Rect(ww/0.33f, ww/0.25f,Screen.width/r,Screen.width/r),
				" ",withoutSponge)){
				btnF = true;	fishNet.SetActive(true);
				sponge.SetActive(false);
				camm.GetComponent<camF>().tar = fishNet;
				Btn3Snd();
			}
		}
	}

	// Only a volume of exactly 1 counts as on; any other value shows the off style, and tapping it
	// restores full volume. The button is a square of side ww/3 in the top-right corner, e.g. 66
	// pixels at x 734 on an 800-pixel-wide screen.
	if(AudioListener.volume == 1){
		if (GUI.Button(new Rect(Screen.width-ww/3, 0, ww/3, ww/3),
			" ",sndOn)){
			AudioListener.volume = 0;
		}
	}
	else{
		if (GUI.Button(new Rect(Screen.width-ww/3, 0, ww/3, ww/3),
			" ",sndOff)){
			AudioListener.volume = 1;
		}
	}
}

public void  guiFishF(){
	// scrolT and scrolF record which panel is open; closeScroller sets both back to true.
	scrollerFishes.SetActive(true);		scrolT=false;
	StartCoroutine(bubbleBtn());
	Btn3Snd();
	closeScrol.SetActive(true);
	spongBubVis = false;
}
public void  newTankF(){
	scrollerTank.SetActive(true);	scrolF=false;
	StartCoroutine(bubbleBtn());
	Btn3Snd();
	closeScrol.SetActive(true);
	spongBubVis = false;
}

public void andr(){
	if (Input.touches.Length <= 0) return;
	for (int i=0;i<Input.touchCount;i++){
		if(Input.GetTouch(i).phase == TouchPhase.Began && btnF==true){
		}
		if (Input.GetTouch(i).phase == TouchPhase.Ended){
		}
	}
}

public void  closeScroller(){
	closeScrol.SetActive(false);
	// Both panels are checked, so closing works whichever of guiFishF or newTankF opened one.
	if (scrollerFishes.active == true)
		scrollerFishes.SetActive(false);
	if (scrollerTank.active == true)
		scrollerTank.SetActive(false);
	follow.GetComponent<followF>().enabled = true;
	spongBubVis = true;
	scrolF = true;
	scrolT = true;
	shark.GetComponent<sharkF>().sharkSwim = true;
	Btn3Snd();
	// Time runs at normal speed again once the panel closes.
	Time.timeScale = 1;
}
public IEnumerator  bubbleBtn(){ // stop cam move, so can scroll
	follow.GetComponent<followF>().enabled = false;
	spongBubVis = false;
	shark.GetComponent<sharkF>().sharkSwim =false;
	yield return new WaitForSeconds(0.1f);
	Vector3 pos = camm.transform.position; pos.y = -6; camm.transform.position = pos;
}


public void  Btn3Snd(){
	GameObject aa;
	// Each button press spawns a sound object at this object's position that is removed after 2
	// seconds.
	aa = (GameObject) Instantiate(btnSnd, transform.position,transform.rotation);
	Destroy(aa, 2);
}
}
