/*
 * Places a bubble object at a fixed spot chosen by the level background number. The number is read
 * once at start from the interScene object, and the position is reapplied every frame.
 */
using UnityEngine;

public class bubblesF : MonoBehaviour 
{
	public GameObject interScene;
	public int bgNo;
	
	Transform myT;
	
	void Start () 
		{
			interScene = GameObject.Find("interScene");
			
			bgNo = interScene.GetComponent<interSceneF>().bgNo;
			
			
			myT = transform;
			
		}
	
	// Update is called once per frame
	void Update () 
		{
			// Only bgNo 1 to 4 have a position here; any other value leaves the object where the
			// scene placed it.
			if(bgNo ==1)
			{
				myT.position = new Vector3 (-1.5f, -9 ,-18);
			}
			
			if(bgNo ==2)
			{
				myT.position = new Vector3 (-1.5f,-11,-23);
			}
			if(bgNo ==3)
			{
				myT.position = new Vector3 (-1.5f,-12,-3);
			}
			if(bgNo ==4)
			{
				myT.position = new Vector3 (-1.5f,-12,-10);
			}
			
		}
}
