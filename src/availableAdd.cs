using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On "availableNo": the number of free-ticket ads still available on this visit.
/// </summary>
public class availableAdd : MonoBehaviour {

	public int noofAdds;

	public void def () {
		GetComponent<Text>().text = noofAdds.ToString();
	}

	public void minusAvailable () {
		noofAdds -= 1;
		def();
	}
}
