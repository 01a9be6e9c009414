/*
 * Sinks a treasure at 2 units per second while rocking it, removes it below y -14, and bursts it
 * into five spawned copies of co when it touches an object named "follow".
 */
using UnityEngine;

public class treasureF : MonoBehaviour
{
	

	Transform myT;
	
	public float incre;
	
	
	public float a;
	
	public float yy;
	
	public float zz;
	
	public GameObject co;
	
	public void Start()
	{
		myT = transform;
		a = 2;
	}
	
	public void Update()
	{
		myT.Translate(Vector3.up * Time.deltaTime * -2, Space.World);
		incre += a * Time.deltaTime;
		// incre climbs by 2 per second and wraps after 6, so each 3 s cycle tilts one way for 1 s
		// and back for 2 s.
		if(incre >= 2)
		{
			myT.Rotate(Vector3.left * Time.deltaTime * 20);
		}
		else
		{
			myT.Rotate(Vector3.right * Time.deltaTime * 20);
		}
		if(incre > 6)
		{
			incre = 0;
		}
		if(myT.position.y < -14)
		{
			Destroy(gameObject);
		}
	}
	
	public void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.name == "follow")
		{
			spray();
		}
	}
	
	public void spray()
	{
		for(int j = 0; j < 5; j++)
		{
			yy = Random.Range(myT.position.y - 1,myT.position.y + 1);
			zz = Random.Range(myT.position.z - 1,myT.position.z + 1);
			GameObject spawned;
			spawned = (GameObject)Instantiate(co,new Vector3(-4.5f,yy,zz),myT.rotation);
			spawned.gameObject.SendMessage("blst");
			if(j == 4)
			{
				Destroy(gameObject);
			}
		}
	}
	
	public void Main(){}
}
