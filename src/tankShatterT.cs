/*
 * Gives a tank fragment a Rigidbody of mass 1 and a sphere collider, holds its velocity at 5
 * straight up on each physics step, and removes it after five seconds.
 */
using UnityEngine;

[System.Serializable]
public class tankShatterT : MonoBehaviour 
{
	
	public virtual void Start ()
	{
		Destroy(gameObject, 5);
		gameObject.AddComponent(typeof(Rigidbody));
		gameObject.GetComponent<Rigidbody>().mass=1;
		gameObject.AddComponent(typeof(SphereCollider));
	}
	
	public virtual void FixedUpdate ()
	{
		GetComponent<Rigidbody>().velocity = new Vector3(0, 5, 0);
	}

	public virtual void Main(){}
}
