using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sets the attached Text to a rich-text line; the color tag needs Text rich text enabled.
/// </summary>
public class textGuestLogin : MonoBehaviour {
	public string ss;
	// Use this for initialization
	void Start () {
		ss = " Want to try Big Time first? <color=#FF003CFF>Login as guest.</color>";
		GetComponent<Text>().text = ss;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
