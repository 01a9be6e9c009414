/*
 * Runs one level of the shooting game. It reads the scene number and carried points from
 * interScene, shows a random background, and either offers the title play button or starts at
 * once. It also handles pause, win, lose and the menus after them. The end of a level sets
 * winOrlose to 1 in winFF or 2 in loseF, then calls upDateUserPoints. That method either hands the
 * score to currentUser or shows an ad with the next or retry button. Time.timeScale is the pause
 * switch: menus set it to 0, and Start and resumeF set it back to 1.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class controllerB : MonoBehaviour
{
	// ===========================================================
	// Public Members
	// ===========================================================

	// Assign in the Scene using the Inspector panel.
    public GameObject hero;
    public GameObject scramble;
    public GameObject dimmer;
    public GameObject playHouse;
    public GameObject playBtn;
    public GameObject clockBird;
    private GameObject[] bagR;
    private GameObject[] bagG;
    private GameObject[] bagB;
    private GameObject[] bagY;
    public bool titleBG;
    private GameObject interScene;
    public int scene;
    public GUIStyle sndOn;
    public GUIStyle sndOff ;
    public GameObject pointsNo;
    public GameObject buttonSnd;
    public GameObject resBtn;
    public GameObject retBtn;
    public GameObject nxtBtn;
    public GameObject btnBg;
    /// <summary>
    /// 1 means won and 2 means lost; upDateUserPoints and showAddWinOrLose branch on it, and any
    /// other value shows no button.
    /// </summary>
    public int winOrlose ;
    public GameObject[] bgRnd; 
    public  GameObject cb;
    public  GameObject cu;
    // ===========================================================
    // Private Members
    // ===========================================================

    private Transform myT;
    public GameObject userInputs;
    public bool loggedIn;

    public GameObject[] leafsFall;
    /// <summary>
    /// When true, the end of a level goes through the user input canvas and the currentUser save
    /// instead of straight to the ad menus.
    /// </summary>
    public bool wegotDB;

    // ===========================================================
    // Public Methods
    // ===========================================================

	public virtual  void Start ()
	{
		cb = GameObject.Find("ChartboostExample");
		myT = this.transform;
        // Time.timeScale is static and survives a scene load, so a level loaded from a paused or
        // finished menu would otherwise start frozen.
        Time.timeScale = 1;
        cu = GameObject.Find("currentUser");
        userInputs = GameObject.Find("userInputs");
        pointsNo = GameObject.Find("pointsNo");
        interScene = GameObject.Find("interScene");
        scene = interScene.GetComponent<interSceneB>().scene;
        // Random.Range with ints excludes the upper bound, so any index from 0 to bgRnd.Length - 1
        // can come up; an empty array throws here.
        bgRnd[Random.Range(0, bgRnd.Length)].SetActive(true);
        playBtn.SetActive(false);
        nxtBtn.SetActive(false);
        retBtn.SetActive(false);
        resBtn.SetActive(false);
        btnBg.SetActive(false);
        
        // Only scene 1 with titleBG set waits for the play button; every other level skips the
        // title and starts at once.
        if (titleBG && scene == 1) playBtn.SetActive(true);
        else
        {
            playF();
            BeginGame();
        }

    }

    public virtual void Update()
    {
        // Space starts winF directly, which adds the 1000 point bonus without the ball drop or the
        // scene increment of winningF.
        if (Input.GetKeyDown(KeyCode.Space))
            StartCoroutine(winF());
        // titleBG blocks pausing on the title screen, and btnBg over a menu already shown (pause,
        // win or lose), so a lost or won level cannot be resumed.
        if (Input.GetKey(KeyCode.Escape) && !titleBG && !btnBg.activeSelf)
        {
            // Freezing time stops physics and time-scaled coroutines while the pause menu shows;
            // resumeF restores it.
            Time.timeScale = 0;
            GetComponent<AudioSource>().volume = 0.25f;
            btnBg.SetActive(true);
            retBtn.SetActive(true);
            resBtn.SetActive(true);
            btnBg.SetActive(true);
        }

    }
    public virtual void playF()
    {
         btnBg.SetActive(false);
        playBtn.SetActive(false);
        titleBG = false;
        GetComponent<AudioSource>().volume = 1;
    }
    public virtual void resumeF()
    {
        btnBg.SetActive(false);
        retBtn.SetActive(false);
        resBtn.SetActive(false);
        btnBg.SetActive(false);
        Time.timeScale = 1;
        GetComponent<AudioSource>().volume = 1;
       btn();
    }

    public virtual void retryF()
    {
        // Both retryF and nextF advance the scene counter and carry the current score in
        // interScene before reloading shootingball, whose Start reads both back.
        interScene.GetComponent<interSceneB>().scene += 1;
        int pointsTemp = pointsNo.GetComponent<points>().gz;

        interScene.GetComponent<interSceneB>().points = pointsTemp;
        Application.LoadLevel("shootingball");
        btn();
    }

    public virtual void nextF()
    {
        interScene.GetComponent<interSceneB>().scene += 1;
        int pointsTemp = pointsNo.GetComponent<points>().gz;

        interScene.GetComponent<interSceneB>().points = pointsTemp;
        Application.LoadLevel("shootingball");
        btn();
    }
    public virtual IEnumerator winF()
    {
        // Adds the 1000 point bonus and enables win100, then after the frame copies the total into
        // interScene so the next scene starts from it.
        pointsNo.SendMessage("plus1000");
        var win100_ = (GameObject.Find("win100"));
        var win100 = win100_.GetComponent<win100>();
        win100.enabled = true;
        yield return new WaitForEndOfFrame();
        int pointsTemp = pointsNo.GetComponent<points>().gz;
        interScene.GetComponent<interSceneB>().points = pointsTemp;
        GetComponent<AudioSource>().volume = 0.3f;
    }

    public virtual void winFF()
    {
        winOrlose = 1;
        upDateUserPoints();
    }

    public virtual void loseF()
    {
         winOrlose = 2;
        upDateUserPoints();
    }

    public virtual void upDateUserPoints()
    {
        // Time stops first in both branches, so nothing keeps moving behind the end-of-level
        // screens.
        Time.timeScale = 0;

        if (wegotDB)
        {
            userInputs.GetComponent<Canvas>().enabled = true;//shos user input
            loggedIn = cu.GetComponent<currentUserS>().loggedIn;
            // Without a login currentUser gets saveBGnew, otherwise saveBGold; in both cases it
            // then receives the points total in points4mG.
            if (!loggedIn)
                cu.SendMessage("saveBGnew");
            else
                cu.SendMessage("saveBGold");
            cu.GetComponent<currentUserS>().points4mG = pointsNo.GetComponent<points>().gz;
        }

        else 
        {
        if (winOrlose == 1) showAddWin();
        if (winOrlose == 2) showAddLos();
        }

    }
    

   public virtual  void showAddWin()
   {
        cb.SendMessage("showCharboostAdd");
        btnBg.SetActive(true);
        nxtBtn.SetActive(true);//show next levl
   }
    

     public virtual void showAddLos()
   {
       cb.SendMessage("showCharboostAdd");
       btnBg.SetActive(true);
        retBtn.SetActive(true); //show retry
   }

    public virtual void showAddWinOrLose()
   {
       cb.SendMessage("showCharboostAdd");
        Time.timeScale = 0;
        GetComponent<AudioSource>().volume = 0.1f;

     if (winOrlose == 1)
     {
        btnBg.SetActive(true);
        nxtBtn.SetActive(true);//show next levl
     }

     if (winOrlose == 2)
     {
        btnBg.SetActive(true);
        retBtn.SetActive(true); //show retry
     }
   }

     public virtual void eraseGamePoints()
   {
       // The displayed text, the carried interScene total and gz are cleared together, so none of
       // them can bring back the old score.
       pointsNo.GetComponent<UnityEngine.UI.Text>().text = "0";
       interScene.GetComponent<interSceneB>().points = 0;

       pointsNo.GetComponent<points>().gz = 0;
   }

   public virtual void sndF()
   {

       // Any volume other than exactly 1, such as 0.5, counts as off and is set to 1.
       if (AudioListener.volume == 1) AudioListener.volume = 0;
       else AudioListener.volume = 1;
   }

    public virtual void BeginGameTrig()
    {
         playBtn.SetActive(false);
        // Each leaf runs fallAnim. The leaf named fallingLfsL_Trig calls BeginGame from endFall,
        // so play starts after its fall.
        for (int i = 0; i < leafsFall.Length; i++)leafsFall[i].SendMessage("fallAnim");
        
    }

    public virtual  void BeginGame()
    {
        hero.GetComponent<heroB>().canPress = true;
        dimmer.SetActive(false);
        clockBird.SetActive(false);
        playHouse.SetActive(false);
        playBtn.SetActive(false);
    }

    public virtual IEnumerator winningF()
    {
        

        // Balls are gathered before the 0.1 s wait, and only the r, g, b and y tags are gathered.
        // Each one gets fallB, which drops it and destroys it once it falls below z -2.
        bagR = GameObject.FindGameObjectsWithTag("r");
        bagG = GameObject.FindGameObjectsWithTag("g");
        bagB = GameObject.FindGameObjectsWithTag("b");
        bagY = GameObject.FindGameObjectsWithTag("y");
		yield return new WaitForSeconds(0.1f);
        for (int i = 0; i < bagR.Length; i++)   
            bagR[i].gameObject.AddComponent(typeof(fallB));

        for (int i1 = 0; i1 < bagG.Length; i1++)   
            bagG[i1].gameObject.AddComponent(typeof(fallB));

        for (int i2 = 0; i2 < bagB.Length; i2++)   
            bagB[i2].gameObject.AddComponent(typeof(fallB));

        for (int i3 = 0; i3 < bagY.Length; i3++)   
            bagY[i3].gameObject.AddComponent(typeof(fallB));

        // Only after this 1.5 s wait is the scene counter advanced and the win bonus added.
        yield return new WaitForSeconds(1.5f);


        interScene.GetComponent<interSceneB>().scene += 1;
         StartCoroutine(  winF() );// till anim is finished
        
    }

    public virtual void btn()
    {
        GameObject snd = (GameObject)Instantiate(buttonSnd, myT.position, myT.rotation);
        Destroy(snd, 2);
    }
}
