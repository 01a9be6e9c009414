/*
 * Shows currentUser's ticket total in the object's GUIText, reading it once a second from two
 * seconds after Start, and finds currentUser again after each level load.
 */
using UnityEngine;

public class userTicketsS : MonoBehaviour {
	
	public int userTotalTickets;
	public string txt2no;
	
	public GameObject currentUser;
	// Use this for initialization
	void Start () {

		currentUser = GameObject.Find("currentUser");
		
	InvokeRepeating("almost",2f,1f);


	}
	void almost(){
		userTotalTickets = currentUser.GetComponent<currentUserS>().totalTickets;
		txt2no = userTotalTickets.ToString();
		GetComponent<GUIText>().text = txt2no;
		
	}
	
	
	
	void OnLevelWasLoaded(){
		
		
		currentUser = GameObject.Find("currentUser");
		
	}
}
