/*
 * Hook on a fishing rod: its collider stays off for the first 3 s, and the particle object is
 * hidden halfway through. When an allFishes object touches it, the parent's fishingRodF is marked
 * nailed, the particles show, and the hook is destroyed 4 s later.
 */
using UnityEngine;
using System.Collections;

public class fishRodNailF : MonoBehaviour
{
	public GameObject parnt;
	public GameObject parti;
	
	IEnumerator Start ()
	{
		GetComponent<SphereCollider>().enabled = false;
		yield return new WaitForSeconds(1.5f);
		parti.SetActive(false);
		yield return new WaitForSeconds(1.5f);
		GetComponent<SphereCollider>().enabled = true;
	}
	
	void Update ()
	{
		
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "allFishes")
		{
			parnt.GetComponent<fishingRodF>().nailed = true;
			parti.SetActive(true);
			Destroy(gameObject, 4);
		}
		
	}
}
