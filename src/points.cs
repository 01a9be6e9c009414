/*
 * Keeps the level score gz and shows it in the attached Text. Start takes up the score carried in
 * the interScene object, from whichever interScene component that object holds. Each plusN call
 * adds its amount and redraws the text. storingPoints saves gz to PlayerPrefs under the key
 * "gofishing".
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable()]
public class points : MonoBehaviour {

	public int gz;
	public string txt2no;
	public GameObject controller;
	public GameObject interScene;

public void Start(){ // at begining of the game
	controller = GameObject.Find("controller");
	interScene = GameObject.Find("interScene");
	// The controller stores the score in interScene before it reloads the scene, so it carries on.
	if (interScene.GetComponent<interSceneB>()) gz = interScene.GetComponent<interSceneB>().points;
	// The checks run in turn and each found component overwrites gz, so if the object held several
	// of them, the last one present would give the score.
	if (interScene.GetComponent<interSceneF>()) gz = interScene.GetComponent<interSceneF>().points;
	if (interScene.GetComponent<interSceneS>()) gz = interScene.GetComponent<interSceneS>().points;
	if (interScene.GetComponent<interSceneT>()) gz = interScene.GetComponent<interSceneT>().points;
	if (interScene.GetComponent<interSceneW>()) gz = interScene.GetComponent<interSceneW>().points;
	GetComponent<Text>().text = gz.ToString();
	
}
public void  Update(){
}

public void plus10(){
	gz += 10;	txt2no = gz.ToString();
	GetComponent<Text>().text = txt2no;
}
public void plus20(){
	gz += 20;	txt2no = gz.ToString();
	GetComponent<Text>().text = txt2no;
}
public void plus100(){
	gz += 100;	txt2no = gz.ToString();
	GetComponent<Text>().text = txt2no;
}
public void plus1000(){
	gz += 1000;	txt2no = gz.ToString();
	GetComponent<Text>().text = txt2no;
}
public void storingPoints(){
	PlayerPrefs.SetInt("gofishing", gz);
}
}
