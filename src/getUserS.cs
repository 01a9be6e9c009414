/*
 * Looks up the signing-in player in a flat account list and loads their details into the
 * persistent currentUser object. cacheUserInfo copies the list from the getUser4mNet component and
 * sets wegotDB on whichever controller variant the scene has. validateUser checks the shape of the
 * email read from dataInserter. checkInputs then either matches an existing email-plus-password
 * entry or creates a new user with the next id and 10 tickets, and in both cases sends
 * unpackUserinfo to currentUser. One instance persists across scenes and re-finds its scene
 * objects after each load.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class getUserS : MonoBehaviour
{
    public GameObject ctrl;
    public string[] userDataArray;
    public string[] userDataArrayNew;

    public string inputEmail;
    public string inputPassword; //necessary for unique check
    /// <summary>
    /// Email and password joined together; the account list is searched for this same joined
    /// string.
    /// </summary>
    public string emailPassCombine;
    public string emailPassCombineNew;
    public GameObject userInputs;
    public GameObject currentUser;
    public GameObject invalidIDPASS;

    private int arrayLength;
    public int ii;
    public bool newOrOld;
    public bool user4mGames;

    public string userid;
    public string userticket;
    public string userdeposit;
    public string usermoney;
    public string userprocess;

    public int iid;
    private string int2stri;


    public bool result;
    private string toCheck;
    public bool tri;
    void Start()
    {
        // The scene objects are found first; an extra copy then destroys itself, so one instance
        // survives scene loads.
        aa();
        DontDestroyOnLoad(gameObject);
        if (FindObjectsOfType(GetType()).Length > 1)
            Destroy(gameObject);
    }

    void OnLevelWasLoaded()
    {
        aa();
    }

    public void aa()
    {
        userInputs = GameObject.Find("userInputs");
        ctrl = GameObject.Find("controller");
        currentUser = GameObject.Find("currentUser");
        invalidIDPASS = GameObject.Find("invalidIDPASS");
    }

    public void cacheUserInfo()
    {
        userDataArray = gameObject.GetComponent<getUser4mNet>().items;
        // Without a controller in the scene, the array is still cached but no wegotDB flag is set.
        if (ctrl == null) return;
        if (ctrl.GetComponent<controllerB>()) ctrl.GetComponent<controllerB>().wegotDB = true;
        if (ctrl.GetComponent<controllerW>()) ctrl.GetComponent<controllerW>().wegotDB = true;
        if (ctrl.GetComponent<controllerT>()) ctrl.GetComponent<controllerT>().wegotDB = true;
    }

    public IEnumerator validateUser()
    {
        // One end-of-frame wait separates the email check from the lookup. When the check fails,
        // the invalid banner's image and button are enabled and nothing else happens.
        inputEmail = gameObject.GetComponent<dataInserter>().inputEmail;
        result = VerifyEmailAddress(inputEmail);
        yield return new WaitForEndOfFrame();
        if (result)
        {
            checkInputs();
            // SendMessage runs insertCurrentUser on every component of this object that has such a
            // method, after currentUser has been filled.
            SendMessage("insertCurrentUser");
        }
        else
        {
            invalidIDPASS.GetComponent<Image>().enabled = true;
            invalidIDPASS.GetComponent<Button>().enabled = true;
        }
    }

    public void hideInvalidIDPASS()
    {
        invalidIDPASS.GetComponent<Image>().enabled = false;
        invalidIDPASS.GetComponent<Button>().enabled = false;
    }

    public void checkInputs()
    {
        // When user4mGames is set, the email and password already held are reused instead of being
        // read again from dataInserter.
        if (!user4mGames)
        {
            inputEmail = gameObject.GetComponent<dataInserter>().inputEmail;
            inputPassword = gameObject.GetComponent<dataInserter>().inputPassword;
        }

        emailPassCombine = inputEmail + inputPassword;

        arrayLength = userDataArray.Length;
        ii = 0;
        newOrOld = false;

        // Records are read as four fields: id, email plus password, tickets and deposit. A match
        // at index i gives the id at i-1, tickets at i+1 and deposit at i+2, and the loop keeps
        // going after a match.
        for (var i = 0; i < userDataArray.Length; i++)
        {
            ii++;
            if (emailPassCombine == userDataArray[i])
            {
                newOrOld = true;
                userid = userDataArray[i - 1];

                userticket = userDataArray[i + 1];
                userdeposit = userDataArray[i + 2];

                currentUser.GetComponent<currentUserS>().userName = inputEmail;
                currentUser.GetComponent<currentUserS>().userid = userid;
                currentUser.GetComponent<currentUserS>().ticketsStr = userticket;
                currentUser.GetComponent<currentUserS>().totalDeposits = int.Parse(userdeposit);
                // One parse writes the ticket total to both currentUserS and updateTickets; a
                // non-numeric ticket or deposit string throws FormatException.
                currentUser.GetComponent<currentUserS>().totalTickets = currentUser.GetComponent<updateTickets>().totalTickets = int.Parse(userticket);

                currentUser.SendMessage("unpackUserinfo");
            }
            // On the last pass with no match, the id four places from the end, which is the last
            // record's id, plus one becomes the new id. For example, 8 entries with "2" at index 4
            // give "3". The new user starts with 10 tickets and 0 deposits.
            if (ii == userDataArray.Length && newOrOld == false)
            {
                userid = userDataArray[ii - 4];
                iid = int.Parse(userid);
                iid += 1;
                int2stri = iid.ToString();
                currentUser.GetComponent<currentUserS>().userid = int2stri;
                currentUser.GetComponent<currentUserS>().userName = inputEmail;
                currentUser.GetComponent<currentUserS>().ticketsStr = "10";
                currentUser.GetComponent<currentUserS>().totalDeposits = 0;
                currentUser.GetComponent<currentUserS>().totalTickets = currentUser.GetComponent<updateTickets>().totalTickets = 10;
                currentUser.SendMessage("unpackUserinfo");
            }
        }
    }

    public void releaseF()
    {
    }
    /// <summary>
    /// Closes the sign-in canvas and the invalid banner without logging in, and lets the controller
    /// continue through showAddWinOrLose.
    /// </summary>
    public void skipUserInput()
    {
        userInputs.GetComponent<Canvas>().enabled = false;
        invalidIDPASS.GetComponent<Image>().enabled = false;
        invalidIDPASS.GetComponent<Button>().enabled = false;

        ctrl.SendMessage("showAddWinOrLose");
    }

    /// <summary>
    /// Same rules as emailValidate.VerifyEmailAddress: exactly one '@', a non-empty local part and
    /// at least two non-empty dot-separated domain parts.
    /// </summary>
    static public bool VerifyEmailAddress(string address)
    {
        string[] dummyAry = null;
        string[] dummyAry2 = null;

        dummyAry = address.Split('@');
        if (dummyAry.Length == 2)
        {
            dummyAry2 = dummyAry[1].Split('.');
            if (dummyAry2.Length >= 2)
            {
                if (dummyAry[0].Length == 0 || System.Array.IndexOf(dummyAry2, "") >= 0)
                    return false;
                else
                    return true;
            }
            else
                return false;
        }
        else
        {
            return false;
        }
    }
}
