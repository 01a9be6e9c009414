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
		id = ((currentUserS)currentUser.GetComponent(typeof(currentUserS))).userid;
		totalDeposits = ((currentUserS)currentUser.GetComponent(typeof(currentUserS))).totalDeposits;
		totalMoney = ((currentUserS)currentUser.GetComponent(typeof(currentUserS))).totalMoney;
		totalProcess = ((currentUserS)currentUser.GetComponent(typeof(currentUserS))).totalProcess;
		((balanceNS)balanceN.GetComponent(typeof(balanceNS))).valu = totalMoney;
		((balanceNS)processN.GetComponent(typeof(balanceNS))).valu = totalProcess;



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
		if(totalDeposits >= 10000){
			totalDeposits -= 10000;
			totalMoney += 0.10f;

			GetComponent<updateDeposit>().totalDeposits = totalDeposits;
			((balanceNS)balanceN.GetComponent(typeof(balanceNS))).valu = totalMoney;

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
		((currentUserS)currentUser.GetComponent(typeof(currentUserS))).totalMoney=totalMoney;
		((currentUserS)currentUser.GetComponent(typeof(currentUserS))).money=totalMoney.ToString();
		((currentUserS)currentUser.GetComponent(typeof(currentUserS))).totalDeposits = totalDeposits;

	}
	void OnLevelWasLoaded(){
		totalMoney = ((currentUserS)currentUser.GetComponent(typeof(currentUserS))).totalMoney;
		totalDeposits = ((currentUserS)currentUser.GetComponent(typeof(currentUserS))).totalDeposits;
		((balanceNS)balanceN.GetComponent(typeof(balanceNS))).valu = totalMoney;
		((balanceNS)processN.GetComponent(typeof(balanceNS))).valu = totalProcess;
		id = ((currentUserS)currentUser.GetComponent(typeof(currentUserS))).userid;


	}
}
