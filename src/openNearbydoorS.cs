/*
 * On hTouch, which the hero sends when it touches a healing-tagged object, it removes the sphere
 * collider, stops both emitters and destroys itself 0.6 s later.
 */
using UnityEngine;
using System.Collections;

public class openNearbydoorS : MonoBehaviour {
	public GameObject[] waypoints;
	public ParticleEmitter p1;
	public ParticleEmitter p2;

	public virtual void Start (){
	}

	public virtual void  Update (){
	}
	
	public IEnumerator  hTouch (){
		Destroy(GetComponent<SphereCollider>());
		p1.emit = false;
		p2.emit = false;
		yield return new WaitForSeconds(0.6f);
		Destroy(gameObject);
	}
}
