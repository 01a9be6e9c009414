using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Writes a two-line rich-text title into the attached Text once, when the object starts.
/// </summary>
public class textTop100players : MonoBehaviour {
	public string ss;
	// Use this for initialization
	void Start () {
		ss = " The <color=#FF003CFF>Top 100 *</color> \n Players of the week";
	    GetComponent<Text>().text = ss;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
