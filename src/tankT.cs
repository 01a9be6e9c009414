/*
 * Enemy tank that turns toward the hero every frame and, once the hero is within 35 units, fires
 * missiles marked byTanks with a muzzle flash and sound. It fires one every three seconds, or in
 * bursts when multi is set. A distance check once a second updates dist and reveals the hidden
 * body within 40 units. A hero missile swaps the body for shatter pieces, each given tankShatterT,
 * adds 20 points via gui, drops two coins and removes the tank a second later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class tankT : MonoBehaviour
{
	Quaternion myRot;
	public GameObject controller;
	public GameObject hero;
	public int dist;
	public GameObject mussle;
	public GameObject markBybullet;
	public Quaternion targetRot;
	public GameObject body;
	public GameObject shatter;
	public GameObject missile;
	public GameObject missilePoint;
	float shoots = 0;
	Transform myTransform;
	int shatterCtn;
	public int cnt;
	public bool multi=false;
	public GameObject gui;
	public GameObject fireSnd;
	public GameObject deadSnd;
	
	public virtual IEnumerator Start ()
	{
		gui = GameObject.Find("gui");
		hero = GameObject.Find("hero");
		controller = GameObject.Find("controller");
		body.gameObject.SetActive(false);
		shatter.gameObject.SetActive(false);
		shatterCtn = shatter.transform.childCount;
		myTransform = transform;
		// distfun first runs at one second and firing at three, so dist holds a real distance
		// before any shot; until then dist is 0.
		yield return new WaitForEndOfFrame();
		if(!multi)InvokeRepeating("hitSingle",3, 3);
		if(multi)InvokeRepeating("hitMulti",3, 0.6f);
		InvokeRepeating("distfun", 1, 1);
	}
	
	public virtual void hitSingle ()
	{
		if(dist<35){
			GameObject missileClone = (GameObject) Instantiate(missile, missilePoint.transform.position, missilePoint.transform.rotation);
			missileClone.GetComponent<enamyMissileT>().byTanks=true;
			GameObject muzzleClone = (GameObject) Instantiate(mussle, missilePoint.transform.position, missilePoint.transform.rotation);
			// Parenting the flash to the missile makes it travel with the shot.
			muzzleClone.transform.parent=missileClone.transform;
			GameObject snd = (GameObject) Instantiate(fireSnd, transform.position, transform.rotation);
			Destroy(snd,2);
			GetComponent<Animation>().Play("shoot");
		}
	}
	
	public virtual void hitMulti ()
	{
		// Burst trace with 0.6 s ticks: shots 1 to 3 fire, and the third starts a two-second
		// reset. The next tick still passes shoots<=3, so it fires a fourth shot and starts a
		// second reset. Later ticks are blocked until the first reset sets shoots to 0.
		if(dist<35 && shoots<=3)
		{
			GameObject missileClone = (GameObject) Instantiate(missile, missilePoint.transform.position, missilePoint.transform.rotation);
			missileClone.GetComponent<enamyMissileT>().byTanks=true;
			GameObject muzzleClone = (GameObject) Instantiate(mussle, missilePoint.transform.position, missilePoint.transform.rotation);
			muzzleClone.transform.parent=missileClone.transform;
			GameObject snd = (GameObject) Instantiate(fireSnd, transform.position, transform.rotation);
			Destroy(snd,2);
			shoots=shoots+1;
			if(shoots>=3)StartCoroutine(resetShootF());
		}
	}
	
	public virtual IEnumerator resetShootF ()
	{
		yield return new WaitForSeconds(2);
		shoots = 0;
	}
	
	public virtual void Update ()
	{
		targetRot = Quaternion.LookRotation(hero.transform.position - myTransform.position);
        // Slerp with a factor of deltaTime*3 closes a share of the remaining angle each frame, so
        // the turn slows as the tank nears the hero.
        myTransform.rotation = Quaternion.Slerp(myTransform.rotation, targetRot, Time.deltaTime * 3);
	}
	
	public virtual void distfun ()
	{
		// The cast to int truncates, so 34.9 becomes 34.
		dist=(int) Vector3.Distance(hero.transform.position, myTransform.position);
		if(dist<40)body.gameObject.SetActive(true);
	}
	
	public virtual IEnumerator OnTriggerEnter ( Collider other)
	{
		if(other.gameObject.name=="heroMissile(Clone)"){
			GameObject deadSound = (GameObject) Instantiate(deadSnd, transform.position, transform.rotation);
			Destroy(deadSound,3);
			CancelInvoke("distfun");
			body.gameObject.SetActive(false);
			shatter.gameObject.SetActive(true);
			if(shatter.transform.childCount>0){
				cnt=0;
				while(cnt<shatter.transform.childCount)
				{
					shatter.transform.GetChild(cnt).gameObject.AddComponent(typeof(tankShatterT));
					cnt=cnt+1;
				}
			}
			gui.SendMessage("plus20");
			spray();
			Destroy(gameObject, 1);
		}
		
		
		// On landing, the Rigidbody and collider are removed after two seconds, which leaves the
		// tank where it settled.
		if(other.gameObject.name=="land"){
			yield return new WaitForSeconds(2);
			Destroy(GetComponent<Rigidbody>());
			Destroy(GetComponent<SphereCollider>());
		}
		
	}
	
	public GameObject co;
	public float yy;
	public float zz;
	public virtual void spray ()
	{
		for(int i=0; i<2; i=i+1)
		{
			yy = Random.Range(transform.position.y -1, transform.position.y +1);
			zz = Random.Range(transform.position.z -1, transform.position.z +1);
			// Coins appear at x -4.5, within one unit of the tank on y and z.
			GameObject clone = (GameObject) Instantiate(co, new Vector3(-4.5f, yy, zz), transform.rotation);
			clone.gameObject.SendMessage("blst");
		}
	}
	
	public virtual void OnCollisionEnter ( Collision collision)
	{
		 ContactPoint contact = collision.contacts[0];
         Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
		 if(collision.gameObject.name=="heroMissile(Clone)")Instantiate(markBybullet, myTransform.position, myTransform.rotation);
	}
	
	public virtual void Main ()
	{
		GetComponent<Animation>()["shoot"].speed = 2;
	}
}
