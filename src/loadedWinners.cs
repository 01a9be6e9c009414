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

		a1 = ((LoadWinners)gameObject.GetComponent(typeof(LoadWinners))).img1 as Texture2D;
		a2 = ((LoadWinners)gameObject.GetComponent(typeof(LoadWinners))).img2 as Texture2D;
		a3 = ((LoadWinners)gameObject.GetComponent(typeof(LoadWinners))).img3 as Texture2D;
		a4 = ((LoadWinners)gameObject.GetComponent(typeof(LoadWinners))).img4 as Texture2D;
		a5 = ((LoadWinners)gameObject.GetComponent(typeof(LoadWinners))).img5 as Texture2D;
		a6 = ((LoadWinners)gameObject.GetComponent(typeof(LoadWinners))).img6 as Texture2D;
		a7 = ((LoadWinners)gameObject.GetComponent(typeof(LoadWinners))).img7 as Texture2D;
		a8 = ((LoadWinners)gameObject.GetComponent(typeof(LoadWinners))).img8 as Texture2D;
		a9 = ((LoadWinners)gameObject.GetComponent(typeof(LoadWinners))).img9 as Texture2D;




		//display.

		((RawImage)obj[1].GetComponent(typeof(RawImage))).texture = a1 as Texture;
		((RawImage)obj[2].GetComponent(typeof(RawImage))).texture = a2 as Texture;
		((RawImage)obj[3].GetComponent(typeof(RawImage))).texture = a3 as Texture;
		((RawImage)obj[4].GetComponent(typeof(RawImage))).texture = a4 as Texture;
		((RawImage)obj[5].GetComponent(typeof(RawImage))).texture = a5 as Texture;
		((RawImage)obj[6].GetComponent(typeof(RawImage))).texture = a6 as Texture;
		((RawImage)obj[7].GetComponent(typeof(RawImage))).texture = a7 as Texture;
		((RawImage)obj[8].GetComponent(typeof(RawImage))).texture = a8 as Texture;
		((RawImage)obj[9].GetComponent(typeof(RawImage))).texture = a9 as Texture;

		







	}
}
