/*
 * Handles what the shark's nose touches: a strive trigger tears the fishnet and makes the shark
 * strain, and a fish triggers one bite. Start sizes the capsule collider and the bite cooldown brk
 * from interSceneF's scene.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class sharkNoseF : MonoBehaviour {
	
	public GameObject interScene;
	public int scene;
	public bool food;
	public GameObject shark;
	public GameObject blood4mfishes;
	public GameObject fishnet;
	public bool eatingInterval;
	public GameObject gulpSnd;
	public GameObject netTear;
	private Transform myT;
	public GameObject bub;
	public float brk;
	public GameObject gui;
	
	public virtual void Start () {
		interScene =GameObject.Find("interScene");
		scene = interScene.GetComponent<interSceneF>().scene;	
		fishnet = GameObject.Find("fishnet");
		shark = GameObject.Find("shark");				
		eatingInterval = true;
		gui = GameObject.Find("gui");
		myT = transform;
		// Harder scenes give a longer nose collider and a shorter cooldown: 1.5 and 2 s for scenes
		// 1-2, 2.25 and 0.75 s for 3-4, 3 and 0.1 s for 5-6, 3.75 and 0.1 s from 7.
		if(scene == 1 || scene == 2){
			GetComponent<CapsuleCollider>().height = 1.5f;	
			brk = 2;
		}
		if(scene == 3 || scene == 4){
			GetComponent<CapsuleCollider>().height = 2.25f;
			brk = 0.75f;
		}
		if(scene == 5 || scene == 6){
			GetComponent<CapsuleCollider>().height = 3;
			brk = 0.1f;
		}			
		if(scene == 7 || scene >= 8){
			GetComponent<CapsuleCollider>().height = 3.75f;
			brk = 0.1f;
		}			
	}

	public virtual IEnumerator OnTriggerEnter(Collider other) {
		if (other.gameObject.name == "strive") {            
			shark.SendMessage("striveFun");            
			fishnet.GetComponent<Animation>().Play("tear");
			fishnet.GetComponent<netF>().teared = true;
			GameObject spawnNetTear = (GameObject)Instantiate(netTear, myT.position, myT.rotation);
			Destroy(spawnNetTear, 2);
			// teared stays true for one second before the net plays its stitched animation.
			yield return new WaitForSeconds(1);
			fishnet.GetComponent<netF>().teared = false;
			fishnet.GetComponent<Animation>().Play("stichedNet");
		}        
		// eatingInterval blocks further bites for 0.25 s plus brk, which is 2.25 s in scene 1, and
		// savedNot goes to gui only when that lockout ends.
		if (other.gameObject.tag == "allFishes" && eatingInterval) {            
			eatingInterval = false;                                
			GameObject spawnSoundF = (GameObject)Instantiate(gulpSnd, myT.position, myT.rotation);
			Destroy(spawnSoundF, 2);                
			shark.GetComponent<sharkF>().food = true;                
			shark.GetComponent<Animation>().Play("food");
			Instantiate(blood4mfishes, transform.position, transform.rotation);            
			yield return new WaitForSeconds(0.25f);            
			Instantiate(bub, myT.position, myT.rotation);           
			shark.GetComponent<sharkF>().food = false;                
			shark.GetComponent<Animation>().Play("swim");                
			yield return new WaitForSeconds(brk);
			eatingInterval = true;
			gui.SendMessage("savedNot");
		}
	}	
		
	public virtual void Main () {
	}
}
