/*
 * Treasure that faces 180 degrees on y and vanishes when it touches land. When a hero missile
 * strikes it, it drops three coins at x -4.5, within one unit of it on y and z, then removes
 * itself.
 */
using UnityEngine;

[System.Serializable]
public class treasureT : MonoBehaviour 
{
	Transform myT;
	public float incre;
	
	public virtual void Start ()
	{
		myT = transform;
		// Turns the treasure to a y angle of 180 degrees.
		a=2;
		Vector3 rot = myT.eulerAngles;
		rot.y = 180;
		myT.eulerAngles = rot;
	}
	
	public virtual void OnTriggerEnter ( Collider other)
	{	if(other.gameObject.name=="land")Destroy(gameObject);
		if(other.gameObject.name=="heroMissile(Clone)")spray();
	}
	
	public float a;
	public float yy;
	public float zz;
	public GameObject co;
	public virtual void spray ()
	{
		for(int i=0; i<3; i=i+1)
		{
			yy = Random.Range(myT.position.y -1, myT.position.y +1);
			zz = Random.Range(myT.position.z -1, myT.position.z +1);
			GameObject clone = (GameObject) Instantiate(co, new Vector3(-4.5f, yy, zz), myT.rotation);
			clone.gameObject.SendMessage("blst");
			if(i==2)Destroy(gameObject);
		}
	}
	

	public virtual void Main(){}
}
