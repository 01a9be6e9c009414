using UnityEngine;

[System.Serializable]
public class eraserB : MonoBehaviour
{
	// ===========================================================
	// Public Members
	// ===========================================================

	// Assign in the Scene using the Inspector panel.
	public int spd ;
	public Material mat;

	public bool trig;
    public  GameObject controller;
    public GameObject eraserSnd;
    public GameObject loseSnd;

	// ===========================================================
	// Public Methods
	// ===========================================================

	 public virtual void Start()
    {
        controller = GameObject.Find("controller");
    }

	// -----------------------------------------------------------
	// FixedUpdate runs at fixed time intervals.
	// Any physics calculations should be done here.
	// -----------------------------------------------------------
	public virtual void FixedUpdate ()
	{   

		
		// Force is applied every physics step once era has fired. It is never switched off here.
		if (trig)
		GetComponent<Rigidbody>().AddForce(new Vector3(0, 0, spd)) ;
	}

	public virtual void era()
	{

        trig = true;
        GameObject snd = (GameObject)Instantiate(eraserSnd, transform.position, transform.rotation);
        Destroy(snd, 3);
	}

	public virtual  void OnTriggerEnter  (Collider other ) 
	{
		// Every coloured ball the eraser sweeps over gets the eraser material.
		if (other.gameObject.tag == "r" || other.gameObject.tag == "g" || other.gameObject.tag == "b" || other.gameObject.tag == "y" || other.gameObject.tag == "k")
		other.gameObject.GetComponent<Renderer>().material = mat;

		if (other.gameObject.name == "colliderApplier")
		{
        	// Reaching "colliderApplier" ends the sweep. It is destroyed so this trigger cannot
        	// fire a second time.
        	Destroy(other.gameObject);
            GameObject snd = (GameObject)Instantiate(loseSnd, transform.position, transform.rotation);
            Destroy(snd, 4);
            
            // The sweep follows a lose: the controller shows the retry menu.
            controller.SendMessage("loseF");


		}
	}
}
