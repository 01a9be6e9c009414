using UnityEngine;

/// <summary>
/// guiMain.gg reaches this through SendMessage by name, so playOfflineF must keep its name.
/// </summary>
public class noNetMsg : MonoBehaviour {

	// A guest plays offline, so the no-network notice goes.
	public void playOfflineF () {
		gameObject.SetActive(false);
	}
}
