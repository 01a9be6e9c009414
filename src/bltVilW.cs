/*
 * Launches the bullet forward at spd once, drops this script, and destroys the bullet after three
 * seconds.
 */
using UnityEngine;

[System.Serializable]
public class bltVilW : MonoBehaviour 
{
	public int spd;
	// Use this for initialization
	public virtual void Start ()
	{
		Destroy(gameObject, 3);
		GetComponent<Rigidbody>().velocity = transform.forward * spd;
		Destroy(this);
	}
	

	public virtual void Main(){}
}
