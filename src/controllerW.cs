/*
 * Game-flow controller that freezes time at start, then shows the title menu or starts play. It
 * drives the pause, resume, retry, next-level, win and lose menus by toggling button objects and
 * Time.timeScale. Scene number and score are carried across reloads of the waratterror level
 * through the interScene object's interSceneW. Ending a level either hands the score to
 * currentUser for saving, when wegotDB is set, or asks the ChartboostExample object for an ad and
 * shows next or retry. Each menu action spawns the button object for two seconds.
 */
using UnityEngine;

[System.Serializable]
public class controllerW : MonoBehaviour 
{
	public bool titleBG;
	public GameObject interScene;
	public int scene;
	public Texture bgTitle;
	public int winOrlose;
	public GUIStyle sndOn;
	public GUIStyle sndOff;
	public GameObject pointsNo;
	public GameObject button;
	Transform myT;
	public GameObject playBtn;
	public GameObject resBtn;
	public GameObject retBtn;
	public GameObject nxtBtn;
	public GameObject btnBg;
	public GameObject bg;
	public GameObject cb;
	public GameObject cu;
	public GameObject userInputs;
	public bool loggedIn;
	public bool wegotDB;
	
	public virtual void Start ()
	{
		cb = GameObject.Find("ChartboostExample");
		myT = transform;
		cu = GameObject.Find("currentUser");
		userInputs= GameObject.Find("userInputs");
		pointsNo = GameObject.Find("pointsNo");
		interScene = GameObject.Find("interScene");
		scene = interScene.GetComponent<interSceneW>().scene;
		// Time stays frozen until playF or resumeF sets timeScale back to 1.
		Time.timeScale = 0;
	
		playBtn.SetActive(false);
		nxtBtn.SetActive(false);
		retBtn.SetActive(false);
		resBtn.SetActive(false);
		btnBg.SetActive(false);
		// The title menu appears only for scene 1 with titleBG set; any other case starts play at
		// once.
		if(titleBG && scene==1)
		{
			bg.SetActive(true);
			btnBg.SetActive(true);
			playBtn.SetActive(true);
		}else playF();
	}
	
	public virtual void Update ()
	{
		if(Input.GetKeyDown("space"))winF();
		// Escape pauses only after the title is gone, and not over a menu already shown (pause,
		// win or lose), so a lost or won level cannot be resumed.
		if(Input.GetKey(KeyCode.Escape) && !titleBG && !btnBg.activeSelf)
		{
			Time.timeScale=0;
			GetComponent<AudioSource>().volume=.25f;
			bg.SetActive(true);
			btnBg.SetActive(true);
			retBtn.SetActive(true);
			resBtn.SetActive(true);
		}
		if(Input.GetKeyDown("a"))winF();
	}
	
	public virtual void playF ()
	{
		bg.SetActive(false);
		btnBg.SetActive(false);
		playBtn.SetActive(false);
		titleBG = false;
		Time.timeScale = 1;
		GetComponent<AudioSource>().volume=1;
		btn();
	}
	
	public virtual void resumeF ()
	{
		bg.SetActive(false);
		btnBg.SetActive(false);
		retBtn.SetActive(false);
		resBtn.SetActive(false);
		Time.timeScale=1;
		GetComponent<AudioSource>().volume=1;
		btn();
	}
	
	public virtual void retryF ()
	{
		int sceneNo = interScene.GetComponent<interSceneW>().scene;
		// Retrying from scene 1 moves on to scene 2 instead of replaying scene 1.
		if(sceneNo==1)interScene.GetComponent<interSceneW>().scene=interScene.GetComponent<interSceneW>().scene+1;
		int score= pointsNo.GetComponent<points>().gz;
		interScene.GetComponent<interSceneW>().points=score;
		Application.LoadLevel("waratterror");
		btn();
	}
	
	public virtual void nextF ()
	{
		interScene.GetComponent<interSceneW>().scene=interScene.GetComponent<interSceneW>().scene+1;
		int score= pointsNo.GetComponent<points>().gz;
		interScene.GetComponent<interSceneW>().points=score;
		Application.LoadLevel("waratterror");
		btn();
	}
	
	public virtual void winF ()
	{
		pointsNo.SendMessage("plus100");
		GameObject win100Obj = GameObject.Find("win100");
		// winF does not end the level itself; it adds 100 points and enables the win100 component
		// on the win100 object.
		win100Obj.GetComponent<win100>().enabled = true;
	}
	
	public virtual void winFF ()
	{
		// winOrlose 1 means won and 2 means lost; upDateUserPoints and showAddWinOrLose choose the
		// button to show from it.
		winOrlose = 1;
		upDateUserPoints();
	}
	
	public virtual void loseF ()
	{
		winOrlose = 2;
		upDateUserPoints();
	}
	
	public virtual void upDateUserPoints ()
	{
		Time.timeScale = 0;
		if(wegotDB)
		{
			userInputs.GetComponent<Canvas>().enabled=true;
			loggedIn = cu.GetComponent<currentUserS>().loggedIn;
			// A user not yet logged in gets saveBGnew, and a logged-in one gets saveBGold.
			if(!loggedIn)cu.SendMessage("saveBGnew");else cu.SendMessage("saveBGold");
			cu.GetComponent<currentUserS>().points4mG=pointsNo.GetComponent<points>().gz;
			
		}else{
			if(winOrlose==1)showAddWin();
			if(winOrlose==2)showAddLos();
		}
	}
	
	public virtual void showAddWin ()
	{
		cb.SendMessage("showCharboostAdd");
		bg.SetActive(true);
		btnBg.SetActive(true);
		nxtBtn.SetActive(true);
	}
	
	public virtual void showAddLos ()
	{
		cb.SendMessage("showCharboostAdd");
		bg.SetActive(true);
		btnBg.SetActive(true);
		retBtn.SetActive(true);
	}
	
	public virtual void showAddWinOrLose ()
	{
		cb.SendMessage("showCharboostAdd");
		Time.timeScale=0;
		GetComponent<AudioSource>().volume=.1f;
		if(winOrlose==1)
		{
			bg.SetActive(true);
			btnBg.SetActive(true);
			nxtBtn.SetActive(true);
		}
		
		if(winOrlose==2)
		{
			bg.SetActive(true);
			btnBg.SetActive(true);
			retBtn.SetActive(true);
		}
	}
	
	public virtual void eraseGamePoints ()
	{
		// The score is cleared in the on-screen text, the carried value and the counter, so none
		// of them brings the old score back.
		pointsNo.GetComponent<UnityEngine.UI.Text>().text="0";
		interScene.GetComponent<interSceneW>().points=0;
		pointsNo.GetComponent<points>().gz=0;
	}
	
	public virtual void sndF ()
	{
		// Any volume other than exactly 1, not only 0, is switched to 1.
		if(AudioListener.volume==1)
		{
			AudioListener.volume=0;
		}else{
			AudioListener.volume=1;
		}
	}
	
	public virtual void btn ()
	{
		GameObject clone = (GameObject) Instantiate(button, myT.position, myT.rotation);
		Destroy(clone, 2);
	}
	

	public virtual void Main(){}
}
