/*
 * Drives the shark: it patrols left and right, veers off walls, turns on a target while feeding,
 * and can leap while blowing nearby fish apart. Start picks the swim speed from interSceneF's
 * scene and finds the target object "jumbling". Update advances the incre cycle that alternates
 * patrol headings, and LateUpdate then clamps the position. sharkNoseF sets food and calls
 * striveFun, and sharkJumpFun starts the leap, which hands over to swimming once slow runs out.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class sharkF : MonoBehaviour {

	public GameObject interScene;
	public int scene;
	public bool turnL;
	public bool turnR;
	public bool turnU;
	public int incre;
	public GameObject tar;
	public int rdm;
	public float rdmLimit;
	public GameObject sharkNose;
	public bool food;
	public bool fol;
	public float spd;
	public bool striving;
	public bool sharkJump;
	public bool sharkSwim;
	public float slow;
	public bool startDisturbance;
	public GameObject fishnet;
	public GameObject sndSharkJump;
	public bool jumpSndTrig;
	public ParticleEmitter bubblesSahark;	
	private Transform myT;
	public float radius;
	public float power;	
	public GameObject[] fishes;
	public int t;
	
	public virtual void Start (){
		myT = transform;
		fishnet = GameObject.Find ("fishnet");
		interScene =GameObject.Find("interScene");
		scene = interScene.GetComponent<interSceneF>().scene;		
		// Scenes 1-2 give speed 10, 3-4 give 16, 5-6 give 20, and 7 or above give 25; any other
		// scene keeps the Inspector value.
		if(scene == 1 || scene == 2)spd = 10;
		if(scene == 3 || scene == 4)spd = 16;
		if(scene == 5 || scene == 6)spd = 20;
		if(scene == 7 || scene >= 8)spd = 25;
		sharkSwim = false;
		sharkJump = false;
		slow = 25;
		tar = GameObject.Find ("jumbling");
		radius = 30;
		power = 75;		
	}
	
	/// <summary>
	/// Sends bounce to every object tagged allFishes, then pushes each rigidbody within radius 30
	/// of the shark with force 75 and no upward modifier.
	/// </summary>
	public virtual void explodeFishes(){
		t = 5;
		fishes =  GameObject.FindGameObjectsWithTag("allFishes");
		for(int i = 0; i < fishes.Length; i++) if(fishes[i].gameObject != null)fishes[i].SendMessage("bounce");
		Vector3 explosionPos = myT.position;
		Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);
		foreach (Collider hit in colliders) 
		{
			var rb = hit.GetComponent<Rigidbody>();
			if(rb != null)rb.AddExplosionForce(power, explosionPos, radius, 0);
		}			
	}
	
	public virtual void Update () {		
		// The fractional part of the sum is dropped each frame by the int cast, and once incre
		// passes 600 it wraps to 0.
		incre = (int)(incre + 150 * Time.deltaTime);
		if(incre > 600)incre = 0;
		// The else belongs to the inner slow test, so it runs only while sharkJump is set;
		// starting from slow 25 and losing 13 per second, the leap lasts about 1.9 seconds before
		// swimming takes over.
		if(sharkJump)if(slow > 0){
			slow -= 13 * Time.deltaTime;
			myT.Translate(0, 0, Time.deltaTime * slow);
			myT.Rotate(Time.deltaTime * -15, 0, 0);			
		} else {
			sharkJump = false;
			sharkSwim = true;
			bubblesSahark.emit = false;
		}
		if(sharkSwim){
			Quaternion turnLeft = Quaternion.Euler (Vector3.up * 180);
			Quaternion turnRight = Quaternion.Euler (Vector3.up * 0);
			Quaternion upDown = Quaternion.Euler (Vector3.up * -90);
			Quaternion forWard = Quaternion.Euler (Vector3.right * -90);	
			// These slerps run in sequence, so when several flags are set each one starts from the
			// rotation the previous one produced.
			if (turnL)myT.rotation = Quaternion.Slerp(myT.rotation, turnLeft, 5 * Time.deltaTime);
			if (turnR)myT.rotation = Quaternion.Slerp(myT.rotation, turnRight, 5 * Time.deltaTime);
			if (turnU)myT.rotation = Quaternion.Slerp(myT.rotation, upDown, 5 * Time.deltaTime);			
			if (striving)myT.Translate(0, 0, Time.deltaTime * 0);
			if (!striving)myT.Translate(0, 0, Time.deltaTime * spd);
			if (food)	{
				Quaternion animLook = Quaternion.LookRotation(tar.transform.position - myT.position);
				myT.rotation = Quaternion.Slerp(myT.rotation, animLook, 9 * Time.deltaTime);			
			}
			if (!food)	{
				// Patrol: incre below 200 heads left, 200 to 400 heads right, and above 400 heads
				// at tar.
				if (incre < 200)myT.rotation = Quaternion.Slerp(myT.rotation, turnLeft, 5 * Time.deltaTime);
				if (incre >= 200 && incre <= 400)myT.rotation = Quaternion.Slerp(myT.rotation, turnRight, 5 * Time.deltaTime);
				if (incre > 400){
					Quaternion jump = Quaternion.LookRotation(tar.transform.position - myT.position);
					myT.rotation = Quaternion.Slerp(myT.rotation, jump, 5 * Time.deltaTime);
				}			
			}
		}
	}

	public virtual void LateUpdate () {
		// Runs after Update's movement: x is pinned at local -5, y is held between -12 and 2 only
		// while swimming so the leap can leave that band, and z stays between -27.5 and 2.5.
		Vector3 localPos = myT.localPosition;
		localPos.x = -5;
		myT.localPosition = localPos;
		Vector3 pos;
		if(sharkSwim)	{
			if(myT.position.y > 2)	{ pos = myT.position; pos.y = 2; myT.position = pos; }
			if(myT.position.y < -12)	{ pos = myT.position; pos.y = -12; myT.position = pos; }
		} //*important for robustness which control clipping fish and shark	
		if(myT.position.z <= -27.5f)	{ pos = myT.position; pos.z = -27.5f; myT.position = pos; }
		if(myT.position.z >= 2.5f)	{ pos = myT.position; pos.z = 2.5f; myT.position = pos; }
	}
	
	public virtual void rdmFun(){
		// Random.Range with int arguments excludes the upper bound, so rdm is 1 to 9.
		rdm = UnityEngine.Random.Range(1, 10);
		rdmLimit = 0;		
	}	
	
	/// <summary>
	/// Runs as a coroutine so a wall can raise its turn flag for one second; wallD raises turnU
	/// just as wallU does, and backNet flips the heading between yaw 0 and 180.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter (Collider other) {		
		if (other.gameObject.name == "wallU") {
			turnU = true;
			yield return new WaitForSeconds(1);
			turnU = false;
		}	
		if (other.gameObject.name == "wallL") {
			turnL = true;
			yield return new WaitForSeconds(1);
			turnL = false;
		}	
		if (other.gameObject.name == "wallR") {
			turnR = true;
			yield return new WaitForSeconds(1);
			turnR = false;
		}	
		if (other.gameObject.name == "wallD") {
			turnU = true;
			yield return new WaitForSeconds(1);
			turnU = false;
		}	
		if (other.gameObject.name == "backNet") {
			Vector3 angles = myT.localEulerAngles;
			if(myT.localEulerAngles.y < 180)
				angles.y = 180;
			else
				angles.y = 0;
			myT.localEulerAngles = angles;
		}
	}
	
	public virtual IEnumerator sharkJumpFun(){
		yield return new WaitForSeconds(1);
		GameObject spawnSoundShar = (GameObject)Instantiate(sndSharkJump, myT.position, myT.rotation);
		Destroy(spawnSoundShar, 2);				
		sharkJump = true;
		explodeFishes();
	}
	
	/// <summary>
	/// Stops forward motion for half a second and resets incre, so the patrol cycle restarts from
	/// the left-heading phase.
	/// </summary>
	public virtual IEnumerator striveFun(){
		striving = true;
		GetComponent<Animation>().Play("strive");
		incre = 0;
		yield return new WaitForSeconds(0.5f);
		striving = false;
		GetComponent<Animation>().Play("swim");		
	}
	
	public virtual IEnumerator eat(){
		GetComponent<Animation>().Play("food");
		yield return new WaitForSeconds(0.1f);
		food = false;
	}
	
	public virtual void Awake () {
		GetComponent<Animation>()["swim"].speed = 0.3f;
		GetComponent<Animation>()["foodL"].speed = 0.2f;
		GetComponent<Animation>()["food"].speed = 0.2f;
		GetComponent<Animation>()["strive"].speed = 1f;
		GetComponent<Animation>()["jump"].speed = 0.1f;
	}
}
