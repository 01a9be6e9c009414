/*
 * Fills a two-column leaderboard from a flat string array taken from the topPlayers component on
 * the same object. Entries alternate name and score, so even indices go to the names Text and odd
 * indices to the scores Text, one per line. Update keeps the scores column at the same height as
 * the names column every frame.
 */
using UnityEngine.UI;
using UnityEngine;

public class getTopPlayers : MonoBehaviour
{
    /// <summary>
    /// Flat list of alternating name and score strings; cacheUserInfo reads indices 0 to 39, so the
    /// array needs at least 40 entries or it throws IndexOutOfRangeException.
    /// </summary>
    public string[] userDataArray;

    /// <summary>
    /// Text objects for the two columns; both must be assigned because Update reads their positions
    /// every frame.
    /// </summary>
    public GameObject names;
    public GameObject scores;
    /// <summary>
    /// Per-entry copies of userDataArray from which the panel text is built.
    /// </summary>
    public string a0;
    public string a1;
    public string a2;
    public string a3;
    public string a4;
    public string a5;
    public string a6;
    public string a7;
    public string a8;
    public string a9;
    public string a10;
    public string a11;
    public string a12;
    public string a13;
    public string a14;
    public string a15;
    public string a16;
    public string a17;
    public string a18;
    public string a19;
    public string a20;
    public string a21;
    public string a22;
    public string a23;
    public string a24;
    public string a25;
    public string a26;
    public string a27;
    public string a28;
    public string a29;
    public string a30;
    public string a31;
    public string a32;
    public string a33;
    public string a34;
    public string a35;
    public string a36;
    public string a37;
    public string a38;
    public string a39;
    public string a40;

    public string s;
    public string ss;
    public string sss;

    private int arrayLength;
    public bool newOrOld;
    public int ii;

    public string userid;
    public string userticket;
    public string userdeposit;

    void Start()
    {

    }

    public void cacheUserInfo()
    {
        // Takes the array reference held by topPlayers, so this must run after that component has
        // filled its items.
        userDataArray = gameObject.GetComponent<topPlayers>().items;

        //Display to usernames/tickets panel
        a0 = userDataArray[0];
        a1 = userDataArray[1];
        a2 = userDataArray[2];
        a3 = userDataArray[3];
        a4 = userDataArray[4];
        a5 = userDataArray[5];
        a6 = userDataArray[6];
        a7 = userDataArray[7];
        a8 = userDataArray[8];
        a9 = userDataArray[9];

        a10 = userDataArray[10];
        a11 = userDataArray[11];
        a12 = userDataArray[12];
        a13 = userDataArray[13];
        a14 = userDataArray[14];
        a15 = userDataArray[15];
        a16 = userDataArray[16];
        a17 = userDataArray[17];
        a18 = userDataArray[18];
        a19 = userDataArray[19];

        a20 = userDataArray[20];
        a21 = userDataArray[21];
        a22 = userDataArray[22];
        a23 = userDataArray[23];
        a24 = userDataArray[24];
        a25 = userDataArray[25];
        a26 = userDataArray[26];
        a27 = userDataArray[27];
        a28 = userDataArray[28];
        a29 = userDataArray[29];

        a30 = userDataArray[30];
        a31 = userDataArray[31];
        a32 = userDataArray[32];
        a33 = userDataArray[33];
        a34 = userDataArray[34];
        a35 = userDataArray[35];
        a36 = userDataArray[36];
        a37 = userDataArray[37];
        a38 = userDataArray[38];
        a39 = userDataArray[39];

        // Even-indexed entries, one name per line; items "ann", "12", "bob", "9" give "ann" then
        // "bob".
        names.GetComponent<Text>().text = (a0 + "\n" + a2 + "\n" + a4 + "\n" + a6 + "\n" + a8 + "\n" + a10 + "\n" + a12 + "\n" + a14 + "\n" + a16 + "\n" + a18 + "\n" + a20 + "\n" + a22 + "\n" + a24 + "\n" + a26 + "\n" + a28 + "\n" + a30 + "\n" + a32 + "\n" + a34 + "\n" + a36 + "\n" + a38 + "\n" + a40);

        // Odd-indexed entries in the same order, so line n of scores matches line n of names; the
        // same items give "12" then "9".
        scores.GetComponent<Text>().text = (a1 + "\n" + a3 + "\n" + a5 + "\n" + a7 + "\n" + a9 + "\n" + a11 + "\n" + a13 + "\n" + a15 + "\n" + a17 + "\n" + a19 + "\n" + a21 + "\n" + a23 + "\n" + a25 + "\n" + a27 + "\n" + a29 + "\n" + a31 + "\n" + a33 + "\n" + a35 + "\n" + a37 + "\n" + a39);
    }

    public void checkInputs()
    {
        for (var i = 0; i < userDataArray.Length; i++)
        {
            s = "userDataArray[i]"; sss = "s ss";
        }
    }

    /// <summary>
    /// Copies only the y position, so the columns can sit at different x positions while their rows
    /// stay level as the names move.
    /// </summary>
    void Update()
    {
        //Keep the scores at the same height as the names
        float namesYpos = names.transform.position.y;
        Vector3 scoresTempPos = scores.transform.position;
        scoresTempPos.y = namesYpos;
        scores.transform.position = scoresTempPos;
    }
}
