/*
 * Moves a coin that, half a second after spawning, flies at 80 units per second toward the object
 * named dollarsTarget. On reaching it, the coin adds points and shows a short-lived effect. blst
 * briefly hands the coin to physics with an upward toss, and steering resumes once freefall is
 * true again.
 */
using UnityEngine;
using System.Collections;

public class coinsT : MonoBehaviour {
	public GameObject dollarTar;
	public bool gotoTar;
	public bool freefall;
	public GameObject points;
	private Transform myT;
	public GameObject coin2points;
	void Start () {
		dollarTar = GameObject.Find("dollarsTarget");
		freefall = true;
		this.points = GameObject.Find("pointsNo");
		myT = transform;
		Invoke ("a",.5f);
	}
	public virtual void a () {gotoTar = true;}
	/// <summary>
	/// Steering stops while freefall is false. The collider is off for the first half second of the
	/// toss, and the Rigidbody is removed after one second so the Update movement takes over again.
	/// </summary>
	public virtual IEnumerator blst () {
	yield return new WaitForEndOfFrame ();
		freefall = false;
		gameObject.GetComponent<SphereCollider>().enabled = false;
		gameObject.AddComponent<Rigidbody>();
		int yy = Random.Range(4,8);
		int zz = Random.Range(-3,3);
		GetComponent<Rigidbody>().velocity = new Vector3(0,yy,zz);
		yield return new WaitForSeconds (.5f);
		gameObject.GetComponent<SphereCollider>().enabled = true;
		yield return new WaitForSeconds (.5f);
		Destroy(GetComponent<Rigidbody>());
		freefall = true;
	}
	// Update is called once per frame
	public virtual void Update () {
	if(freefall && gotoTar)
	{
	myT.LookAt(dollarTar.transform);
	myT.Translate(Vector3.forward * Time.deltaTime * 80);	
	}
	// Coins that drop below a height of -14 without reaching the target are removed.
	if(myT.position.y < -14)Destroy(gameObject);
	}
	public virtual void OnTriggerEnter (Collider other) {
		if(other.gameObject.name == "dollarsTarget")
		{
			GameObject clone = (GameObject)Instantiate(coin2points,myT.position,myT.rotation);
			Destroy(clone,2);
			points.SendMessage("plus10");
			Destroy(gameObject);
		}
	}
	public virtual void Main () {}
}
