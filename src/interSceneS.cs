/*
 * Keeps a single instance across scene loads and destroys it once any scene other than squaremaze
 * loads.
 */
using UnityEngine;

public class interSceneS : MonoBehaviour {
	public int scene;
	public  string  sceneName ;
	public int points;

	public void  Awake (){
		DontDestroyOnLoad (gameObject);
		if (FindObjectsOfType(GetType ()).Length > 1)
			Destroy (gameObject);
	}
	
	void  OnLevelWasLoaded (){
		sceneName = Application.loadedLevelName;
		if(sceneName != "squaremaze") Destroy(gameObject);
	}
	
}
