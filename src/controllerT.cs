/*
 * Runs the level's menu and pause flow by switching Time.timeScale and a set of button objects.
 * Start freezes time and either shows the play button (title mode on scene 1) or starts at once,
 * and Escape pauses. winF and loseF go through upDateUserPoints to either a user-save canvas or
 * the win or lose menu. retryF and nextF carry the score into interScene before loading the scene,
 * and nextF also advances the scene number.
 */
using UnityEngine;
using UnityEngine.UI;
public class controllerT : MonoBehaviour {
	public bool titleBG;
	public bool wegotDB;
	public GameObject interScene;
		public int scene;
	public Texture bgTitle;
	public int winOrlose;
	public GUIStyle sndOn;
	public GUIStyle sndOff;
	public GameObject pointsNo;
	public GameObject button;
	private Transform myT;
	public GameObject end;
	public GameObject dieSnd;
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
	void Awake () {
	}
	void Start () {
	cb = GameObject.Find("ChartboostExample");
	myT = transform;
	cu = GameObject.Find("currentUser");
	userInputs = GameObject.Find("userInputs");
	pointsNo = GameObject.Find("pointsNo");
	interScene = GameObject.Find("interScene");
	scene = interScene.GetComponent<interSceneT>().scene;
	// Time stays frozen at 0 until playF or resumeF sets it back to 1.
	Time.timeScale = 0;
	playBtn.SetActive(false);
	nxtBtn.SetActive(false);
	retBtn.SetActive(false);
	resBtn.SetActive(false);
	btnBg.SetActive(false);
	if(titleBG && scene == 1)
	{
	btnBg.SetActive(true);
	playBtn.SetActive(true);
	}
	else playF();
	}
	public virtual void Update () {
	// Update still runs at timeScale 0, so Space calls nextF at any moment, even while paused.
	if(Input.GetKeyDown(KeyCode.Space))nextF();
	// No pause over a menu already shown (pause, win or lose), so a lost level cannot be resumed.
	if(Input.GetKey(KeyCode.Escape) && !titleBG && !btnBg.activeSelf)
		{
		Time.timeScale = 0;
		GetComponent<AudioSource>().volume = 0.1f;
		bg.SetActive(true);
		btnBg.SetActive(true);
		retBtn.SetActive(true);
		resBtn.SetActive(true);
		}
	}
	public virtual void playF () {
	bg.SetActive(false);
	btnBg.SetActive(false);
	playBtn.SetActive(false);
	titleBG = false;
		Time.timeScale = 1;
		GetComponent<AudioSource>().volume = .2f;
	}
	public virtual void resumeF () {
	bg.SetActive(false);
	btnBg.SetActive(false);
	retBtn.SetActive(false);
	resBtn.SetActive(false);
		Time.timeScale = 1;
		GetComponent<AudioSource>().volume = .2f;
	btn();
	}
	public virtual void retryF () {
	// Copies the current score into interScene before the load, so it is still available after the
	// scene reloads.
	int score = pointsNo.GetComponent<points>().gz;
	interScene.GetComponent<interSceneT>().points = score;
		Application.LoadLevel("tankvelrodex");
		btn();
	}
	public virtual void nextF () {
	// Start methods in this document read this number, so scene 1 becomes 2 for the next load.
	interScene.GetComponent<interSceneT>().scene = interScene.GetComponent<interSceneT>().scene + 1;
		int score = pointsNo.GetComponent<points>().gz;
	interScene.GetComponent<interSceneT>().points = score;
		Application.LoadLevel("tankvelrodex");
		btn();
	}
	public virtual void winF () {
		winOrlose = 1;
		upDateUserPoints();
	}
	public virtual void loseF () {
		winOrlose = 2;
		upDateUserPoints();
	}
	public virtual void upDateUserPoints () {
	// With wegotDB set, it shows the user canvas, sends saveBGnew when not logged in and saveBGold
	// otherwise, and freezes time. Without it, winOrlose picks the win or lose menu, and any other
	// value shows nothing.
	if(wegotDB)
	{
	userInputs.GetComponent<Canvas>().enabled = true;
	loggedIn = cu.GetComponent<currentUserS>().loggedIn;
	if(!loggedIn)
		cu.SendMessage("saveBGnew");
	else cu.SendMessage("saveBGold");
		cu.GetComponent<currentUserS>().points4mG = pointsNo.GetComponent<points>().gz;
	Time.timeScale = 0;
	}
	else
	{
	if(winOrlose == 1)showAddWin();
	if(winOrlose ==2)showAddLos();
	}
	}
	public virtual void showAddWin () {
		cb.SendMessage("showCharboostAdd");
		Time.timeScale = 0;
	bg.SetActive(true);
	btnBg.SetActive(true);
	nxtBtn.SetActive(true);
	}
	public virtual void showAddLos () {
	cb.SendMessage("showCharboostAdd");
		Time.timeScale = 0;
		GetComponent<AudioSource>().volume = 0.1f;
	bg.SetActive(true);
	btnBg.SetActive(true);
	retBtn.SetActive(true);
}
	public virtual void showAddWinOrLose () {
	cb.SendMessage("showCharboostAdd");
		Time.timeScale = 0;
		GetComponent<AudioSource>().volume = 0.1f;
	if(winOrlose == 1)
		{
		bg.SetActive(true);
		btnBg.SetActive(true);
		nxtBtn.SetActive(true);
		}
	if(winOrlose ==2)
		{
		bg.SetActive(true);
		btnBg.SetActive(true);
		retBtn.SetActive(true);
		}
	}
	public virtual void eraseGamePoints () {
		// Zeroes the score everywhere it is held: the displayed text, the points carried on
		// interScene, and points.gz.
		pointsNo.GetComponent<Text>().text = "0";
		interScene.GetComponent<interSceneT>().points = 0;
		pointsNo.GetComponent<points>().gz = 0;
	}
	public virtual void sndF () {
		// Any volume other than exactly 1 counts as muted and becomes 1.
		if(AudioListener.volume == 1)AudioListener.volume = 0;
		else AudioListener.volume = 1 ;
	}
	public virtual void btn () {
		// The clone lives for two seconds.
		GameObject clone = (GameObject)Instantiate(button,myT.position,myT.rotation);
		Destroy(clone,2);
	}
	
	public virtual void Main () {}
}
