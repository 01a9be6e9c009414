using UnityEngine;
using System.Collections;

/// <summary>
/// The win bonus effect on the "win100" object. The controller enables it after adding the bonus;
/// it shows itself about a second, then sends winFF to the controller once, where the menu comes.
/// </summary>
public class win100 : MonoBehaviour {

	public GameObject controller;

	public IEnumerator Start () {
		controller = GameObject.Find("controller");
		GetComponent<GUITexture>().enabled = true;
		yield return new WaitForSeconds(1);
		GetComponent<GUITexture>().enabled = false;
		controller.SendMessage("winFF");
		enabled = false;
	}
}
