/*
 * Grants free tickets for watching an ad, with a random allowance per scene load and a ten-second
 * pause between grants. aa runs at start and after each level load, finds the scene objects by
 * name and pushes the allowance to availableNo; cbAdd then spends one per call while gap is false.
 */
using UnityEngine;
using System.Collections;

public class freeStuff : MonoBehaviour {
    public GameObject cb;
    public  GameObject currentUser;
    public  bool gap;
    public int noofAd;
    public GameObject availableNum;
    public bool net;
    
    
	// Use this for initialization
	void Start () {

	aa();	
	

	}
    void OnLevelWasLoaded(){
    aa();
    }
    public void aa(){
    net = true;

    cb = GameObject.Find("ChartboostExample");
	currentUser = GameObject.Find("currentUser");

    availableNum = GameObject.Find("availableNo");

    // Integer Random.Range excludes its upper bound, so the allowance is 3, 4 or 5.
    noofAd = Random.Range(3,6);

    availableNum.GetComponent<availableAdd>().noofAdds = noofAd;
    availableNum.SendMessage("def");
    
		

    }
	
	public void cbAdd () {
        if(net == true && gap==false && noofAd>0){
        noofAd -=1;
		cb.SendMessage("showCharboostAdd");
		currentUser.SendMessage("tickets4mfree");	
		StartCoroutine(gapF());
        availableNum.SendMessage("minusAvailable");
        }

	}

	IEnumerator gapF(){
		gap= true;


		yield return new WaitForSeconds(10);
		gap = false; 

	}
}
