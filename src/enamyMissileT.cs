/*
 * Drives an enemy missile in one of two modes set on the instance. Tank missiles are kinematic,
 * aimed once at enemyMissileTar and moved at 55 units per second. Plane missiles fall under
 * physics with a constant sideways push. In either mode, touching hero or land explodes the
 * missile, and it self-destructs after two seconds.
 */
using UnityEngine;

public class enamyMissileT : MonoBehaviour {
	public GameObject markBybullet;
	public GameObject tar;
	public GameObject explosionTank;
	public GameObject explosionGrass;
	public bool byPlanes;
	public bool byTanks;
	public AudioClip explodeSND;
	public Transform myT;
	public AudioClip missDrop;
	void Start () {
		tar = GameObject.Find("enemyMissileTar");
		myT = transform;
		Destroy(gameObject,2.0f);
		if(byTanks)
		{
			GetComponent<Rigidbody>().isKinematic = true;
		myT.LookAt(tar.transform.position);
		}
		if(byPlanes)
		AudioSource.PlayClipAtPoint(missDrop,myT.position);
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(byTanks)
		myT.Translate(0,0,55*Time.deltaTime);
	}
	public virtual void FixedUpdate () {
	if(byPlanes)GetComponent<Rigidbody>().AddForce (new Vector3 (3, 0,0));
	}
	public virtual void OnTriggerEnter (Collider other) {
		if(other.gameObject.name == "hero" || other.gameObject.name == "land")
		{
		Instantiate(explosionTank,myT.position, Quaternion.Euler(0,Random.Range(-100,100),0));
		AudioSource.PlayClipAtPoint(explodeSND, myT.position);
		Destroy (gameObject);
		}
	}
	public virtual void OnCollisionEnter (Collision collision) {
		// A collision with land leaves a mark whose up axis matches the first contact normal.
		ContactPoint contact = collision.contacts[0];
Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
		if(collision.gameObject.name == "land")
		{Instantiate(markBybullet,myT.position, rot);
		}
	}
	public virtual void Main () {}
}
