/*
 * Shows the lifes count from the interScene object in this object's GUIText, set once at start.
 */
using UnityEngine;

public class currentNoF : MonoBehaviour
{
	public int life;
	public string txt2no;
	public GameObject controller;
	public GameObject interScene;
	
	void Start ()
	{
		controller = GameObject.Find("controller");
		interScene = GameObject.Find("interScene");
		life = interScene.GetComponent<interSceneF>().lifes;
		
		txt2no = life.ToString();
		
		GetComponent<GUIText>().text = txt2no;
	}
}
