/*
 * Eases this object toward the "follow" object each frame at a rate of 15 times the frame time,
 * keeping its x fixed at -5.5.
 */
using UnityEngine;
using System;

[Serializable]
public class spongeF : MonoBehaviour {
	
	public float rotateSpeed = 20f;
	public float hitdist = 28;
	public int depth;
	public Camera cam;
	public GameObject follow;
	public int spd;
	private Transform myT;
	
	public virtual void Start (){
		depth = 7;
		follow = GameObject.Find("follow");
		spd = 15;
		myT = transform;
	}

	public virtual void Update () {
		myT.position = Vector3.Lerp(myT.position, follow.transform.position, Time.deltaTime * spd);	
		Vector3 position = myT.position;
		position.x = -5.5f;
		myT.position = position;
	}
	
	public virtual void Main () {	
	}
}
