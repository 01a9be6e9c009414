using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Writes a three-line rich-text message; \n breaks lines, and the size tag enlarges the last line.
/// </summary>
public class textHow : MonoBehaviour {
	public string ss;
	// Use this for initialization
	void Start () {
		ss = "That's it' cool ha. \n we're calling it... \n <color=#FF003CFF><size=45>Free Time money</size></color>";
	    GetComponent<Text>().text = ss;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
