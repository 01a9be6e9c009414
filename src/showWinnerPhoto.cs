using UnityEngine;
using System.Collections;

/// <summary>
/// Beside showWinner: downloads the winner's photo, which showWinner.takePhoto shows.
/// </summary>
public class showWinnerPhoto : MonoBehaviour {

	public string url;
	public Texture2D img1;

	IEnumerator Start () {
		url = "http://www.gamehost.example/photo.png";
		WWW photo = new WWW(url);
		yield return photo;
		img1 = photo.texture;
	}
}
