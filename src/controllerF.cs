/*
 * Level controller. Start freezes time and reads scene and bgNo from the interScene object. It
 * turns on the background and three hR objects for that bgNo and hides every menu button, then
 * shows the title menu or starts play. The button handlers switch menus and timeScale; retry and
 * next store the score in interScene and load letfishlive, so interScene carries progress between
 * loads. winF starts the win100 effect, while winFF and loseF freeze the game and show their
 * menus.
 */
using UnityEngine;

public class controllerF : MonoBehaviour 
{
	Transform myT;
	
	public GameObject canvas;
	public bool titleBG;
	public GameObject interScene;
	public int scene;
	public int bgNo;
	public GameObject shark;
	public GameObject[] bg;
	public GameObject[] hR;
	GameObject gui;
	
	public GameObject pointsNo;
	public GameObject button;
	
	public GameObject loseSnd;
	public GameObject winSnd;
	
	public GameObject playBtn;
	public GameObject resBtn;
	public GameObject retBtn;
	public GameObject nxtBtn;
	public GameObject btnBg;
	public GameObject bgB;
	
	
	//chartboost
	public GameObject cb;
	
	public float ddd;
	

	void Start () 
		{
			cb = GameObject.Find("ChartboostExample");
			
			myT = transform;
			// Time stays frozen until playF or resumeF sets timeScale back to 1.
			Time.timeScale = 0;
			canvas = GameObject.Find("Canvas");
			interScene = GameObject.Find("interScene");
			scene = interScene.GetComponent<interSceneF>().scene;
			bgNo =  interScene.GetComponent<interSceneF>().bgNo;
			
			shark = GameObject.Find("shark");
			gui =  GameObject.Find("gui");
			
						// bgNo n enables bg[n] and hR[3n-2] to hR[3n]; for example, bgNo 3 enables
						// bg[3], hR[7], hR[8] and hR[9]. Index 0 of both arrays is not used, and
						// any bgNo of 8 or more reuses set 8.
						if(bgNo == 1)
						{
							bg[1].SetActive(true);
							hR[1].SetActive(true);
							hR[2].SetActive(true);
							hR[3].SetActive(true);
						}
			
						if(bgNo == 2)
						{
							bg[2].SetActive(true);
							hR[4].SetActive(true);
							hR[5].SetActive(true);
							hR[6].SetActive(true);
						}
			
						if(bgNo == 3)
						{
							bg[3].SetActive(true);
							hR[7].SetActive(true);
							hR[8].SetActive(true);
							hR[9].SetActive(true);
						}
			
						if(bgNo == 4)
						{
							bg[4].SetActive(true);
							hR[10].SetActive(true);
							hR[11].SetActive(true);
							hR[12].SetActive(true);
						}
			
						if(bgNo == 5)
						{
							bg[5].SetActive(true);
							hR[13].SetActive(true);
							hR[14].SetActive(true);
							hR[15].SetActive(true);
						}
			
						if(bgNo == 6)
						{
							bg[6].SetActive(true);
							hR[16].SetActive(true);
							hR[17].SetActive(true);
							hR[18].SetActive(true);
						}
			
						if(bgNo == 7)
						{
							bg[7].SetActive(true);
							hR[19].SetActive(true);
							hR[20].SetActive(true);
							hR[21].SetActive(true);
						}
			
						if(bgNo >= 8)
						{
							bg[8].SetActive(true);
							hR[22].SetActive(true);
							hR[23].SetActive(true);
							hR[24].SetActive(true);
						}
			
			
			pointsNo = GameObject.Find("pointsNo");
			
			playBtn.SetActive(false);
			nxtBtn.SetActive(false);
			retBtn.SetActive(false);
			resBtn.SetActive(false);
			btnBg.SetActive(false);
			bgB.SetActive(false);
			// With titleBG cleared in the inspector, Start shows no menu and leaves timeScale at
			// 0.
			if(titleBG)
			{
				// Only scene 1 shows the Play menu; later scenes skip it and call playF directly.
				if (scene ==1)
				{
					bgB.SetActive(true);
					btnBg.SetActive(true);
					playBtn.SetActive(true);
				}
				else
				{
					playF();
				}
			}
	}
	
