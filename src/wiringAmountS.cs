/*
 * Lets the user pick a wire amount of at least 10 and move it from balance to process. wireT reads
 * both figures back from their on-screen Text, checks that the balance covers the amount, writes
 * the new values to the balanceNS displays and to currentUser, then sends unpackUserinfo and shows
 * wireSuccess.
 */
using UnityEngine;
using UnityEngine.UI;

public class wiringAmountS : MonoBehaviour {
	public int wiringAmt;
	private	string txt2no;
	public GameObject balance;
	public GameObject process;
	public float myBal;
	public float myProcess;
	public GameObject wireSuccess;
	public GameObject notEnough;
	public GameObject wiringAmountOBJ;
	public GameObject bank;
	public GameObject currentUser;
	// Use this for initialization
	void Start () {
		wiringAmt = 10;
		balance = GameObject.Find("balanceN");
		wiringAmountOBJ.GetComponent<Text>().text  = "10";

	}
	
	public void wiringAmtInc () {
		wiringAmt=wiringAmt+1;
		txt2no =wiringAmt.ToString();
		wiringAmountOBJ.GetComponent<Text>().text  = txt2no;


	}
	public void wiringAmtDec () {
		wiringAmt=wiringAmt-1;
		// The floor is 10: decrementing from either 10 or 11 gives 10.
		if(wiringAmt<=10){
			wiringAmt=10;
		}
		txt2no =wiringAmt.ToString();
		wiringAmountOBJ.GetComponent<Text>().text  = txt2no;


	}

	public void wireT(){
		string balText = balance.GetComponent<Text>().text;
		// float.Parse uses the current culture and throws on text that is not a number, so the
		// balance Text must hold a plain number.
		myBal = float.Parse(balText);
		if(myBal>=wiringAmt && wiringAmt>=10){
			float minus = myBal-wiringAmt;
			string newBal = minus.ToString();
			balance.GetComponent<balanceNS>().valu = minus;
			// currentMoney gets the balance truncated to an int, so 12.75 is stored as 12.
			currentUser.GetComponent<currentUserS>().currentMoney = (int)minus;
			currentUser.GetComponent<currentUserS>().money = newBal;
			currentUser.GetComponent<currentUserS>().totalMoney = minus;
			string proc = process.GetComponent<Text>().text;
			myProcess = float.Parse(proc);
			myProcess += wiringAmt;
			string newProc = myProcess.ToString();
			//processValue
			process.GetComponent<balanceNS>().valu = myProcess;
			currentUser.GetComponent<currentUserS>().process = newProc;
			currentUser.GetComponent<currentUserS>().totalProcess = myProcess;
			currentUser.SendMessage("unpackUserinfo");
			wireSuccess.SetActive(true);

		
		}
		else{
			notEnough.SetActive(true);

		}
	}

	void OnLevelWasLoaded(){

	}
	public void hideTransferSuccess(){
		wireSuccess.SetActive(false);
		this.gameObject.SetActive(false);
	}
}
