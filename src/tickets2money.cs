/*
 * Converts banked deposits into money on the bank page. convert100 trades 10000 deposits for 0.10,
 * updates the balance display, asks updateDeposit on the same object to post the new deposit
 * total, then posts the new money itself. Start and each level load copy id, deposits, money and
 * process from currentUser, and updateMoneyDepo writes the changed values back to it.
 */
using UnityEngine;

public class tickets2money : MonoBehaviour {

	public string url;
	public string id;
	public int totalDeposits;
	public float totalMoney;
	public float totalProcess;
	public GameObject balanceN;
	public GameObject processN;
	public GameObject notEnoughTickets;
	public GameObject currentUser;
	public GameObject ticket2moneyBG;
	public GameObject notEnoughtickets;
	private string txt2no;

	// Use this for initialization
	void Start () {
		currentUser = GameObject.Find("currentUser");
		id = currentUser.GetComponent<currentUserS>().userid;
		totalDeposits = currentUser.GetComponent<currentUserS>().totalDeposits;
		totalMoney = currentUser.GetComponent<currentUserS>().totalMoney;
		totalProcess = currentUser.GetComponent<currentUserS>().totalProcess;
		balanceN.GetComponent<balanceNS>().valu = totalMoney;
		processN.GetComponent<balanceNS>().valu = totalProcess;



	}

	public void ticket2moneyBGf(){
		ticket2moneyBG.SetActive(true);
	}
	public void ticket2moneybgHIDE(){
		ticket2moneyBG.SetActive(false);
	}


	public void notenoughTicketsHIDE(){
		notEnoughtickets.SetActive(false);
	}
	public void convert100(){
		ticket2moneyBG.SetActive(false);
		// With 10250 deposits, one call leaves 250 and adds 0.10; below 10000 only the not-enough
		// notice appears, and the dialog closes in either case.
		if(totalDeposits >= 10000){
			totalDeposits -= 10000;
			totalMoney += 0.10f;

			// The deposit count is copied into updateDeposit before the message is sent, because
			// updateDBdeposit posts that component's own field.
			GetComponent<updateDeposit>().totalDeposits = totalDeposits;
			balanceN.GetComponent<balanceNS>().valu = totalMoney;

			this.SendMessage("updateDBdeposit");
			updateMoneyDepo();


		}
		else{
			notEnoughTickets.SetActive(true);
		}
	}

	public void updateMoneyDepo(){

		WWWForm form = new WWWForm();
		form.AddField ("useridPost", id);
		form.AddField ("usermoneyPost", totalMoney.ToString());

		WWW w = new WWW(url,form);
		currentUser.GetComponent<currentUserS>().totalMoney=totalMoney;
		currentUser.GetComponent<currentUserS>().money=totalMoney.ToString();
		currentUser.GetComponent<currentUserS>().totalDeposits = totalDeposits;

	}
	void OnLevelWasLoaded(){
		totalMoney = currentUser.GetComponent<currentUserS>().totalMoney;
		totalDeposits = currentUser.GetComponent<currentUserS>().totalDeposits;
		balanceN.GetComponent<balanceNS>().valu = totalMoney;
		processN.GetComponent<balanceNS>().valu = totalProcess;
		id = currentUser.GetComponent<currentUserS>().userid;


	}
}
