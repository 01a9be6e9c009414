/*
 * Freezes any ball tagged r, g, b, k or y that enters this trigger by making its Rigidbody
 * kinematic; firstHitB later treats only kinematic balls as grid balls.
 */
using UnityEngine;

[System.Serializable]
public class colliderApplierB : MonoBehaviour
{
	// ===========================================================
	// Public Methods
	// ===========================================================

	public virtual  void OnTriggerEnter  (Collider other ) 
	{
		if (other.gameObject.tag == "r" || other.gameObject.tag == "g" || other.gameObject.tag == "b" || other.gameObject.tag == "k" || other.gameObject.tag == "y")
		other.gameObject.GetComponent<Rigidbody>().isKinematic = true;
	}
}
