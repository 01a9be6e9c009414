/*
 * Drives one fish in a tank: it swims forward at a set speed, wanders in pitch, reverses heading
 * at side walls and other fish, and reacts to named trigger volumes. Start finds the shared scene
 * objects by name, reads the level from interSceneF and deactivates fish whose number does not
 * belong to that level. FixedUpdate pushes the rigidbody along the facing direction, and
 * LateUpdate then clears roll and pins x to -4. The trigger callbacks share the inDmesh and
 * outOfTank flags: only while inDmesh is set can "fishSurrender" lift the fish or an "hhRooms"
 * volume save it.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class fishesMoveF : MonoBehaviour
{
	/// <summary>
	/// When set, Start deactivates the fish unless its fishNum is allowed in the current scene.
	/// </summary>
	public bool onScene;

	private Transform myT;

	public int fishNum;

	public bool turnL;

	public bool turnR;

	public GameObject fishnet;

	public GameObject tar;

	public int rdm;

	/// <summary>
	/// Seconds since the last pitch re-roll; Update calls rdmFun once this passes 3.
	/// </summary>
	public float rdmLimit;

	public int incre;

	/// <summary>
	/// True while the fish is inside the "strive" trigger; surrendering and saving both require it.
	/// </summary>
	public bool inDmesh;

	public GameObject sharkNose;

	public bool eatingInterval;

	public GameObject controller;

	public GameObject interScene;

	public int scene;

	public bool canSwim;

	public float explosionRadius;

	public float explosionPower;

	public int savedFishes;

	/// <summary>
	/// Set while the fish stays in "fishSurrender"; the fish then follows the fishnet, stops being
	/// driven and has its capsule disabled.
	/// </summary>
	public bool outOfTank;

	public bool a;

	/// <summary>
	/// While true, FixedUpdate stops overwriting velocity.
	/// </summary>
	public bool canBounce;

	public int mySpeed;

	public GameObject coins;

	public bool turn;

	public Quaternion newRot;

	public bool fast;

	public GameObject gui;

	private float xx;

	private float zz;

	public fishesMoveF()
	{
		// Start replaces these with 3 and 300.
		this.explosionRadius = 1f;
		this.explosionPower = 1f;
	}

	public virtual void Start()
	{
		this.myT = base.transform;
		this.canSwim = true;
		this.fishnet = GameObject.Find("fishnet");
		this.sharkNose = GameObject.Find("sharkNose");
		this.tar = GameObject.Find("jumbling");
		this.interScene = GameObject.Find("interScene");
		// GameObject.Find returns null when nothing has that name, so this line throws unless an
		// interScene object with interSceneF exists.
		this.scene = this.interScene.GetComponent<interSceneF>().scene;
		this.controller = GameObject.Find("controller");
		this.gui = GameObject.Find("gui");
		// Scene 1 keeps fish below 4, scene 2 keeps those below 5 except 1, scene 3 keeps 4 and up
		// except 7, and scene 4 and later keep 5 and up; SetActive(false) does not stop the rest
		// of Start from running.
		if (this.onScene)
		{
			if (this.scene == 1)
				if (this.fishNum >= 4)
					base.gameObject.SetActive(false);
			if (this.scene == 2)
				if (this.fishNum >= 5 || this.fishNum == 1)
					base.gameObject.SetActive(false);
			if (this.scene == 3)
				if (this.fishNum <= 3 || this.fishNum == 7)
					base.gameObject.SetActive(false);
			if (this.scene >= 4)
				if (this.fishNum <= 4)
					base.gameObject.SetActive(false);
		}
		this.explosionRadius = 3;
		this.explosionPower = 300;
		// Fish 4, 5 and 7 are the fast ones: they start slow, and the net striking them turns them
		// away and speeds them up.
		if (this.fishNum == 4 || this.fishNum == 5 || this.fishNum == 7)
		{
			this.fast = true;
			this.mySpeed = 1;
		}
		else
			this.mySpeed = 6;
		// The integer Range overloads give whole-number depth and z; y lands in -12 to -1 because
		// the max is excluded.
		this.myT.localPosition = new Vector3(-4, UnityEngine.Random.Range(-12, 0), UnityEngine.Random.Range(0, -18));
	}

	public virtual void FixedUpdate()
	{
		// Velocity is rewritten on every physics step, so a collision's push lasts only until the
		// next step, unless bouncing, lifted or hooked.
		if (!this.canBounce && !this.outOfTank && this.canSwim)
			base.GetComponent<Rigidbody>().velocity = this.myT.forward * this.mySpeed;
	}

	/// <summary>
	/// Coroutine that suspends the velocity drive for one second.
	/// </summary>
	public virtual IEnumerator bounce()
	{
		this.canBounce = true;
		yield return new WaitForSeconds(1);
		this.canBounce = false;
	}

	public virtual void rdmFun()
	{
		// The integer Range(1, 3) returns 1 or 2, so a new pitch between -45 and 44 is chosen half
		// the time, but the timer resets either way.
		this.rdm = UnityEngine.Random.Range(1, 3);
		if (this.rdm == 1)
		{
			Vector3 localEulerAngles = this.myT.localEulerAngles;
			localEulerAngles.x = UnityEngine.Random.Range(-45, 45);
			this.myT.localEulerAngles = localEulerAngles;

		}
		this.rdmLimit = 0;
	}

	public virtual void Update()
	{
		// The cast truncates each step: at 60 fps 150 * 0.0167 is about 2.5, so incre grows by 2
		// per frame.
		this.incre = (int) (incre + (150 * Time.deltaTime));
		if (this.incre > 500)
			this.incre = 0;
		this.rdmLimit += Time.deltaTime;
		if (!(this.rdmLimit <= 3))
			this.rdmFun();
		if (this.outOfTank)
		{
			// The fish is snapped to the net every frame, and its capsule is off so it fires no
			// other triggers.
			this.myT.position = this.fishnet.transform.position;
			base.gameObject.GetComponent<CapsuleCollider>().enabled = false;
		}
		else
			base.gameObject.GetComponent<CapsuleCollider>().enabled = true;
	}

	public virtual void LateUpdate()
	{
		if (this.canSwim)
		{
			// Roll is cleared in local angles first.
			Vector3 localEulerAngles2 = this.myT.localEulerAngles;
			localEulerAngles2.z = 0;
			this.myT.localEulerAngles = localEulerAngles2;

			Vector3 rotation2 = this.myT.eulerAngles;
			// The roll is zeroed in world angles too; the tilt and the heading stay.
			rotation2.z = 0;
			this.myT.eulerAngles = rotation2;

			Vector3 position = this.myT.position;
			// Keeps the fish on the x = -4 plane, the same plane followF holds its object to.
			position.x = -4;
			this.myT.position = position;
		}
	}

	/// <summary>
	/// Returns IEnumerator so Unity runs it as a coroutine, letting the speed burst below wait.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "betweenerFish" || other.gameObject.name == "wallL" || other.gameObject.name == "wallR" || other.gameObject.name == "backNet")
			if (!(this.myT.localEulerAngles.y >= 180))
			{
				Vector3 vector = this.myT.localEulerAngles;
				vector.y = 180;
				this.myT.localEulerAngles = vector;

			}
			else
			{
				Vector3 vector = this.myT.localEulerAngles;
				vector.y = 0;
				this.myT.localEulerAngles = vector;

			}
		if (other.gameObject.name == "wallD" || other.gameObject.name == "wallU")
			this.rdmFun();
		if (other.gameObject.name == "sharkNose")
		{
			// The "jumbling" object is moved to the fish on every touch, but the fish is destroyed
			// only while sharkNoseF reports eatingInterval.
			this.tar.transform.position = base.gameObject.transform.position;
			this.eatingInterval = this.sharkNose.GetComponent<sharkNoseF>().eatingInterval;
			if (this.eatingInterval)
				UnityEngine.Object.Destroy(base.gameObject);
		}
		if (other.gameObject.name == "strive" && this.fast)
		{
			// For a fast fish starting at 1 this gives 3 for one second, and then speed is set to
			// 6 whatever it was.
			this.mySpeed += 2;
			if (!(this.myT.localEulerAngles.y >= 180))
			{
				Vector3 vector = this.myT.localEulerAngles;
				vector.y = 180;
				this.myT.localEulerAngles = vector;

			}
			else
			{
				Vector3 vector = this.myT.localEulerAngles;
				vector.y = 0;
				this.myT.localEulerAngles = vector;

			}
			yield return new WaitForSeconds(1);
			this.mySpeed = 6;
		}
		if (other.gameObject.tag == "hhRooms" && this.inDmesh)
		{
			// Saving strips the physics components, adds fishSavedF, sprays coins from the snapped
			// position and tells the gui "saved", then destroys only this script, so the object
			// itself remains.
			this.myT.position = other.transform.position;
			UnityEngine.Object.Destroy(base.GetComponent<CapsuleCollider>());
			UnityEngine.Object.Destroy(base.GetComponent<SphereCollider>());
			UnityEngine.Object.Destroy(base.GetComponent<Rigidbody>());
			base.gameObject.AddComponent(typeof(fishSavedF));
			this.spray();
			this.gui.SendMessage("saved");
			UnityEngine.Object.Destroy(this);
		}
		if (other.gameObject.name == "hook")
		{
			// The hook's sphere collider is removed so it catches no second fish; parenting makes
			// the fish ride the hook, and the object is destroyed after 2 seconds.
			this.canSwim = false;
			UnityEngine.Object.Destroy(base.GetComponent<Rigidbody>());
			UnityEngine.Object.Destroy(other.GetComponent<SphereCollider>());
			base.transform.position = other.gameObject.transform.position;
			base.transform.parent = other.gameObject.transform;
			base.GetComponent<Animation>().Play("strive");
			this.gui.SendMessage("savedNot");
			UnityEngine.Object.Destroy(base.gameObject, 2);
		}
	}

	public virtual void OnTriggerStay(Collider other)
	{
		if (other.gameObject.name == "strive")
			this.inDmesh = true;
		if (other.gameObject.name == "fishSurrender" && this.inDmesh)
		{
			// Kinematic keeps physics from fighting Update's snapping to the net.
			this.outOfTank = true;
			base.GetComponent<Rigidbody>().isKinematic = true;
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.gameObject.name == "strive")
			this.inDmesh = false;
		if (other.gameObject.name == "fishSurrender")
		{
			this.outOfTank = false;
			// The Rigidbody may already be gone after a save or a hook, hence the null check.
			if (base.gameObject.GetComponent<Rigidbody>() != null)
				base.GetComponent<Rigidbody>().isKinematic = false;
		}
	}

	public virtual void spray()
	{
		// Three coins at x -4.5, each within 0.2 of the fish in y and z, are sent "blst" and told
		// to head for their target.
		for (int i = 0; i < 3; i++)
		{
			xx = UnityEngine.Random.Range(base.transform.position.y - 0.2f, base.transform.position.y + 0.2f);
			zz = UnityEngine.Random.Range(base.transform.position.z - 0.2f, base.transform.position.z + 0.2f);
			GameObject coin = (GameObject) UnityEngine.Object.Instantiate(this.coins, new Vector3(-4.5f, xx, zz), Quaternion.identity);
			coin.gameObject.SendMessage("blst");
			coin.GetComponent<coinsF>().gotoTar = true;
		}
	}

	public virtual void Awake()
	{
		// Awake runs before Start; each of the "swim" and "strive" clips must exist, or the
		// indexer yields null and this throws.
		base.GetComponent<Animation>()["swim"].speed = 0.3f;
		base.GetComponent<Animation>()["strive"].speed = 1;
	}
}
