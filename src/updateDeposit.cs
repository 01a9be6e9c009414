/*
 * Moves tickets between a user's wallet and bank deposits in steps of 100, 500 or 10000, and each
 * step first checks that the source holds enough. Every accepted step runs banking, which posts
 * the deposit total to url and copies both totals into currentUser, its updateTickets component
 * and tickets2money on the same object, then asks currentUser to post the ticket total.
 */
using UnityEngine;
using System.Collections;

public class updateDeposit : MonoBehaviour {



	public string url;
	public string id;
	public int totalDeposits;
	public int totalTickets;
	public GameObject currentUser;
	public GameObject depositedInBank;
	public string sceneName;
    public int tst;

	// Use this for initialization
	void Start () {

		currentUser = GameObject.Find("currentUser");
		id = currentUser.GetComponent<currentUserS>().userid;
        totalTickets = currentUser.GetComponent<currentUserS>().totalTickets;

		totalDeposits = currentUser.GetComponent<currentUserS>().totalDeposits;
	
		depositedInBank.GetComponent<depositedInbankS>().dep_amount = totalDeposits;


		sceneName = Application.loadedLevelName;


	}

	/// <summary>
	/// Runs as a coroutine so that the lookup waits until the end of the frame after loading; it
	/// refreshes deposits but leaves totalTickets at its earlier value.
	/// </summary>
	IEnumerator OnLevelWasLoaded(){
		yield return new WaitForEndOfFrame();
		currentUser = GameObject.Find("currentUser");
		id = currentUser.GetComponent<currentUserS>().userid;
		totalDeposits = currentUser.GetComponent<currentUserS>().totalDeposits;


	}

	public void updateDBdeposit(){
		depositedInBank.GetComponent<depositedInbankS>().dep_amount = totalDeposits;
		WWWForm form = new WWWForm();
		form.AddField ("useridPost", id);
		form.AddField ("userdepositPost", totalDeposits);

		WWW w = new WWW(url,form);
	}


	public void banking(){
		updateDBdeposit();
		
		// Copying into updateTickets before the message matters, because updateDBticket posts that
		// component's totalTickets.
		currentUser.GetComponent<updateTickets>().totalTickets = totalTickets;
		currentUser.GetComponent<currentUserS>().totalTickets = totalTickets;
		currentUser.GetComponent<currentUserS>().totalDeposits = totalDeposits;
		GetComponent<tickets2money>().totalDeposits = totalDeposits;
		currentUser.SendMessage("updateDBticket");
	}

	/// <summary>
	/// For example, 250 tickets and 0 deposits become 150 and 100; with 99 tickets nothing changes
	/// and nothing is posted.
	/// </summary>
	public void min100(){
		if(totalTickets>=100){
			totalTickets -= 100;
			totalDeposits += 100;
			banking();
		}

	}	

	public void min500(){
		if(totalTickets>=500){
			totalTickets-=500;
			totalDeposits+=500;
			banking();
		}

	}	

	public void min10000(){
		if(totalTickets>=10000){
			totalTickets-=10000;
			totalDeposits+=10000;
			banking();
		}

	}	

	public void plus100(){
		if(totalDeposits>=100){
			totalTickets += 100;
			totalDeposits -= 100;
			banking();
		}

	}	

	public void plus500(){
		if(totalDeposits>=500){
			totalTickets+=500;
			totalDeposits-=500;
			banking();
		}

	}	

	public void plus10000(){
		if(totalDeposits>=10000){
			totalTickets+=10000;
			totalDeposits-=10000;
			banking();
		}

	}	



}
