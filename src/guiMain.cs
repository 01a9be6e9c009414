/*
 * Drives the dashboard menu: each menu action hides some panels, shows others and raises one page
 * flag, and bk reads the set flags to step back toward the previous screen. Actions can be called
 * directly as public methods, and androidF, which Update calls every frame, also triggers them by
 * hit-testing each ended touch against the GUITexture buttons. The page flags are the shared state
 * between openers and bk, so each opener must set its flag and the matching bk branch clears it.
 * Guest login is finished by gg, which also passes the guest state on to the checkNet and
 * currentUser objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class guiMain : MonoBehaviour
{
	public GameObject usernew;
	public GameObject userold;
	float newoldWidth;
	GUITexture usernewTxr;
	GUITexture useroldTxr;
	public bool welcomeNote;

    public GameObject dashBoard;
	public GameObject m1_bank;
	public GameObject m2_prize;
	public GameObject m3_free;
	public GameObject m4_how;
	public GameObject m5_pos;

    public GameObject mainBtns;
    public GameObject mainBG;
	public GameObject displayCurrentUser;

	public GameObject top100;
	public GameObject freeStuf;

	public GameObject loginAsGuestBG;
	public GameObject loginAsGuestTxrBtn;
	public bool loggedIn;

	public GameObject bankPage;

	public GameObject prizePage;
	public GameObject alreadyLoggedIn;
	public GameObject register;
	public GameObject howitworks;
	public GameObject howitworks_grp_p;
	public GameObject [] howitworks_grp;
	public GameObject nextBtn;
	public GameObject contestRules;
	public GameObject contestRulesText;
    public GameObject checkNet;

	public GameObject headBar;


	public GameObject InvalidIDPASS;


    public GameObject userInputs;
	public GameObject back;
	public GameObject dimmer;

	/// <summary>
	/// Page flags record which screen is open so bk knows what to undo; each opener sets one and
	/// the matching bk branch clears it.
	/// </summary>
	public bool pageGuest;
	public bool pageBank;
	public bool pagePrize;
	public bool pageFree;
	public bool pageHow;
	public bool pageWorks;
	public bool pageRules;
	public bool pagePos;

    public GameObject currentUser;
    public int kil;
    /// <summary>
    /// Index of the next how-it-works panel that nn will show.
    /// </summary>
    public int h;
    public float aa;
	// Use this for initialization
	void Start ()
	{
        // Starting at 1 makes the first nn call show howitworks_grp[1].
        h=1;
		usernewTxr=usernew.GetComponent<GUITexture>();
		useroldTxr=userold.GetComponent<GUITexture>();
		
       

	
	}
	






	// Update is called once per frame
	void Update ()
	{
		androidF();
		if(Input.GetKeyUp(KeyCode.Space))
			welcomeNote = true;
		if(welcomeNote){

        }
	}



	/// <summary>
	/// Opens the guest prompt; pageGuest makes the next bk reload the dashboard scene.
	/// </summary>
	public void guestF(){
		loginAsGuestBG.SetActive(true);
		loginAsGuestTxrBtn.SetActive(true);
		pageGuest = true;
		back.SetActive(true);

	}


	public void hideHowbtns(){
		register.SetActive(false);
		howitworks.SetActive(false);

		contestRules.SetActive(false);
		
	}

	public void showHowbtns(){
		register.SetActive(true);
		howitworks.SetActive(true);

		
		contestRules.SetActive(true);

	
	}

	public void hideGuestBG(){

		loginAsGuestBG.SetActive(false);
		loginAsGuestTxrBtn.SetActive(false);
	}


	/// <summary>
	/// All branches are separate ifs, so every flag that is set is handled in one call, in this
	/// order.
	/// </summary>
	public void bk(){



		if(pageGuest){
			pageGuest = false;
			// Leaving the guest prompt reloads the whole dashboard scene instead of toggling
			// panels back.
			Application.LoadLevel("dashboard");
		}

		if(pageHow){
			mainBtns.SetActive(true);
			hideHowbtns();
			pageHow = false;
			back.SetActive(false);
			dimmer.SetActive(false);
			dashBoard.SetActive(true);
		}

		// pageHow is set here after its own branch was already tested, so one press steps back
		// from the how-it-works panels only to the how menu, not on to the dashboard.
		if(pageWorks){
			showHowbtns();
			pageWorks = false;
			pageHow = true;
			howitworks_grp_p.SetActive(false);
		}

		if(pageRules){
			showHowbtns();
			pageRules = false;
			pageHow = true;
			contestRulesText.SetActive(false);
		}

	

		if(pagePrize){
			mainBtns.SetActive(true);
			pagePrize = false;
			prizePage.SetActive(false);
			dashBoard.SetActive(true);
			dimmer.SetActive(false);
			back.SetActive(false);   

		}

		if(pageBank){
			mainBtns.SetActive(true);
			pageBank = false;
			bankPage.SetActive(false);
			dashBoard.SetActive(true);
			dimmer.SetActive(false);
			back.SetActive(false);
		}

		
		if(pagePos){
			mainBtns.SetActive(true);
			pagePos = false;
			top100.SetActive(false);
			dashBoard.SetActive(true);
			dimmer.SetActive(false);
			back.SetActive(false);
			// kil counts returns from the top-100 page.
			kil ++;
		}
		
		if(pageFree==true){
			mainBtns.SetActive(true);
			pageFree = false;
			freeStuf.SetActive(false);
			dashBoard.SetActive(true);
			dimmer.SetActive(false);
			back.SetActive(false);

			
		}
		
		
		
		



	}

	/// <summary>
	/// Dismisses the already-logged-in notice shown by rr and brings back the how-menu buttons
	/// together with the back button.
	/// </summary>
	public void yy(){
        alreadyLoggedIn.SetActive(false);
        register.SetActive(true);
        howitworks.SetActive(true);
        contestRules.SetActive(true);
        
      
        back.SetActive(true);
        dimmer.SetActive(false);

	}
	
	/// <summary>
	/// Completes guest login; setting user4mGames on currentUser is what makes the loading bar hide
	/// itself on its next Start.
	/// </summary>
	public void gg(){
        checkNet.SendMessage("playOfflineF");
		displayCurrentUser.GetComponent<userNameS>().username="Guest";
		loginAsGuestBG.SetActive(false);
		loginAsGuestTxrBtn.SetActive(false);
		pageGuest = false;
		back.SetActive(false);
        InvalidIDPASS.SetActive(false);
        currentUser.GetComponent<currentUserS>().user4mGames=true;
 
		
	}
	/// <summary>
	/// kk, pp, oo and ff share one pattern: hide the main buttons and dashboard, show the target
	/// page and back, and set the flag whose bk branch undoes exactly these steps.
	/// </summary>
	public void kk(){

		mainBtns.SetActive(false);
		bankPage.SetActive(true);
		dashBoard.SetActive(false);
		back.SetActive(true);
		pageBank = true;	
		
		
	}
	
	public void pp(){
		
		mainBtns.SetActive(false);
		prizePage.SetActive(true);
		dashBoard.SetActive(false);
		back.SetActive(true);
		pagePrize = true;
 
	}
	
	public void oo(){
		
		mainBtns.SetActive(false);
		top100.SetActive(true);
		dashBoard.SetActive(false);
		back.SetActive(true);
		pagePos = true;
		
	}
	
	public void hh(){
		
		mainBtns.SetActive(false);
		dashBoard.SetActive(false);
		showHowbtns();
		back.SetActive(true);
		pageHow = true;
		
	}
	
	/// <summary>
	/// ff also turns the dimmer on; its bk branch turns it off again.
	/// </summary>
	public void ff(){
		
		mainBtns.SetActive(false);
		freeStuf.SetActive(true);
		dashBoard.SetActive(false);
		dimmer.SetActive(true);
		back.SetActive(true);
		pageFree = true;
		
	}
	
	/// <summary>
	/// Reads loggedIn fresh from currentUser on each press: a logged-out user gets the input canvas
	/// over a dimmed screen, a logged-in one gets the notice that yy dismisses, and back is hidden
	/// in both cases.
	/// </summary>
	public void rr(){

		loggedIn = currentUser.GetComponent<currentUserS>().loggedIn;
		if(!loggedIn){
            register.SetActive(false);
            howitworks.SetActive(false);
            howitworks_grp_p.SetActive(false);

            contestRules.SetActive(false);
            dimmer.SetActive(true);
			back.SetActive(false);
			
			dashBoard.SetActive(false);
			mainBG.SetActive(true);
            userInputs.SetActive(true);
            // The Canvas component is enabled as well, since an active object with a disabled
            // Canvas draws nothing.
            userInputs.GetComponent<Canvas>().enabled = true;

		}
		else if(loggedIn){
			alreadyLoggedIn.SetActive(true);
			register.SetActive(false);
			howitworks.SetActive(false);
			contestRules.SetActive(false);
			dimmer.SetActive(true);
			back.SetActive(false);
		}
	}
	
	/// <summary>
	/// Swaps pageHow for pageWorks so that bk's pageWorks branch is the one that returns to the how
	/// menu.
	/// </summary>
	public void ww(){
		
		howitworks_grp_p.SetActive(true);
		back.SetActive(true);
		pageHow = false;
		pageWorks = true;
		register.SetActive(false);
		contestRules.SetActive(false);

	}
	
	/// <summary>
	/// Same hand-off as ww, but to the rules text and pageRules.
	/// </summary>
	public void cc(){
		
		hideHowbtns();
		contestRulesText.SetActive(true);
		pageRules = true;
		pageHow = false;
		register.SetActive(false);
		howitworks.SetActive(false);

	}
	
    public void ii(){
        InvalidIDPASS.SetActive(false);
        userInputs.SetActive(true);
    }
	

	/// <summary>
	/// Hides the four panels, shows panel h, then advances h and wraps it at 4; from the starting
	/// value 1, successive calls show 1, 2, 3, 0, 1 and so on, so the array needs at least four
	/// entries.
	/// </summary>
	public void nn(){
        howitworks_grp[0].SetActive(false);
        howitworks_grp[1].SetActive(false);
        howitworks_grp[2].SetActive(false);
        howitworks_grp[3].SetActive(false);

        howitworks_grp[h].SetActive(true);
        h++;
        if(h==4){
            h=0;
        }


	}

	public void welcomeNotesHide(){

		usernew.SetActive(false);
		userold.SetActive(false);
		dimmer.SetActive(false);



	}



	/// <summary>
	/// Each ended touch is tested against every button in turn with independent ifs, so SetActive
	/// changes made by one handler are already seen by the checks after it in the same pass.
	/// </summary>
	public void androidF(){

		if(Input.touches.Length <= 0)
        {
            //No Touches
        }
		else
		{
			for(int i=0;i<Input.touchCount;i++)
			{
				if(Input.GetTouch(i).phase == TouchPhase.Ended)
				{
					if(InvalidIDPASS.GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position)&&InvalidIDPASS.active)
					{
						InvalidIDPASS.SetActive(false);
                        userInputs.SetActive(true);
					}
					
					if(back.GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position)&&back.active)
					{
					 	bk();	
					}
					
					if(loginAsGuestTxrBtn.GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position)&&loginAsGuestTxrBtn.active)
					{
						gg();
						
						
					}
					
					// A touch on either welcome note closes both notes and the dimmer, but only
					// while one of them is shown.
					if(usernew.GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position)||userold.GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position))
					{
						if(usernew.active||userold.active)
						{
							usernew.SetActive(false);
							userold.SetActive(false);
							dimmer.SetActive(false);
						}
						
						
					}
					

					
					if(m1_bank.GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position)&&m1_bank.active)
					{
						kk();
						
					}
					
					if(m2_prize.GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position)&&m2_prize.active)
					{
						pp();
						
						
					}
					
					if(m3_free.GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position)&&m3_free.active)
					{
						ff();
						
						
					}
					
					if(m4_how.GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position)&&m4_how.active)
					{
						hh();
		
						
					}
						
					if(m5_pos.GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position)&&m5_pos.active)
					{
						oo();
				
						
					}
					
					if(register.GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position)&&register.active)
					{
						rr();
						
						
					}
					
					if(howitworks.GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position)&&howitworks.active)
					{
						ww();

					
						
					}
					
					if(nextBtn.GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position)&&nextBtn.active)
					{
						nn();
						
						
					}

					
					if(contestRules.GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position)&&contestRules.active)
					{
						cc();
						
						
					}
					
					if(alreadyLoggedIn.GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position)&&alreadyLoggedIn.active)
					{
						yy();
						
						
					}


					
				}
			}
		}

	}

    public void relaunchExit(){
    Application.Quit();
    }
	public void dimmerF(){
		dimmer.SetActive(true);
	}

	public int di;
	/// <summary>
	/// di becomes 1 the first time the dimmer is cleared here and is not reset in this class.
	/// </summary>
	public void dimmerFalse(){
		dimmer.SetActive(false);
		di=1;
	}

	public void backBtnEnable(){
		back.SetActive(true);
	}




}
