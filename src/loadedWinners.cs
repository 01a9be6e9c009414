/*
 * Copies nine winner images every frame from the LoadWinners component on the same object into
 * RawImage slots, so a change to those fields shows within a frame. Each img field is cast with
 * as, so a value that is not a Texture2D becomes null and clears its slot. The slots are obj[1]
 * through obj[9], so obj needs at least ten entries, and obj[0] is not touched.
 */
using UnityEngine;
using UnityEngine.UI;

public class loadedWinners : MonoBehaviour {


	public Texture2D a1;
	public Texture2D a2;
	public Texture2D a3;
	public Texture2D a4;
	public Texture2D a5;
	public Texture2D a6;
	public Texture2D a7;
	public Texture2D a8;
	public Texture2D a9;

	public GameObject[] obj;

	// Use this for initialization
	void Start () {


	}
	
	// Update is called once per frame
	void Update () {

		a1 = gameObject.GetComponent<LoadWinners>().img1 as Texture2D;
		a2 = gameObject.GetComponent<LoadWinners>().img2 as Texture2D;
		a3 = gameObject.GetComponent<LoadWinners>().img3 as Texture2D;
		a4 = gameObject.GetComponent<LoadWinners>().img4 as Texture2D;
		a5 = gameObject.GetComponent<LoadWinners>().img5 as Texture2D;
		a6 = gameObject.GetComponent<LoadWinners>().img6 as Texture2D;
		a7 = gameObject.GetComponent<LoadWinners>().img7 as Texture2D;
		a8 = gameObject.GetComponent<LoadWinners>().img8 as Texture2D;
		a9 = gameObject.GetComponent<LoadWinners>().img9 as Texture2D;




		//display.

		obj[1].GetComponent<RawImage>().texture = a1;
		obj[2].GetComponent<RawImage>().texture = a2;
		obj[3].GetComponent<RawImage>().texture = a3;
		obj[4].GetComponent<RawImage>().texture = a4;
		obj[5].GetComponent<RawImage>().texture = a5;
		obj[6].GetComponent<RawImage>().texture = a6;
		obj[7].GetComponent<RawImage>().texture = a7;
		obj[8].GetComponent<RawImage>().texture = a8;
		obj[9].GetComponent<RawImage>().texture = a9;

		







	}
}
