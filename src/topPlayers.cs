using UnityEngine;
using System.Collections;

/// <summary>
/// Beside getTopPlayers: fetches the top players ("name;tickets;...") and hands them on to
/// getTopPlayers.cacheUserInfo. With no reply (no network) nothing is handed on.
/// </summary>
public class topPlayers : MonoBehaviour {

	public string url;
	public string[] items;

	IEnumerator Start () {
		url = "https://www.gamehost.example/unitytopplayers.php";
		WWW itemsData = new WWW(url);
		yield return itemsData;
		if (itemsData.error == null && itemsData.text != "") {
			items = itemsData.text.Split(';');
			SendMessage("cacheUserInfo");
		}
	}
}
