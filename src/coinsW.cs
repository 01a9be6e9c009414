/*
 * Coin pickup that, when told to run blst, flies loose for a moment and then homes in on the
 * dollarsTarget object at 9 units per second. Touching that target spawns a two-second effect,
 * adds 10 points through pointsNo and removes the coin. LateUpdate pins the coin to y 0 every
 * frame.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class coinsW : MonoBehaviour 
{
	public GameObject dollarTar;
	public bool gotoTar = false;
	public bool freefall= false;
	public GameObject points;
	public GameObject coin2points;
	Transform myT;
	public virtual void Start ()
	{
		dollarTar = GameObject.Find("dollarsTarget");
		points = GameObject.Find("pointsNo");
		myT = transform;
	}
	
	public virtual void Update ()
	{
		if(gotoTar)
		{
			myT.LookAt(dollarTar.transform);
			myT.Translate(Vector3.forward*Time.deltaTime*9);
		}
		
	}
	public virtual void LateUpdate ()
	{
		Vector3 pos = myT.position;
		pos.y=0;
		myT.position=pos;
		Quaternion rot = myT.localRotation;
		rot.z=0;
		myT.localRotation=rot;
	}
	public virtual IEnumerator blst ()
	{
		yield return new WaitForEndOfFrame();
		float xx = Random.Range(-1.5f, 1.5f);
		// The integer overload excludes the max, so zz is -1 or 0.
		int zz = Random.Range(-1, 1);
		GetComponent<Rigidbody>().velocity = new Vector3(xx, 0, zz);
		yield return new WaitForSeconds(Random.Range(.7f, 1));
		gameObject.GetComponent<SphereCollider>().enabled = true;
		// Removing the Rigidbody stops the scatter velocity, so only the Translate in Update moves
		// the coin from here on.
		Destroy(GetComponent<Rigidbody>());
		gotoTar = true;	
	}
	
	public virtual void OnTriggerEnter ( Collider other)
	{
		if(other.gameObject.name=="dollarsTarget")
		{
			GameObject clone = (GameObject) Instantiate(coin2points, myT.position, myT.rotation);
			Destroy(clone, 2);
			points.SendMessage("plus10");
			Destroy(gameObject);
		}
	}
	

	public virtual void Main(){}
}
