using UnityEngine;
using System.Collections;

[System.Serializable]
public class fallingLfsB : MonoBehaviour
{
	// ===========================================================
	// Public Members
	// ===========================================================

	// Assign in the Scene using the Inspector panel.
	 public GameObject gui;
    public bool iamtop ;
    public int t;

	// ===========================================================
	// Public Methods
	// ===========================================================
	
    public virtual void Start()
    {
       
    }

    public  IEnumerator fallAnim()
    {
        // t is set to 1 but never read here.
        t = 1;
        if (iamtop == false)
            GetComponent<Animation>().Play("fall");
        else
		{
			// The top leaves start 0.15 s later, which staggers the two animations.
			yield return new WaitForSeconds(0.15f);
        	GetComponent<Animation>().Play("fall");

		}
    }
    	public virtual void endFall()
	{
		// Only the object with this name starts the game, so BeginGame runs once rather than once
		// per leaf.
		if (gameObject.name == "fallingLfsL_Trig")
		{
		var controller = GameObject.Find("controller");
		controller.SendMessage ("BeginGame");
		}
	}

	public virtual void halfAnimLfs()
	{
	}


	/// <summary>
	/// Sets the fall clip to three quarters speed when the leaf is created.
	/// </summary>
	public virtual void Awake()
	{
		 GetComponent<Animation>()["fall"].speed = 0.75f;
	}
	

}
