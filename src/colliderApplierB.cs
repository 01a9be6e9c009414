using UnityEngine;

[System.Serializable]
public class colliderApplierB : MonoBehaviour
{
	// ===========================================================
	// Public Methods
	// ===========================================================

	public virtual  void OnTriggerEnter  (Collider aa ) 
	{
		// Any ball with one of the five colour tags freezes in place when it enters this trigger.
		if (aa.gameObject.tag == "r" || aa.gameObject.tag == "g" || aa.gameObject.tag == "b" || aa.gameObject.tag == "k" || aa.gameObject.tag == "y")
		aa.gameObject.GetComponent<Rigidbody>().isKinematic = true;
	}
}
