/*
 * Keeps sceneName equal to the loaded scene's name, refreshing it at start and after every level
 * load.
 */
using UnityEngine;

public class inter : MonoBehaviour {
public string sceneName;

	// Use this for initialization
	void Start () {
	sceneName = Application.loadedLevelName;
	

	}
	
		
        
    
    void OnLevelWasLoaded(){
    sceneName = Application.loadedLevelName;
    }
	void Update () {
		if(Input.GetKeyDown(KeyCode.Space)){
		}
		if(Input.GetKeyDown(KeyCode.UpArrow)){
		}

	}

}
