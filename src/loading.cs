/*
 * Animates a loading bar by widening the GUITexture's pixel inset by spd pixels per second until
 * it reaches half the screen width, then restarting from zero. The font size follows the screen
 * width each frame, and the whole object hides itself at start when currentUser reports
 * user4mGames.
 */
using UnityEngine;

public class loading : MonoBehaviour {
	public GUITexture loadingF;
	public int w;
	public int spd;
	public float wid;
	public GUIText ia;

	public bool user4mGames;
    public GameObject currentUser;
	// Use this for initialization
	void Start () {
	w=0;
	    wid=Screen.width/2;
        currentUser = GameObject.Find("currentUser");
        user4mGames = currentUser.GetComponent<currentUserS>().user4mGames;
        if(user4mGames){
		this.gameObject.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update () {
	ia.GetComponent <GUIText>().fontSize=Screen.width/16;
	w=(int)(w+spd*Time.deltaTime);
	if(w>=wid){


		w=0;

	}


	Rect inset=loadingF.pixelInset;
	inset.width=w;
	loadingF.pixelInset=inset;	


     

	}
}
