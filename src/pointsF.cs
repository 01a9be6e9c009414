using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable()]
public class pointsF : MonoBehaviour {

	public int points;
	public string txt2no;
	public GameObject controller;
	public GameObject interScene;

public void Start(){ // at begining of the game
	controller = GameObject.Find("controller");
	interScene = GameObject.Find("interScene");
	// GetInt returns 0 when the key has never been saved, so a first run starts at 0.
	points = PlayerPrefs.GetInt("gofishing");
	
}
public void  Update(){
}

public void plus10(){
	points += 10;	txt2no = points.ToString();
	GetComponent<Text>().text = txt2no;
}
public void plus100(){
	points += 100;	txt2no = points.ToString();
	GetComponent<Text>().text = txt2no;
}
/// <summary>
/// Points persist only when this is called. Gains since the last call are lost otherwise.
/// </summary>
public void storingPoints(){
	PlayerPrefs.SetInt("gofishing", points);
}
}
