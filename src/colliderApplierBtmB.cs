/*
 * When a child of ballsP enters this trigger, sends era to the eraser and removes ballsB from
 * ballsP. The parent null check comes first, so objects with no parent are skipped.
 */
using UnityEngine;

[System.Serializable]
public class colliderApplierBtmB : MonoBehaviour
{
	// ===========================================================
	// Public Methods
	// ===========================================================

	public virtual  void OnTriggerEnter  (Collider other ) 
	{
        if (other.transform.parent != null && other.transform.parent.name == "ballsP"  )
        { 
            GameObject eraser = GameObject.Find("eraser");
            eraser.SendMessage("era");
            GameObject bp = GameObject.Find("ballsP");
            var ba = bp.GetComponent<ballsB>();
            Destroy(ba);
        }
	}
}
