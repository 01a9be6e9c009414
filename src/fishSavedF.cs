/*
 * Makes a saved fish drift around the room for the current background. Once a second asd picks a
 * new target within 1.3 units of the hhNRoom object that matches bgNo. Update eases toward that
 * target with factor deltaTime*5.
 */
using UnityEngine;

public class fishSavedF : MonoBehaviour 
{
	/// <summary>
	/// Target point, refreshed by asd each second.
	/// </summary>
	public Vector3 newpos;
	
	public GameObject hh1Room;
	public GameObject hh2Room;
	public GameObject hh3Room;
	public GameObject hh4Room;
	public GameObject hh5Room;
	public GameObject hh6Room;
	public GameObject hh7Room;
	public GameObject hh8Room;

	public GameObject interScene;
	public int bgNo;
	
	Transform myT;
	void Start () 
	{
		myT = transform;
		InvokeRepeating("asd", 0, 1);
		
		hh1Room = GameObject.Find("hh1Room");
		hh2Room = GameObject.Find("hh2Room");
		hh3Room = GameObject.Find("hh3Room");
		hh4Room = GameObject.Find("hh4Room");
		hh5Room = GameObject.Find("hh5Room");
		hh6Room = GameObject.Find("hh6Room");
		hh7Room = GameObject.Find("hh7Room");
		hh8Room = GameObject.Find("hh8Room");
		
		
		interScene = GameObject.Find("interScene");
		bgNo = interScene.GetComponent<interSceneF>().bgNo;
	}
	
	void Update () 
	{
			// At 60 fps, 5*deltaTime is about 0.08, so the fish covers roughly 8% of the remaining
			// gap per frame and slows as it nears the target.
			myT.position = Vector3.Lerp (myT.position, newpos, Time.deltaTime * 5);
	}
	
	public void asd()
	{
		// bgNo 1 to 7 map to hh1Room to hh7Room, and 8 or more to hh8Room; below 1, newpos keeps
		// its last value, Vector3.zero at first.
		if(bgNo ==1)
		{
			// insideUnitSphere*1.3 gives a point up to 1.3 units away in any direction, e.g.
			// (0.5,-0.2,0.9) becomes (0.65,-0.26,1.17).
			newpos = hh1Room.transform.localPosition + Random.insideUnitSphere*1.3f;
		}
		
		if(bgNo ==2)
		{
			newpos = hh2Room.transform.localPosition + Random.insideUnitSphere*1.3f;
		}
		if(bgNo ==3)
		{
			newpos = hh3Room.transform.localPosition + Random.insideUnitSphere*1.3f;
		}
		if(bgNo ==4)
		{
			newpos = hh4Room.transform.localPosition + Random.insideUnitSphere*1.3f;
		}
		if(bgNo ==5)
		{
			newpos = hh5Room.transform.localPosition + Random.insideUnitSphere*1.3f;
		}
		if(bgNo ==6)
		{
			newpos = hh6Room.transform.localPosition + Random.insideUnitSphere*1.3f;
		}
		if(bgNo ==7)
		{
			newpos = hh7Room.transform.localPosition + Random.insideUnitSphere*1.3f;
		}
		if(bgNo >=8)
		{
			newpos = hh8Room.transform.localPosition + Random.insideUnitSphere*1.3f;
		}
	}
}
