/*
 * At start it fetches a semicolon-separated text from a server and reads it after a fixed 1.5 s.
 * If the second field matches the key, the fifth field decides whether the winner zoom shows. A
 * PlayerPrefs flag limits the zoom to one showing until the server resets it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class showWinner : MonoBehaviour {
	public string[] items;
	public string showW;
	public int firstTime;
	
	
	// Use this for initialization
	IEnumerator Start () {
		firstTime = PlayerPrefs.GetInt("myGameBoxfirstTime");
		items = new string[2];
		var itemsData = new WWW("https://www.gamehost.example/unitygetusers.php");
		yield return new WaitForSeconds(1.5f);
		
		string itemsDataString = itemsData.text;
		items = itemsDataString.Split (";"[0]);
		// More than four fields are needed because items[4] is read.
		if(items.Length > 4)
		{
			if(items[1] == "YOUR_SERVER_KEY")
			{  
				showW = items[4];
							
				// "999" with firstTime 0 enables showWinnerZoom and stores 1, so later starts skip
				// it; "888" sets the flag back to 0 so the zoom can show again.
				if(showW == "999" && firstTime == 0)
				{
					GetComponent<showWinnerZoom>().enabled = true;
					firstTime = 1;
					PlayerPrefs.SetInt("myGameBoxfirstTime" , firstTime);
				}
				if(showW == "888")
				{
					PlayerPrefs.SetInt("myGameBoxfirstTime" , 0);
				}
			}			
		} 
			
		
	}
	
	public GameObject photoObj;
	public Texture2D a1;
	public void takePhoto()
	{
		// Copies img1 from this object's showWinnerPhoto onto photoObj's RawImage.
		a1 = GetComponent<showWinnerPhoto>().gameObject.GetComponent<showWinnerPhoto>().img1;
	
		photoObj.GetComponent<RawImage>().texture = a1;
	}
}
