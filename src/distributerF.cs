/*
 * Spawner for the fishing level. Start reads scene from interScene and schedules repeating spawns:
 * coins every 8 s after 5 s, treasure every 6 s from the start, and rods every rodIntervels
 * seconds after 2 s, each parented under the container object. fishReward adds nine random fish,
 * and rewardPass and rewardFail end a reward pause by restoring time.
 */
using UnityEngine;
using System.Collections;

public class distributerF : MonoBehaviour
{
	public GameObject[] fishes;
	
	public int rodIntervels;
	public GameObject rod;
	
	public GameObject interScene;
	public int scene;
	public int bgNo;
	
	public AudioClip newFishError;
	public AudioClip newFish;
	public int f;
	
	public GameObject coins;
	public GameObject tres;
	
	GameObject container;
	
	Transform myT;
	
	void Start ()
	{
		interScene = GameObject.Find("interScene");
		scene = interScene.GetComponent<interSceneF>().scene;
		
		container = GameObject.Find("container");
		
		InvokeRepeating("con", 5, 8);	
		InvokeRepeating("tre", 0, 6);	
		
		myT = transform;
		
		container = GameObject.Find("container");
		
		// Scenes 1-3 get a rod every 2 s, 4-6 every 6 s, 7-8 every 4 s; for any other scene
		// rodIntervels keeps its inspector value.
		if(scene == 1 || scene == 2 || scene == 3)
		{rodIntervels = 2;}
		
		if(scene == 4 || scene == 5 || scene == 6)
		{rodIntervels = 6;}
		
		if(scene == 7 || scene == 8)
		{rodIntervels = 4;}		
					InvokeRepeating("rodd", 2, rodIntervels);
		
	}
	
	
	public void rodd()
	{
		// Range(0,2) gives 0 or 1; the two branches differ only in a y rotation of 0 or 180
		// degrees.
		int side = Random.Range(0,2);
		if(side == 0)
		{
		// The rod's y is an integer from 9 to 17, because integer Range excludes its max.
		GameObject clone = (GameObject)Instantiate(rod, new Vector3(-5.45f,Random.Range(9 ,18),Random.Range(-8,-12)), 
												Quaternion.Euler(Random.Range(0, -40), 0, 0));
			clone.transform.parent = container.transform;
		}
		else
		{
		GameObject clone = (GameObject)Instantiate(rod, new Vector3(-5.45f,Random.Range(9 ,18),Random.Range(-8,-12)), 
												Quaternion.Euler(Random.Range(0, -40), 180, 0));
			clone.transform.parent = container.transform;
		}
	}
	
	public void con()
	{
		// Coins start at x -4.5, the same x coinsF pins them to, at y 1, with z an integer from
		// -30 to 3.
		GameObject clone = (GameObject)Instantiate(coins, new Vector3(-4.5f,1,Random.Range(-30 , 4)), 
												myT.rotation);
			clone.transform.parent = container.transform;
	}
	
	
	public void tre()
	{
		GameObject clone = (GameObject)Instantiate(tres, new Vector3(-5f,1,Random.Range(-30 , 4)), 
												Quaternion.identity);
			clone.transform.parent = container.transform;
	}
	
	
	
	public void ff()
		{  	
			// Spawns fishes[f] with y from -10 to -1 and z from -25 to -1.
			GameObject clone = (GameObject)Instantiate(fishes[f], new Vector3(-4,Random.Range(-10 , 0),Random.Range(-25 , 0)), 
												myT.rotation);
			
		}
	
	
	
	public void fishReward()
	{
			// Each of the nine fish is picked from indices 0 to 8, so fishes needs at least nine
			// entries; the newFish clip plays once per fish.
			for(int i=0; i<9; i++)
			{
			Instantiate(fishes[Random.Range(0,9)], new Vector3(-4,Random.Range(-10 , 0),Random.Range(-25 , 0)), 
												myT.rotation);
			AudioSource.PlayClipAtPoint(newFish, myT.position);
			}
	}
		
	IEnumerator rewardPass ()
		{
			fishReward();
			// The ad that grants the reward shows over a frozen game, so the wait counts real time.
			yield return new WaitForSecondsRealtime(0.1f);
			// Setting timeScale back to 1 resumes the game after the reward.
			Time.timeScale = 1;
		}
	
	
	public void rewardFail ()
		{
			Time.timeScale = 1;
		}


}
