/*
 * Drives a walking hero with a Rigidbody: FixedUpdate pushes it forward each physics step, and
 * Update turns it with torque from the arrow keys or from leftRight, which androidFun sets from
 * horizontal touch drags. Update also casts a short ray ahead and sets frameHit when the ray meets
 * an object named frame; this stops the forward push, and turning then knocks the hero backward.
 * OnTriggerEnter reacts to doors, healers, lightning, mud, the goal and coins. Healers pause the
 * hero and open doors within 7 units. Lightning and mud start fall, and the goal stops the hero.
 * Both the goal and fall set completed, switch cam1 to orbit camAim, and then send winF or loseF
 * to controller.
 */
using UnityEngine;
using System.Collections;

public class heroS : MonoBehaviour {
	private Transform myT;
	private Vector2 fp; 
	private Vector2 lp;
	/// <summary>
	/// 0 means no touch turn, 1 turns left and 2 turns right; androidFun sets it and resets it to 0
	/// when a touch ends.
	/// </summary>
	public int  leftRight ;
	/// <summary>
	/// Once true, FixedUpdate stops writing velocity; the goal trigger and fall both set it.
	/// </summary>
	public  bool completed ;
	public GameObject  controller;
	public GameObject  camAim;
	public GameObject  cam1 ;
	public  bool ragdoll ;
	private float speedMove;
	public GameObject points;
	public GameObject[]  closedDoors ;
	/// <summary>
	/// Goes up on each frame a right turn is applied, down for a left turn, and up once per
	/// lightning hit; this class changes it but never reads it.
	/// </summary>
	public int t;
	public GameObject winSnd;
	public GameObject loseSnd;
	public GameObject   doorOpenSnd;
	public GameObject   healingSnd;
	public GameObject   mudSnd;
	public GameObject   shockSnd;
	public GameObject   doorOpenMany;
	public GameObject   coinsSnd;
	public int[]  ro ;
	public RaycastHit  hit ;
	public Vector3  fwd ;
	/// <summary>
	/// True once the forward ray meets an object named frame; while set, FixedUpdate gives no
	/// forward push.
	/// </summary>
	public  bool frameHit ;
	/// <summary>
	/// Not set in this class; when true it also blocks FixedUpdate's forward push.
	/// </summary>
	public   bool fanHit ;
    public GameObject[] lightnings;

	public virtual void  Start (){
		myT = transform;
		controller = GameObject.Find("controller");
		camAim = GameObject.Find("camAim");
		cam1 = GameObject.Find("cam1");
		completed = false;
		ragdoll = false;
		speedMove = 6;
		ro[0] = 0;
		ro[1] = 65;
		ro[2] = 120;
		ro[3] = 180;
		ro[4] = 220;
		ro[5] = 300;
		// Random.Range with int bounds excludes the upper bound, so 6 lets any of ro[0]..ro[5] be
		// picked. ro must be sized at least 6 in the inspector or the assignments above throw.
		var rt = ro[Random.Range(0,6)];
		var rot = transform.localEulerAngles;
		// The heading is set as the Euler angle about y, in degrees.
		rot.y = rt;
		transform.localEulerAngles = rot;
		fwd = myT.TransformDirection(Vector3.forward);
	}
	
	public virtual void  begin (){
		GetComponent<AudioSource>().Play();
		GetComponent<Animation>().Play("walk");
	}
	
	public virtual void  Update (){
		if(ragdoll == true) return;
		// Torque is added on every frame the input holds, so holding both arrows applies +90 and
		// -90, and they cancel out.
		if(Input.GetKey(KeyCode.RightArrow) == true ||leftRight == 2){
			GetComponent<Rigidbody>().AddTorque(Vector3.up*90);
			t++;
		}
		if(Input.GetKey(KeyCode.LeftArrow) == true || leftRight == 1){
			GetComponent<Rigidbody>().AddTorque(Vector3.up*-90);
			t--;
		}
		// androidFun runs after the torque checks, so a new swipe's leftRight only takes effect on
		// the next frame.
		androidFun();
		// While an arrow key is held against a frame, the hero is thrown back at 50 units per
		// second and frameHit is cleared. The push then happens once, until the ray hits again.
		if(Input.GetKey(KeyCode.RightArrow) == true||Input.GetKey(KeyCode.LeftArrow) == true)  if(frameHit == true){
			GetComponent<Rigidbody>().velocity = myT.forward*-50;
			frameHit = false;
		}
		if(leftRight != 0 && frameHit == true) GetComponent<Rigidbody>().velocity = myT.forward*-50;
		fwd = myT.TransformDirection (Vector3.forward);
		// Raising y by 0.5 tilts the ray upward from the pivot, so it probes ahead and above
		// within 1.5 units.
		fwd.y += 0.5f;
		if (Physics.Raycast (transform.position, fwd, out hit, 1.5f)) {
			Debug.DrawRay (myT.position, fwd * 1.5f, Color.blue);
			if(hit.collider.gameObject.name == "frame"){
				frameHit = true;
				Debug.DrawRay (myT.position, fwd * 1.5f, Color.red);
			}
		} else {
			Debug.DrawRay (myT.position, fwd * 2, Color.green);
			// Only a miss clears frameHit; a hit on anything not named frame leaves it as it was.
			frameHit = false;
		}
	}

