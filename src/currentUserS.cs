/*
 * Holds the logged-in player's identity and ticket totals across scene loads and drives the login
 * panel's widgets. Awake keeps one persistent instance and looks up the panel objects by name.
 * After each load, aa re-finds the scene's controller, hides the account boards and shows either
 * the login or the update button depending on loggedIn. getUserS.checkInputs fills userName,
 * userid, ticketsStr and the totals, then sends unpackUserinfo to switch the panel to its
 * logged-in state. updateBtnF adds game points to the ticket total, shows it, posts it with
 * updateDBticket and, after a delay, hands control back to the scene controller.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class currentUserS : MonoBehaviour
{
    /// <summary>
    /// Running ticket count; updateBtnF adds points4mG to it and mirrors the result into the
    /// updateTickets component on the same object.
    /// </summary>
    public int totalTickets;
    public int totalDeposits;
    public float totalMoney;
    public float totalProcess;
    public string money;

    public string process;
    public int currentMoney;
    public int LLLLLLLLLLLLLLLLLLLLL;

    /// <summary>
    /// Server endpoint that updateDBticket posts to; it is set in Awake.
    /// </summary>
    public string urll;
    /// <summary>
    /// Set by unpackUserinfo; aa reads it to decide whether the login or the update button is
    /// shown.
    /// </summary>
    public bool loggedIn;
    public bool user4mGames;

    public string userid;
    public string userName;
    public string ticketsStr;
    /// <summary>
    /// Parsed from ticketsStr at login, then replaced by the new total in updateBtnF before it is
    /// posted.
    /// </summary>
    public int ticketsInt;

    public GameObject userInputs;
    public GameObject usernameTag;
    public GameObject userNameBoard;
    public GameObject pointsTag;
    public GameObject pointsBoard;
    public GameObject inputName;
    public GameObject inputPass;
    public GameObject loginOther;
    public GameObject loginBtn;
    public GameObject updateBtn;

    public int poins4mDB;
        /// <summary>
        /// Points earned in a game; each updateBtnF call adds them to totalTickets once.
        /// </summary>
        public int points4mG;

    public GameObject ctrl;
    public GameObject interScene;

    /// <summary>
    /// Text form of the latest ticket total; OnLevelWasLoaded writes it back to pointsBoard after a
    /// scene change.
    /// </summary>
    public string int2str;
    public int tst;

    void Awake()
    {
            StartCoroutine(aa());
        DontDestroyOnLoad(gameObject);
        // A second copy arriving with a newly loaded scene finds this persistent one and destroys
        // itself, so only one instance keeps the user data.
        if (FindObjectsOfType(GetType()).Length > 1)
            Destroy(gameObject);

            urll = "https://www.ticketsite.example/unitytickets.php";

            // These name lookups run only here, so later scenes reuse these references; aa
            // re-finds only ctrl and interScene.
            loginBtn = GameObject.Find("loginBtn");
            updateBtn = GameObject.Find("updateBtn");

        usernameTag = GameObject.Find("usernameTag");
        userNameBoard = GameObject.Find("userNameBoard");
        pointsTag = GameObject.Find("pointsTag");
        pointsBoard = GameObject.Find("pointsBoard");
            inputName = GameObject.Find("useremail");
            inputPass = GameObject.Find("userPassword");
        loginOther = GameObject.Find("notMe");
            userInputs = GameObject.Find("userInputs");
    }

    /// <summary>
    /// Unity calls this after each scene load; it waits until the end of the frame, then restores
    /// the stored name and ticket text on the boards.
    /// </summary>
    IEnumerator OnLevelWasLoaded()
    {
        StartCoroutine(aa());
        yield return new WaitForEndOfFrame();
        userNameBoard.GetComponent<Text>().text = userName; 
        pointsBoard.GetComponent<Text>().text = int2str;
    }

    /// <summary>
    /// After an end-of-frame wait, re-finds the controller and pointsNo objects, hides every
    /// account board, and picks the login button when loggedIn is false or the update button
    /// otherwise.
    /// </summary>
    public IEnumerator aa()
    {
        yield return new WaitForEndOfFrame();
        ctrl = GameObject.Find("controller");
        interScene = GameObject.Find("pointsNo");

        userNameBoard.SetActive(false);
        usernameTag.SetActive(false);
        loginOther.SetActive(false);
        pointsBoard.SetActive(false);
        pointsTag.SetActive(false);


            if (!loggedIn)
            {
                loginBtn.SetActive(true);
                updateBtn.SetActive(false);
            }
            else
            {
                loginBtn.SetActive(false);
                updateBtn.SetActive(true);
            }
    }

    /// <summary>
    /// Puts the panel in its login-form state: boards hidden, with the email and password inputs
    /// and the login button shown.
    /// </summary>
    public void saveBGnew()
    {
        userNameBoard.SetActive(false);
        usernameTag.SetActive(false);
        loginOther.SetActive(false);
        pointsBoard.SetActive(false);
        pointsTag.SetActive(false);
        inputName.SetActive(true);
        inputPass.SetActive(true);
        loginBtn.SetActive(true);
    }

    /// <summary>
    /// Puts the panel in its logged-in state, the reverse of saveBGnew, with the update button
    /// shown in place of the inputs.
    /// </summary>
    public void saveBGold()
    {
        userNameBoard.SetActive(true);
        usernameTag.SetActive(true);
        loginOther.SetActive(true);
        pointsBoard.SetActive(true);
        pointsTag.SetActive(true);
        inputName.SetActive(false);
        inputPass.SetActive(false);
         updateBtn.SetActive(true);
    }

    /// <summary>
    /// Runs through SendMessage once the user fields are filled. ticketsStr must be an integer
    /// string, or int.Parse throws FormatException and the rest of the switch to the logged-in
    /// state is skipped.
    /// </summary>
    public void unpackUserinfo()
    {
        loggedIn = true;
        usernameTag.SetActive(true);
        pointsTag.SetActive(true);
        userNameBoard.GetComponent<Text>().text = userName;
        pointsBoard.GetComponent<Text>().text = ticketsStr;
        ticketsInt = int.Parse(ticketsStr);
        loginBtn.SetActive(false);
			updateBtn.SetActive(true);
        saveBGold();
    }
    /// <summary>
    /// Example: totalTickets 10 and points4mG 5 give totalTickets and ticketsInt 15, which is shown
    /// as "15" and posted with userid.
    /// </summary>
    public void updateBtnF()
    {
        tst = 1;
        // The chained assignment updates totalTickets first, then copies the sum into ticketsInt.
        ticketsInt = totalTickets += points4mG;
        GetComponent<updateTickets>().totalTickets = totalTickets;
        int2str = ticketsInt.ToString();
        pointsBoard.GetComponent<Text>().text = int2str;
        // SendMessage requires the controller to have an eraseGamePoints receiver; otherwise Unity
        // logs an error.
        ctrl.SendMessage("eraseGamePoints");
        updateDBticket();
        StartCoroutine(updateBtnFF());
        // WaitForSeconds in updateBtnFF uses scaled time, so with timeScale at 0 the 2.5 second
        // wait would never finish; resetting it here lets the delayed step run.
        Time.timeScale = 1;
    }

    /// <summary>
    /// After 2.5 seconds, hides the user input canvas, restores the login inputs and tells the
    /// controller to run showAddWinOrLose.
    /// </summary>
    public IEnumerator updateBtnFF()
    {
        yield return new WaitForSeconds(2.5f);
        tst = 2;
        userInputs.GetComponent<Canvas>().enabled = false;
        inputName.SetActive(true);
        inputPass.SetActive(true);
        loginBtn.SetActive(true);
        ctrl.SendMessage("showAddWinOrLose");
    }
    public void relaunchExit()
    {
        Application.Quit();
    }

    /// <summary>
    /// Returns to the login form so a different account can sign in; unlike saveBGnew, it also
    /// hides the update button.
    /// </summary>
    public void loginOtherF()
    {
        userNameBoard.SetActive(false);
        usernameTag.SetActive(false);
        loginOther.SetActive(false);
        pointsBoard.SetActive(false);
        pointsTag.SetActive(false);

        inputName.SetActive(true);
        inputPass.SetActive(true);
        loginBtn.SetActive(true);
        updateBtn.SetActive(false);
    }

    /// <summary>
    /// Sends userid and ticketsInt as the form fields useridPost and userticketsPost to urll; the
    /// reply is not read.
    /// </summary>
    public void updateDBticket()
    {
        WWWForm form = new WWWForm();
        form.AddField("useridPost", userid);
        form.AddField("userticketsPost", ticketsInt);
        WWW www2 = new WWW(urll, form);
    }

    /// <summary>
    /// Opens a fixed promotional page in the system browser.
    /// </summary>
    public void gotoFTM()
    {
        Application.OpenURL("https://link.example/promo");
    }
}
