/*
 * Fetches nine numbered PNG images one after another in a coroutine started by Unity, storing each
 * texture in its own field as soon as its download finishes.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Beside loadedWinners: downloads the nine winner pictures, which loadedWinners shows.
/// </summary>
public class LoadWinners : MonoBehaviour {

	public string url;
	public Texture img1;
	public Texture img2;
	public Texture img3;
	public Texture img4;
	public Texture img5;
	public Texture img6;
	public Texture img7;
	public Texture img8;
	public Texture img9;

	/// <summary>
	/// Each yield waits for one request to finish before the next starts, so img1 fills first and
	/// any later field stays null until every earlier download has completed.
	/// </summary>
	IEnumerator Start () {
		url = "http://www.gamehost.example/winner";
		WWW w1 = new WWW(url + "1.png"); yield return w1; img1 = w1.texture;
		WWW w2 = new WWW(url + "2.png"); yield return w2; img2 = w2.texture;
		WWW w3 = new WWW(url + "3.png"); yield return w3; img3 = w3.texture;
		WWW w4 = new WWW(url + "4.png"); yield return w4; img4 = w4.texture;
		WWW w5 = new WWW(url + "5.png"); yield return w5; img5 = w5.texture;
		WWW w6 = new WWW(url + "6.png"); yield return w6; img6 = w6.texture;
		WWW w7 = new WWW(url + "7.png"); yield return w7; img7 = w7.texture;
		WWW w8 = new WWW(url + "8.png"); yield return w8; img8 = w8.texture;
		WWW w9 = new WWW(url + "9.png"); yield return w9; img9 = w9.texture;
	}
}
