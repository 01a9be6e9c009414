/*
 * Keeps the user's ticket total on the currentUser object and posts it, together with id, money
 * and process read from currentUserS, to urll. tickets4mfree adds 200 and posts. On each level
 * load it refreshes sceneName and posts; in the dashboard scene it also adds game2dashboard to the
 * total and finds the head bar again.
 */
using UnityEngine;

public class updateTickets : MonoBehaviour {

	public string urll;
	public string id;
	public string tickets;

	public int totalTickets;
	public GameObject ticketHeadBar;
	public string sceneName;
	public int game2dashboard;
	public string money;
	public string process;

	// Use this for initialization
	void Start () {
		urll = "https://www.prizegame.example/unitytickets.php";
		ticketHeadBar = GameObject.Find("userTickets");
		sceneName = Application.loadedLevelName;

	}
	
	void OnLevelWasLoaded(){
		sceneName = Application.loadedLevelName;
		if(sceneName=="dashboard"){
			ticketHeadBar = GameObject.Find("userTickets");
			totalTickets += game2dashboard;
			GetComponent<currentUserS>().totalTickets = totalTickets;

		}
		updateDBticket();
	}


	public void updateDBticket(){
		id = GetComponent<currentUserS>().userid;
		money = GetComponent<currentUserS>().money;
		process = GetComponent<currentUserS>().process;



		// The head-bar text is set only in the dashboard scene, while the post below is sent in
		// every scene.
		if(sceneName=="dashboard")
		ticketHeadBar.GetComponent<userTicketsS>().userTotalTickets = totalTickets;
		WWWForm form = new WWWForm();
		form.AddField("useridPost", id);
		form.AddField("userticketsPost",totalTickets);
		form.AddField("usermoneyPost",money);
		form.AddField("userprocessPost",process);
		WWW w = new WWW(urll,form);

	}
	public void tickets4mfree(){
		totalTickets=totalTickets+200;
		GetComponent<currentUserS>().totalTickets = totalTickets;
		updateDBticket();
	}
}
