using System;
using UnityEngine;

[Serializable()]
public class interSceneF : MonoBehaviour {

	public int scene;
	public int bgNo;
	public int points, lifes;

	/// <summary>
	/// Marked persistent before the duplicate check. A second copy loaded with a new scene destroys
	/// itself, so scene and points carry over.
	/// </summary>
	public void Awake(){ // as soon as game starts, inter scene object aint unique to other scene

		DontDestroyOnLoad(gameObject);
		if (FindObjectsOfType(GetType()).Length > 1){
			Destroy(gameObject);
		}

		// scene and bgNo are capped at 8.
		if (scene >= 8){
			scene = 8;
		}

		if (bgNo >= 8){
			bgNo = 8;
		}
	}
	public void  Start(){
	}
}
