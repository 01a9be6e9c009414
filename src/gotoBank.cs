using UnityEngine;

/// <summary>
/// On the "Canvas" object: the controller sets titleBG when the title screen shows.
/// </summary>
public class gotoBank : MonoBehaviour {

	public bool titleBG;
}
