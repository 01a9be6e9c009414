using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows valu (dollars) in the attached Text, which wiringAmountS parses back.
/// </summary>
public class balanceNS : MonoBehaviour {

	public float valu;
	public string txt2no;

	void Update () {
		txt2no = valu.ToString("0.00");
		GetComponent<Text>().text = txt2no;
	}
}
