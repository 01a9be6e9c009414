/*
 * Enemy target that takes hits from hero bullets, removing each bullet, and on the sixth hit blows
 * up. It scatters coins, spawns an explosion and a scorch mark, and adds 20 points through the
 * pointsNo object before removing itself. Touching the object named eraser removes it at once,
 * with no reward.
 */
using UnityEngine;

[System.Serializable]
public class baseW : MonoBehaviour 
{
	/// <summary>
	/// Hit counter; with the check h&gt;5 the sixth bullet is the fatal one, as h goes from 0 to 6
	/// over six hits.
	/// </summary>
	public int h = 0;
	GameObject points;
	public GameObject explode;
	public GameObject mark;
	public GameObject coins;
	
	public virtual void Start ()
	{
		points = GameObject.Find("pointsNo");
	}
	
	public virtual void OnTriggerEnter ( Collider other)
	{
		if(other.gameObject.name=="bltHero(Clone)")
		{
			h = h +1;
			Destroy(other.gameObject);
			if(h>5)heroBombed();
		}
		 if(other.gameObject.name=="eraser")Destroy(gameObject);
	}
	
	public virtual void heroBombed ()
	{
		spray();
		GameObject explosion = (GameObject) Instantiate(explode, transform.position, transform.rotation);
		Destroy(GetComponent<SphereCollider>());
		GameObject scorch = (GameObject) Instantiate(mark, transform.position, Quaternion.identity);
		Destroy(scorch.gameObject, 14);
		scorch.transform.localScale =  new Vector3(6, 6, 6);
		points.SendMessage("plus20");
		GetComponent<AudioSource>().Play();
		GetComponent<MeshRenderer>().enabled = false;
		Destroy(gameObject);
	}
	
	float xx;
	float zz;
	public virtual void spray ()
	{
		for(int i=0; i<5; i=i+1)
		{
			xx = Random.Range(transform.position.x -.2f, transform.position.x +.2f);
			zz = Random.Range(transform.position.z -.2f, transform.position.z +.2f);
			// Each of the five coins lands within 0.2 units of this object on x and z, at ground
			// height y 0.
			GameObject clone = (GameObject) Instantiate(coins, new Vector3(xx, 0, zz), Quaternion.Euler(new Vector3(0, 0, 90)));
			clone.gameObject.SendMessage("blst");
			if(i==4)Destroy(gameObject);
		}
	}
	

	public virtual void Main(){}
}
