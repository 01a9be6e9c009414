using UnityEngine;
using System.Collections;

/// <summary>
/// On the user object, beside getUserS: fetches the user list when it starts and when a scene loads and hands it to
/// getUserS.cacheUserInfo. With no reply (no network) nothing is handed on.
/// </summary>
public class getUser4mNet : MonoBehaviour {

	public string url;
	public string[] items;

	void Start () {
		StartCoroutine(OnLevelWasLoaded());
	}

	IEnumerator OnLevelWasLoaded () {
		url = "https://www.gamehost.example/unitygetusers.php";
		WWW itemsData = new WWW(url);
		yield return itemsData;
		if (itemsData.error == null && itemsData.text != "") {
			items = itemsData.text.Split(';');
			SendMessage("cacheUserInfo");
		}
	}
}
