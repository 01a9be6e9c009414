/*
 * Runs the flow of one level: Start looks up shared scene objects, freezes time, hides every menu
 * element and then shows either the title menu or starts play through playF. Escape opens a pause
 * menu, and winFF and loseF freeze time and show the next or retry button. retryF and nextF write
 * the score, and for nextF the raised level number, into the interScene object before reloading
 * squaremaze, whose controller reads them back in Start. Time.timeScale is the pause switch shared
 * by these methods, and audio volume drops while a menu is open.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[Serializable]
public class controllerS : MonoBehaviour
{
    public bool titleBG;
    public GameObject canvas;
    public GameObject interScene;
    public int scene;
    public Texture bgTitle;
    public int winOrlose;
    public GUIStyle sndOn;
    public GUIStyle sndOff;
    public GameObject hero;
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

    public virtual void Start()
    {
        cb = GameObject.Find("ChartboostExample");
        myT = transform;
        hero = GameObject.Find("hero");
        canvas = GameObject.Find("Canvas");
        pointsNo = GameObject.Find("pointsNo");
        interScene = GameObject.Find("interScene");
        // The level number comes from interScene rather than from this scene, so it carries over
        // between loads of squaremaze.
        scene = interScene.GetComponent<interSceneS>().scene;
        // Time stays frozen until playF or resumeF sets timeScale back to 1.
        Time.timeScale = 0;
        playBtn.SetActive(false);
        nxtBtn.SetActive(false);
        retBtn.SetActive(false);
        resBtn.SetActive(false);
        btnBg.SetActive(false);
        bg.SetActive(false);

        // The title menu appears only when titleBG is set and this is level 1; for example, level
        // 2 reached through nextF skips straight to playF.
        if (titleBG && scene == 1)
        {
            bg.SetActive(true);
            btnBg.SetActive(true);
            playBtn.SetActive(true);
        }
        else
            playF();
    }

    public virtual void Update()
    {
        // The pause menu opens neither on the title screen nor over a menu already shown (pause,
        // win or lose), so a lost or won level cannot be resumed.
        if (Input.GetKey(KeyCode.Escape) && !titleBG && !btnBg.activeSelf)
        {
            Time.timeScale = 0;
            // Volume 0.25 marks the pause state; resumeF and playF set it back to 1.
            GetComponent<AudioSource>().volume = 0.25f;
            bg.SetActive(true);
            btnBg.SetActive(true);
            retBtn.SetActive(true);
            resBtn.SetActive(true);
        }
    }

    public virtual void playF()
    {
        bg.SetActive(false);
        btnBg.SetActive(false);
        playBtn.SetActive(false);
        titleBG = false;
        Time.timeScale = 1;
        GetComponent<AudioSource>().volume = 1;
        // Sets titleBG on the canvas's gotoBank component once the title screen has been passed.
        canvas.GetComponent<gotoBank>().titleBG = true;
        // Calls any method named begin on the hero's components, so the hero starts only after the
        // menu closes.
        hero.SendMessage("begin");
    }

    public virtual void resumeF()
    {
        bg.SetActive(false);
        btnBg.SetActive(false);
        retBtn.SetActive(false);
        resBtn.SetActive(false);
        Time.timeScale = 1;
        GetComponent<AudioSource>().volume = 1;
        // btn spawns the button prefab at this object's position for two seconds.
        btn();
    }

    /// <summary>
    /// Retry replays the same level; like nextF, it carries the score forward.
    /// </summary>
    public virtual void retryF()
    {
        // The score is written into interScene before LoadScene, so the next copy of squaremaze
        // reads it, with the unchanged level, in Start.
        int score = pointsNo.GetComponent<points>().gz;
        interScene.GetComponent<interSceneS>().points = score;
        SceneManager.LoadScene("squaremaze");
        // LoadScene completes on a later frame, so btn still runs in the current scene.
        btn();
    }

    public virtual void nextF()
    {
        // The level number is raised before the reload, so for example level 3 reloads squaremaze
        // as level 4.
        interScene.GetComponent<interSceneS>().scene += 1;
        int score = pointsNo.GetComponent<points>().gz;
        interScene.GetComponent<interSceneS>().points = score;
        SceneManager.LoadScene("squaremaze");
        btn();
    }

    public virtual void winF()
    {
        // winF does not pause: it adds 100 points through the plus100 message and turns on the
        // win100 component.
        pointsNo.SendMessage("plus100");
        GetComponent<AudioSource>().volume = 0.3f;
        GameObject win100Obj = GameObject.Find("win100");
        win100Obj.GetComponent<win100>().enabled = true;
    }

    public virtual void winFF()
    {
        // Sends showCharboostAdd to the object found as cb before freezing the game behind the
        // next button.
        cb.SendMessage("showCharboostAdd");
        Time.timeScale = 0;
        bg.SetActive(true);
        btnBg.SetActive(true);
        nxtBtn.SetActive(true);
    }

    public virtual void loseF()
    {
        cb.SendMessage("showCharboostAdd");
        Time.timeScale = 0;
        GetComponent<AudioSource>().volume = 0.3f;
        bg.SetActive(true);
        btnBg.SetActive(true);
        retBtn.SetActive(true);
    }

    public virtual void sndF()
    {
        // Any volume other than exactly 1, not only 0, switches sound back on.
        if (AudioListener.volume == 1)
            AudioListener.volume = 0;
        else
            AudioListener.volume = 1;
    }

    public virtual void btn()
    {
        // Spawned at this object's position and rotation and destroyed after 2 seconds.
        GameObject btns = (GameObject)Instantiate(button, myT.position, myT.rotation);
        Destroy(btns, 2);
    }
}
