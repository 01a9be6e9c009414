/*
 * Sizes two GUITexture health bars to half the screen width and a 55th of its height, offset a
 * quarter width from the left. Each frame it redraws the inner bar's width from health. Health
 * starts equal to that pixel width, so the damage methods subtract fixed fractions of it and
 * plus20 adds a quarter.
 */
using UnityEngine;

public partial class guiT : MonoBehaviour {
	public GUITexture healthIn;
	public GUITexture healthOut;
	public float health;
	public float hPer;
	public float fullH;
	public GameObject controller;
	public float ht;
	public int maxH;
	public GameObject hero;
	// Use this for initialization
	void Start () {
		controller = GameObject.Find("controller");
		hero = GameObject.Find("hero");
		int hx = Screen.width/2;
	
		Rect pos4 = healthIn.pixelInset;
		pos4.width = hx;
		healthIn.pixelInset = pos4;
	
		Rect pos5 = healthOut.pixelInset;
		pos5.width = hx;
		healthOut.pixelInset = pos5;
	
		// Integer division means hx drops any odd pixel, and both health and maxH start at this
		// width.
		maxH = (int)(health = hx);
	
	
		int hy = Screen.height/55;
		Rect pos6 = healthIn.pixelInset;
		pos6.height = hy;
		healthIn.pixelInset = pos6;
		Rect pos7 = healthOut.pixelInset;
		pos7.height = hy;
		healthOut.pixelInset = pos7;
		int w1 = Screen.width/4;
		Rect pos = healthIn.pixelInset;
		pos.x = w1;
		healthIn.pixelInset = pos;
		Rect pos1 = healthOut.pixelInset;
		pos1.x = w1;
		healthOut.pixelInset = pos1;
		fullH = health;
		// hPer is 1/75 of full health. On a 1280-wide screen, health is 640 and hPer about 8.53,
		// so 75 minus2 calls empty the bar.
		hPer = health/75;
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		Rect pos4 = healthIn.pixelInset;
		pos4.width = health;
		healthIn.pixelInset = pos4;
		// The F and G keys apply minus2 and minus10 directly from the keyboard.
		if(Input.GetKeyDown("f"))minus2();
		if(Input.GetKeyDown("g"))minus10();
	}
	public virtual void plus20 () {
	health = health + fullH/4;
	wlF();
	}
	public virtual void minus2 () {
		health = health - hPer ;
		wlF();
	}
	public virtual void minus10 () {
	health = health - hPer*2;
	wlF();
	}
	public virtual void minus20 () {
	health = health - hPer*2 ;
	wlF();
	}
	public virtual void Main () {}
}
