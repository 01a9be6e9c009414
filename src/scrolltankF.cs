/*
 * Lays out a strip of eight level tiles over a wide background, lets a touch drag slide the strip,
 * and turns a tap on a tile into a level choice. Update resizes and repositions every tile each
 * frame from the current screen height, then reads touches, and andr hit-tests new touches against
 * the tiles. A chosen tile writes its number into interSceneF's scene and bgNo, which the shark
 * scripts read in their Start, and snd spawns newTank and loads "letfishlive" after half a second.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class scrolltankF : MonoBehaviour {

	public GUITexture bg;
	public GUITexture t1;
	public GUITexture t2;
	public GUITexture t3;
	public GUITexture t4;
	public GUITexture t5;
	public GUITexture t6;
	public GUITexture t7;
	public GUITexture t8;
	public GameObject ctr;
	public GameObject interScene;
	public int scene;
	private Transform myT;
	public float gap;
	public float gapC;
	private GUITexture cur;
	public GameObject newTank;

	public virtual void Start () {
		ctr = GameObject.Find("controller");
		myT = transform;
		interScene =GameObject.Find("interScene");
		scene = interScene.GetComponent<interSceneF>().scene;		
		// The background spans eight screen widths and a quarter of the screen height, starting a
		// quarter of the way up; on a 1000-pixel-high screen it covers y 250 to 500.
		Rect bgInset = bg.pixelInset;
		bgInset.width =  Screen.width*8;
		bgInset.height =  Screen.height/4;
		bgInset.x = 0;
		bgInset.y = Screen.height/4;	
		bg.pixelInset = bgInset;
	}
	
	public virtual void Update () {
		if(Input.GetKeyDown(KeyCode.Space))tF4();//test
		// Tiles are squares whose side is one fifth of the screen height, using integer division,
		// so a 1000-pixel screen gives 200.
		int size = Screen.height/5;
		Rect inset = this.t8.pixelInset;
		inset.height = inset.width = size;
		this.t8.pixelInset = inset;
		inset = this.t7.pixelInset;
		inset.height = inset.width = size;
		this.t7.pixelInset = inset;
		inset = this.t6.pixelInset;
		inset.height = inset.width = size;
		this.t6.pixelInset = inset;
		inset = this.t5.pixelInset;
		inset.height = inset.width = size;
		this.t5.pixelInset = inset;
		inset = this.t4.pixelInset;
		inset.height = inset.width = size;
		this.t4.pixelInset = inset;
		inset = this.t3.pixelInset;
		inset.height = inset.width = size;
		this.t3.pixelInset = inset;
		inset = this.t2.pixelInset;
		inset.height = inset.width = size;
		this.t2.pixelInset = inset;
		inset = this.t1.pixelInset;
		inset.height = inset.width = size;
		this.t1.pixelInset = inset;
		this.gap = size;
		// All tiles share one bottom edge at the screen height divided by 3.5, about 285.7 for
		// 1000 pixels.
		float top = (float)(Screen.height / 3.5);
		inset = this.t8.pixelInset; inset.y = top; this.t8.pixelInset = inset;
		inset = this.t7.pixelInset; inset.y = top; this.t7.pixelInset = inset;
		inset = this.t6.pixelInset; inset.y = top; this.t6.pixelInset = inset;
		inset = this.t5.pixelInset; inset.y = top; this.t5.pixelInset = inset;
		inset = this.t4.pixelInset; inset.y = top; this.t4.pixelInset = inset;
		inset = this.t3.pixelInset; inset.y = top; this.t3.pixelInset = inset;
		inset = this.t2.pixelInset; inset.y = top; this.t2.pixelInset = inset;
		inset = this.t1.pixelInset; inset.y = top; this.t1.pixelInset = inset;
		// Left edges follow gap/4 * (1 + 5k) for tile k from 0 to 7, so each tile is gap wide with
		// a quarter-gap space between tiles; with gap 200 they fall at 50, 300, 550 and on to
		// 1800.
		inset = this.t1.pixelInset; inset.x = this.gap / 4f; this.t1.pixelInset = inset;
		inset = this.t2.pixelInset; inset.x = this.gap / 4f * 6f; this.t2.pixelInset = inset;
		inset = this.t3.pixelInset; inset.x = this.gap / 4f * 11f; this.t3.pixelInset = inset;
		inset = this.t4.pixelInset; inset.x = this.gap / 4f * 16f; this.t4.pixelInset = inset;
		inset = this.t5.pixelInset; inset.x = this.gap / 4f * 21f; this.t5.pixelInset = inset;
		inset = this.t6.pixelInset; inset.x = this.gap / 4f * 26f; this.t6.pixelInset = inset;
		inset = this.t7.pixelInset; inset.x = this.gap / 4f * 31f; this.t7.pixelInset = inset;
		inset = this.t8.pixelInset; inset.x = this.gap / 4f * 36f; this.t8.pixelInset = inset;
		// Only the first touch drags the strip, at one unit per second whatever the finger's
		// speed; a rightward or zero delta moves this transform left, and a leftward one moves it
		// right.
		if (Input.touchCount > 0)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				Vector2 deltaPosition = Input.GetTouch(0).deltaPosition;
				if (deltaPosition.x >= 0f)
				{
					myT.Translate(Vector3.right * -1f * Time.deltaTime);
				}
				else if (deltaPosition.x <= 0f)
				{
					myT.Translate(Vector3.left * -1f * Time.deltaTime);
				}
			}
		}
		this.andr();
	}
	
	/// <summary>
	/// Checks every touch that began this frame against all eight tiles; a touch over overlapping
	/// tiles triggers each of them in order t1 to t8, and cur ends as the last one hit.
	/// </summary>
	public virtual void andr(){
		if(Input.touches.Length <= 0) return;
		{
			int num = 0;
			int touchCount = Input.touchCount;
			while (num < touchCount)
			{
				if (Input.GetTouch(num).phase == TouchPhase.Began)
				{
					if (this.t1.HitTest(Input.GetTouch(num).position))
					{
						tF1();
						cur = t1;
					}
					if (t2.HitTest(Input.GetTouch(num).position))
					{
						tF2();
						cur = t2;
					}
					if (t3.HitTest(Input.GetTouch(num).position))
					{
						tF3();
						cur = t3;
					}
					if (t4.HitTest(Input.GetTouch(num).position))
					{
						tF4();
						cur = t4;
					}
					if (t5.HitTest(Input.GetTouch(num).position))
					{
						tF5();
						cur = t5;
					}
					if (t6.HitTest(Input.GetTouch(num).position))
					{
						tF6();
						cur = t6;
					}
					if (t7.HitTest(Input.GetTouch(num).position))
					{
						tF7();
						cur = t7;
					}
					if (t8.HitTest(Input.GetTouch(num).position))
					{
						tF8();
						cur = t8;
					}
				}
				num++;
			}
		}
	}
	
	/// <summary>
	/// Each tF method starts the load coroutine and then stores its own number as both scene and
	/// bgNo, in the same frame and well before snd loads the next level.
	/// </summary>
	public virtual void tF1(){
		StartCoroutine(snd());
		interScene.GetComponent<interSceneF>().scene = 1;
		interScene.GetComponent<interSceneF>().bgNo = 1;
	}
	
	public virtual void tF2(){
		StartCoroutine(snd());
		interScene.GetComponent<interSceneF>().scene = 2;
		interScene.GetComponent<interSceneF>().bgNo = 2;
	}
	
	public virtual void tF3(){
		StartCoroutine(snd());
		interScene.GetComponent<interSceneF>().scene = 3;
		interScene.GetComponent<interSceneF>().bgNo = 3;
	}
	
	public virtual void tF4(){
		StartCoroutine(snd());
		interScene.GetComponent<interSceneF>().scene = 4;
		interScene.GetComponent<interSceneF>().bgNo = 4;
	}
	
	public virtual void tF5(){
		StartCoroutine(snd());
		interScene.GetComponent<interSceneF>().scene = 5;
		interScene.GetComponent<interSceneF>().bgNo = 5;
	}
	
	public virtual void tF6(){
		StartCoroutine(snd());
		interScene.GetComponent<interSceneF>().scene = 6;
		interScene.GetComponent<interSceneF>().bgNo = 6;
	}
	
	public virtual void tF7(){
		StartCoroutine(snd());
		interScene.GetComponent<interSceneF>().scene = 7;
		interScene.GetComponent<interSceneF>().bgNo = 7;
	}
	
	public virtual void tF8(){
		StartCoroutine(snd());
		interScene.GetComponent<interSceneF>().scene = 8;
		interScene.GetComponent<interSceneF>().bgNo = 8;
	}
	
	/// <summary>
	/// Spawns newTank at this object's pose, waits half a second, then loads the level by name;
	/// several taps inside that window start several coroutines, and each one spawns and loads.
	/// </summary>
	public virtual IEnumerator snd(){
		Instantiate (newTank, transform.position, transform.rotation);
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel ("letfishlive");
		
	}
	
	public virtual void LateUpdate () {
	}
	
	public virtual void Main () {
	}
}