	public virtual void  FixedUpdate (){
		// Velocity is overwritten on every step rather than added to, so other forces cannot build
		// speed while walking.
		if(completed == false && frameHit == false && fanHit == false) GetComponent<Rigidbody>().velocity =  myT.forward*speedMove;
	}
	
	public virtual void  walkFun (){
	}

	public virtual void  LateUpdate (){
		var pos = transform.position;
		// LateUpdate runs after Update and animation each frame, so zeroing y here keeps the hero
		// on the y = 0 plane.
		pos.y = 0;
		transform.position =  pos;
	}
	
	/// <summary>
	/// Returning IEnumerator makes Unity run this handler as a coroutine, so its waits pause only
	/// this call. The checks run in order, so an object that matches several branches gets each
	/// response.
	/// </summary>
	public IEnumerator  OnTriggerEnter ( Collider other  ){
		if(other.gameObject.name == "door"){
			var sfx = Instantiate(doorOpenSnd,myT.position,myT.rotation);
			Destroy(sfx,1);
			other.SendMessage("openF");
		}
		if(other.gameObject.tag == "healing"){
			var sfx2 = Instantiate(healingSnd,myT.position,myT.rotation);
			Destroy(sfx2,1);
			// Doors are gathered at touch time, and the list is kept in closedDoors.
			closedDoors  = GameObject.FindGameObjectsWithTag("door");
			// Kinematic keeps physics from moving the hero during the pause; it is turned back off
			// after the walk clip resumes.
			GetComponent<Rigidbody>().isKinematic = true;
			GetComponent<Animation>().Play("stand");
			yield return new WaitForSeconds(0.5f);
			other.SendMessage("hTouch");
			for(var i = 0; i < closedDoors .Length; i++){
				var dist = Vector3.Distance(closedDoors[i].transform.position,myT.position);
				// Distance is measured from pivot to pivot and must be strictly under 7: a door
				// 6.9 away opens, one 7 away does not.
				if(dist < 7) closedDoors[i].SendMessage("openByhealer");
			}
			var sfx3 = Instantiate(doorOpenMany,myT.position,myT.rotation);
			Destroy(sfx3,2);
			yield return new WaitForSeconds(0.25f);
			GetComponent<Animation>().Play("walk");
			GetComponent<Rigidbody>().isKinematic = false;
		}
		if(other.gameObject.tag == "lightning"){
			Instantiate(shockSnd,myT.position,myT.rotation);
			t++;
			StartCoroutine(fall());
		}
		if(other.gameObject.name == "mudFloor"){
			// During this wait completed is still false, so the hero keeps walking onto the mud
			// before it falls.
			yield return new WaitForSeconds(0.5f);
			GetComponent<AudioSource>().Stop();
			Instantiate(mudSnd,myT.position,myT.rotation);
			StartCoroutine(fall());
		}
		if(other.gameObject.name == "winer"){
			GetComponent<AudioSource>().volume = 0;
			Instantiate(winSnd,myT.position,myT.rotation);
			cam1.GetComponent<SmoothFollowS>().enabled = false;
			cam1.GetComponent<lookAtS>().enabled = true;
			var aimPos = camAim.transform.localPosition;
			aimPos.y = 1;
			camAim.transform.localPosition = aimPos;
			aimPos = camAim.transform.localPosition;
			aimPos.z = 0;
			camAim.transform.localPosition = aimPos;
			cam1.transform.parent = camAim.transform;
			var camPos = cam1.transform.localPosition;
			// camAim's local z was just set to 0, so cam1 ends up at local z -3, 3 units behind
			// it.
			camPos.z =  camAim.transform.localPosition.z - 3;
			cam1.transform.localPosition = camPos;
			GetComponent<Rigidbody>().velocity = Vector3.zero;
			yield return new WaitForSeconds(0.25f);
			GetComponent<Animation>().Play("win");
			// completed is only set after the 0.25 s wait; until then FixedUpdate overwrites the
			// zeroed velocity.
			completed = true;
			yield return new WaitForSeconds(0.5f);
			controller.SendMessage("winF");
		}
		if(other.gameObject.name == "coin"){
			var coinSound = Instantiate(coinsSnd,myT.position,myT.rotation);
			Destroy(coinSound,1.5f);
		}
	}

