/*
 * On Start, launches itself along its forward axis at 20 units per second. It destroys itself 0.1
 * seconds after its trigger meets the object named land or hero.
 */
using UnityEngine;
using System.Collections;

public class bulletEnemyT : MonoBehaviour {
	public GameObject target;
	public GameObject cam;
	// Use this for initialization
	void Start () {
	target = GameObject.Find("enemyMissileTar");
	GetComponent<Rigidbody>().velocity = transform.forward * 20;
	}
	
	public virtual IEnumerator OnTriggerEnter (Collider other) {

		
		if(other.gameObject.name == "land" || other.gameObject.name == "hero")
		{
		
		yield return new WaitForSeconds(0.1f);
		Destroy (gameObject);
		}
	}
	public virtual void Main () {}
}
