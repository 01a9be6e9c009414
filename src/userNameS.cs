/*
 * Shows username in the object's GUIText once a second, starting two seconds after Start, and
 * takes the name from currentUser after each level load.
 */
using UnityEngine;

public class userNameS : MonoBehaviour {

	public string username;
	// Use this for initialization
	void Start () {

	InvokeRepeating("almost",2f,1f);



	}
	void almost(){

		GetComponent<GUIText>().text = username;

		

	}
	

	void OnLevelWasLoaded(){
		GameObject currentUser = GameObject.Find("currentUser");
		username = currentUser.GetComponent<currentUserS>().userName;
		

	}
}
