using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On the user object, beside getUserS: the login button reads the email and password and starts
/// getUserS.validateUser; insertCurrentUser saves a user that getUserS did not find, with 10 tickets.
/// </summary>
public class dataInserter : MonoBehaviour {

	public string url;
	public string inputEmail;
	public string inputPassword;

	void Start () {
		url = "https://www.gamehost.example/unityinsertuser.php";
	}

	public void loginBtnF () {
		inputEmail = GameObject.Find("useremail").GetComponent<InputField>().text;
		inputPassword = GameObject.Find("userPassword").GetComponent<InputField>().text;
		SendMessage("validateUser");
	}

	public void insertCurrentUser () {
		if (GetComponent<getUserS>().newOrOld) return;
		WWWForm form = new WWWForm();
		form.AddField("useridPost", GameObject.Find("currentUser").GetComponent<currentUserS>().userid);
		form.AddField("useremailPost", inputEmail);
		form.AddField("userpassPost", inputPassword);
		form.AddField("userticketsPost", 10);
		WWW w = new WWW(url, form);
	}
}
