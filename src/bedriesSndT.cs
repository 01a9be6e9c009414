/*
 * On touching the object named land, plays debriesSnd at its position and destroys itself.
 */
using UnityEngine;

public class bedriesSndT : MonoBehaviour {

public	AudioClip debriesSnd;
	void OnTriggerEnter (Collider other) {
	if(other.gameObject.name == "land")
	{
	AudioSource.PlayClipAtPoint(debriesSnd, transform.position);
	Destroy(gameObject);
	}
	}
	public virtual void Main () {}
}
