/*
 * Spawns the level's ground enemies. Start picks an end object and the tank and bofors counts from
 * the scene number on interScene. Then tanks runs every 0.1 seconds, trying one spot for each type
 * per call. When both counts reach zero, the repeating call stops, loaded is set and particleObj
 * is destroyed. The remaining methods spawn jets, jet patterns and airbuses at jetStartPos and are
 * not called from this class.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class DistrubuterT : MonoBehaviour {
	public GameObject controller;
	public int scene;
	public GameObject jetStartPos;
	public GameObject tank;
	public GameObject bofors;
	public GameObject jet;
	public GameObject jetPattern;
	public GameObject airBus;
	private GameObject container;
	public GameObject[] endObjs;
	public GameObject hero;
	public float distance;
	public Vector3 newPos;
	public Collider[] neighbours;
	public int xx;
	public int yy;
	public int zz;
	public bool loaded;
	public GameObject particleObj;
	private Transform myTransform;
	public GameObject interScene;
	public int tankNo, boforsNo,jetNo,airbusNo, jetPatternNo;
	void Start () {
		
		hero = GameObject.Find ("hero");
		container = GameObject.Find ("container");
		controller = GameObject.Find ("controller");
		interScene = GameObject.Find ("interScene");
		scene = interScene.GetComponent<interSceneT>().scene;
		// Every scene above 3 shares the fourth end object and the largest counts. A scene of 0 or
		// below sets neither, leaving the counts at their inspector values.
		if(scene == 1)
		endObjs[0].SetActive(true);
		if(scene == 2)
		endObjs[1].SetActive(true);
		if(scene == 3)
		endObjs[2].SetActive(true);
		if(scene >= 4)
		endObjs[3].SetActive(true);
		if(scene == 1) {tankNo = 7; boforsNo = 7;}
		if(scene == 2) {tankNo = 14; boforsNo = 14;}
		if(scene == 3) {tankNo = 20; boforsNo = 20;}
		if(scene >= 4) {tankNo = 25; boforsNo = 25;}
		distance = 5;
		myTransform = transform;
		InvokeRepeating ("tanks", 0.2f,0.1f);
	}
	
	public virtual void tanks () {
		xx = Random.Range(-15,2);
		yy = 20;
		// Spawn depth follows particleObj and is truncated to an int, so particleObj must stay
		// alive until both counts reach zero.
		zz = (int)particleObj.transform.position.z;
		newPos = new Vector3(xx,20,zz);
		// A spot is used only if no collider lies within distance 5 and z is positive. A rejected
		// spot is retried on a later call, so tankNo 7 needs at least seven accepted calls, 0.7
		// seconds or more.
		neighbours = Physics.OverlapSphere(newPos,distance);
		if(neighbours.Length == 0 && newPos.z > 0 && tankNo > 0)
		{
		GameObject clone = (GameObject)Instantiate (tank,newPos, myTransform.rotation);
			tankNo = tankNo - 1;
		clone.transform.parent = container.transform;
			// The integer Random.Range(0,9) yields 0 to 8, so values 0 to 4 give a 5 in 9 chance
			// of a multi enemy. Bofors clones get the same chance through tankT.
			if(Random.Range(0,9) < 5)
			clone.GetComponent<tankT>().multi = true;
		
		}
		
		xx = Random.Range(-15,2);
		yy = 20;
		newPos = new Vector3(xx,20,zz);
		neighbours = Physics.OverlapSphere(newPos,distance);
		if(neighbours.Length == 0 && newPos.z > 0 && boforsNo > 0)
		{
		GameObject clone = (GameObject)Instantiate (bofors,newPos, myTransform.rotation);
			boforsNo = boforsNo - 1;
		clone.transform.parent = container.transform;
			if(Random.Range(0,9) < 5)
			clone.GetComponent<tankT>().multi = true;
		}
		// Each spawn needs a positive count, so the counts stop at zero and this check is
		// eventually met.
		if(tankNo == 0 && boforsNo == 0)
		{
			CancelInvoke("tanks");
			loaded = true;
			Destroy(particleObj);
		}
		
	}
	public virtual void delOldPlanes () {
	// Find returns a single match, so each call removes at most one clone per name.
	Destroy(GameObject.Find("planeJet1(Clone)"));		
	Destroy(GameObject.Find("planeJet3(Clone)"));
	Destroy(GameObject.Find("planeJetPattern(Clone)"));
	Destroy(GameObject.Find("planeAirbus(Clone)"));
	Destroy(GameObject.Find("planeAirbusPattern(Clone)"));
	}
	public virtual void jetInstan () {
		GameObject clone = (GameObject)Instantiate (jet,jetStartPos.transform.position, jetStartPos.transform.rotation);
			clone.transform.parent = container.transform;
			if(Random.Range(0,9) < 5)
			clone.GetComponent<jetNairbusT>().multi = true;
	}
	public virtual void jetMultiHitsInstan () {
		
		// Unlike jetInstan, only 6 in 9 calls spawn a jet, and every jet spawned here is multi.
		if(Random.Range(0,9) < 6)
		{
		GameObject clone = (GameObject)Instantiate (jet,jetStartPos.transform.position, jetStartPos.transform.rotation);
		
		clone.transform.parent = container.transform;
		clone.GetComponent<jetNairbusT>().multi = true;
		}
	}
	public virtual IEnumerator jetPatternInstan () {
	GameObject jp = (GameObject)Instantiate (jetPattern,jetStartPos.transform.position, jetStartPos.transform.rotation);
		jp.transform.parent = container.transform;
		yield return new WaitForSeconds(1);
		if(Random.Range(0,9) < 6)
		{
		GameObject ab = (GameObject)Instantiate (airBus,jetStartPos.transform.position, jetStartPos.transform.rotation);
		ab.transform.parent = container.transform;
		}
	}
	public virtual IEnumerator airbusInstan () {
		// The clones here are not parented to container, unlike those from the other spawn
		// methods.
		Instantiate (airBus,jetStartPos.transform.position, jetStartPos.transform.rotation);
		yield return new WaitForSeconds(3);
		GameObject clone = (GameObject)Instantiate (jet,jetStartPos.transform.position, jetStartPos.transform.rotation);
		if(Random.Range(0,9) < 5)
			clone.GetComponent<jetNairbusT>().multi = true;
		yield return new WaitForSeconds(2);
		GameObject clone1 = (GameObject)Instantiate (jet,jetStartPos.transform.position, jetStartPos.transform.rotation);
		if(Random.Range(0,9) < 5)
			clone1.GetComponent<jetNairbusT>().multi = true;
	}
	public virtual void Main () {}
}
