/*
 * A coin falls and spins until it touches the object named follow, then flies at dollarsTarget.
 * Reaching it spawns a short-lived effect, sends plus10 to pointsNo and removes the coin. x is
 * pinned at -4.5 every frame, and the coin is destroyed below y -14. blst makes it bounce: it
 * stops the scripted motion, adds a Rigidbody with a random kick, and restores the scripted state
 * one second later.
 */
using UnityEngine;
using System.Collections;

public class coinsF : MonoBehaviour 
{
	public GameObject dollarTar;
	public bool gotoTar;
	public bool freefall;
	public GameObject points;
	Transform myT;
	
	
	public GameObject coin2points;
	
	void Start () 
		{
			dollarTar = GameObject.Find("dollarsTarget");
			freefall = true;
			this.points = GameObject.Find("pointsNo");
			myT = transform;
		}
	
	// Update is called once per frame
	void Update () 
		{
			// This block runs only while freefall is set.
			if(freefall)
			{
			// Falls 2 units per second in world space while turning 90 degrees per second around
			// z.
			if(gotoTar == false)
			{myT.Translate(Vector3.up * Time.deltaTime*(-2), Space.World);		
			myT.Rotate(Vector3.forward * Time.deltaTime*90);}
			else
			{
			// Turning to face the target each frame and then moving 30 units per second along the
			// new forward keeps the coin heading at dollarsTarget even if that moves.
			myT.LookAt(dollarTar.transform);
			myT.Translate(Vector3.forward*Time.deltaTime*30);	
			}
			}
			// This also runs while the Rigidbody from blst moves the coin, so a bounce only shows
			// in y and z.
			myT.position = new Vector3
			(-4.5f, myT.position.y, myT.position.z);
			
			if(myT.position.y < -14)
			{Destroy(gameObject);}
		}
	
	
	IEnumerator blst()
	{
		yield return new WaitForEndOfFrame();
		freefall = false;
		GetComponent<SphereCollider>().enabled = false;
		gameObject.AddComponent<Rigidbody>();
		// Integer Random.Range excludes its max, so yy is 4 to 7 and zz is -3 to 2.
		int yy = Random.Range(4,8);
		int zz = Random.Range(-3,3);
		GetComponent<Rigidbody>().velocity = new Vector3(0,yy,zz);
		yield return new WaitForSeconds(0.5f);
		// The collider stays off for the first half second of the bounce; after another half
		// second the Rigidbody is removed and scripted falling resumes.
		GetComponent<SphereCollider>().enabled = true;
		yield return new WaitForSeconds(0.5f);
		Destroy(gameObject.GetComponent<Rigidbody>());
		freefall = true;
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.name == "follow")
		{
			gotoTar = true;
		}
		
		if(other.gameObject.name == "dollarsTarget")
		{
			GameObject coins2box = (GameObject)Instantiate(coin2points, myT.position, 
												myT.rotation);
												
			Destroy(coins2box,2);
			this.points.SendMessage("plus10");
			Destroy(gameObject);
		}
	}
}