	public virtual void  closeAllOpenedDoors (){
		for(var i = 0; i < closedDoors .Length; i++) if(closedDoors[i] != null){
		}
	}

	
	public IEnumerator  fall (){
		// deleteOthers is started first, so lightning objects are collected before the hero's
		// state changes.
		StartCoroutine(deleteOthers());
		completed = true;
		GetComponent<AudioSource>().volume = 0;
		GetComponent<Rigidbody>().velocity = Vector3.zero;
		// Removing the Rigidbody before disabling Animation lets the ragdoll bodies take over.
		// Update stops once ragdoll is set, so it no longer reaches the Rigidbody.
		Destroy(GetComponent<Rigidbody>());
		cam1.GetComponent<SmoothFollowS>().enabled = false;
		cam1.GetComponent<lookAtS>().enabled = true;
		var aimPos = camAim.transform.localPosition;
		aimPos.y = 1;
		camAim.transform.localPosition = aimPos;
		aimPos = camAim.transform.localPosition;
		aimPos.z = 0;
		camAim.transform.localPosition = aimPos;
		cam1.transform.parent = camAim.transform;
		var camPos = cam1.transform.localPosition;
		camPos.z =  camAim.transform.localPosition.z - 3;
		cam1.transform.localPosition = camPos;
		gameObject.GetComponent<Animation>().enabled = false;
		ragdoll = true;
		Instantiate(loseSnd,myT.position,myT.rotation);
		yield return new WaitForSeconds(2);
		// loseF is sent 2 seconds after the fall begins, while the camera orbits the ragdoll.
		controller.SendMessage("loseF");
	}
	
	public IEnumerator  deleteOthers (){
		lightnings = GameObject.FindGameObjectsWithTag("lightning");
		// Lightning objects are collected at once but destroyed 0.1 s later; any created during
		// that delay are not destroyed.
		yield return new WaitForSeconds(0.1f);
		for(var i = 0; i < lightnings.Length; i++)	Destroy(lightnings[i]);
	}

	public virtual void  androidFun (){
		// fp holds where a touch began and lp where it is now. A drag of more than 10 pixels right
		// sets 2 and one left sets 1. For example, fp.x 100 and lp.x 115 gives 100 - 115 = -15 <
		// -10, so 2. All touches share fp and lp.
		Touch[] touches=Input.touches;
		foreach(Touch touch in touches){
			if(touch.phase == TouchPhase.Began){
				fp = touch.position;
				lp = touch.position;
			}
			if(touch.phase == TouchPhase.Moved) lp = touch.position;
			
			if(fp.x -lp.x < -10)
			{
			  leftRight = 2;
			  bac();
			}
			else if(fp.x - lp.x > 10)
			{
			  leftRight = 1;
			  bac();
			}
			if(touch.phase == TouchPhase.Ended) leftRight = 0;
		}
	}

	/// <summary>
	/// Called on every frame a drag stays past 10 pixels, but it only acts while frameHit is true.
	/// It pushes back at 20, weaker than the keyboard's 50, and clears the flag.
	/// </summary>
	public virtual void  bac (){
		if(frameHit == true){
		GetComponent<Rigidbody>().velocity = myT.forward*-20;
		frameHit = false;
		}
	}

	/// <summary>
	/// Sets the walk, stand and win clip speeds when the hero is created.
	/// </summary>
	public virtual void  Awake (){
		GetComponent<Animation>()["walk"].speed = 0.7f;
		GetComponent<Animation>()["stand"].speed = 0.1f;
		GetComponent<Animation>()["win"].speed = 0.1f;
	}
}