	void Update () 
		{
			// GetKey is true on every frame the key is held; the bgB check below stops later
			// frames from reapplying the pause.
			if(Input.GetKey(KeyCode.Escape))
			{
			// The pause menu opens only after the title screen has been left, and not over a menu
			// already shown (pause, win or lose), so a lost or won level cannot be resumed.
			if(titleBG == false && !bgB.activeSelf)
			{
			Time.timeScale = 0;
			// Music drops to a quarter while paused; resumeF and playF set it back to 1.
			GetComponent<AudioSource>().volume = 0.25f;
			
			bgB.SetActive(true);
			btnBg.SetActive(true);
			retBtn.SetActive(true);
			resBtn.SetActive(true);
			}
			}	
						
		}
	
	//------------------------------BUTTONS--------------------------------------------------
	public void playF()
	{
		bgB.SetActive(false);
		btnBg.SetActive(false);
		playBtn.SetActive(false);
		// Clearing titleBG is what lets Escape open the pause menu; the shark is then told to
		// jump, and the guiF and gotoBank flags are set on.
		titleBG = false;
		Time.timeScale = 1;
		GetComponent<AudioSource>().volume = 1;
		
		
		shark.SendMessage("sharkJumpFun");
		gui.GetComponent<guiF>().spongBubVis = true;
		
		canvas.GetComponent<gotoBank>().titleBG = true;
		gui.GetComponent<guiF>().spongBubVis = true;
		
		
		
	}
	
	public void resumeF()
	{
		bgB.SetActive(false);
		btnBg.SetActive(false);
		retBtn.SetActive(false);
		resBtn.SetActive(false);
		Time.timeScale = 1;
		GetComponent<AudioSource>().volume = 1;
		
		// btn spawns the button prefab as a two-second effect at the controller.
		btn();
	}
	
	public void retryF()
	{
		// From scene 1, retry still moves scene on to 2, so the reloaded level skips the title
		// menu; bgNo is not changed, so the same background returns.
		int sceneNo = interScene.GetComponent<interSceneF>().scene;
		if(sceneNo==1)
		{
			interScene.GetComponent<interSceneF>().scene = interScene.GetComponent<interSceneF>().scene+1;
		}
		
		
		// The score is taken from gz on the points component and stored in interScene so it is
		// kept across the load.
		int score = pointsNo.GetComponent<points>().gz;
		
		interScene.GetComponent<interSceneF>().points = score;
		
		Application.LoadLevel("letfishlive");
		btn();
	}
	
	public void nextF()
	{
		// Advances scene and bgNo by one each, so the next load shows the next background set,
		// e.g. bgNo 2 becomes 3; distributerF also reads scene to set the rod interval.
		interScene.GetComponent<interSceneF>().scene = interScene.GetComponent<interSceneF>().scene+1;
		interScene.GetComponent<interSceneF>().bgNo = interScene.GetComponent<interSceneF>().bgNo+1;
		
		int score = pointsNo.GetComponent<points>().gz;
		
		interScene.GetComponent<interSceneF>().points = score;
		
		Application.LoadLevel("letfishlive");
		btn();
	}
	
	//-------------------------------WIN LOSE------------------------------------------------
	public void winF()
	{
		// plus100 is sent to pointsNo, music is lowered and the win100 component on the object
		// found by name is enabled; time keeps running here.
		pointsNo.SendMessage("plus100");
			
		GetComponent<AudioSource>().volume = 0.3f;
		
		GameObject win100Obj = GameObject.Find("win100");
		
		win100Obj.GetComponent<win100>().enabled = true;
	}
	
	public void winFF()
	{
		
		// Shows an ad through cb, freezes time and offers only Next; the music volume stays at
		// what winF set.
		cb.SendMessage("showCharboostAdd");
		
		Time.timeScale = 0;
		
		bgB.SetActive(true);
		btnBg.SetActive(true);
		nxtBtn.SetActive(true);
	}
	
	public void loseF()
	{
		
		// Same freeze as winFF, but the menu offers only Retry.
		cb.SendMessage("showCharboostAdd");
		
		Time.timeScale = 0;
		
		GetComponent<AudioSource>().volume = 0.3f;
		
		bgB.SetActive(true);
		btnBg.SetActive(true);
		retBtn.SetActive(true);
	}
	
	public void sndF()
	{
		// Toggles the global listener volume; any value other than exactly 1 counts as muted and
		// becomes 1.
		if(AudioListener.volume == 1){AudioListener.volume = 0;}
		else{AudioListener.volume = 1;}
	}
	
	public void btn()
	{
		GameObject clone = (GameObject)Instantiate(button, myT.position, 
										myT.rotation);
		
		Destroy(clone,2);
	}
	
	public void OnGUI()
	{
		if(Input.GetKeyDown("a"))
		{
			
		}
	}
}
