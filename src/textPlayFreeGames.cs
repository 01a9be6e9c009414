using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills the attached Text once at start; the color and bold tags render only with rich text on.
/// </summary>
public class textPlayFreeGames : MonoBehaviour {
	public string ss;
	// Use this for initialization
	void Start () {
		ss = " The ONLY <color=#FD0C45FF> app </color> that let you <color=#FD0C45FF> PLAY </color> free <color=#FD0C45FF>GAMES</color> \n for the chance to <color=#FD0C45FF><b> WIN REAL CASH</b></color> ";
		GetComponent<Text>().text = ss;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
