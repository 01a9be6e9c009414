/*
 * Shows the current user's deposit total in this Text, refreshed every second after a two-second
 * delay.
 */
using UnityEngine;
using UnityEngine.UI;

public class depositedInbankS : MonoBehaviour
{
    public int dep_amount;
    public string txt2no;
    void Start()
    {
        InvokeRepeating("almost", 2, 1);
    }

    public void almost()
    {
        txt2no = dep_amount.ToString();
        GetComponent<Text>().text = txt2no;
    }

    /// <summary>
    /// Copies totalDeposits from the currentUser object after each scene load.
    /// </summary>
    public void OnLevelWasLoaded()
    {
        GameObject cu = GameObject.Find("currentUser");
        dep_amount = cu.GetComponent<currentUserS>().totalDeposits;
    }
}
