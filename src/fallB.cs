/*
 * Drops a ball off the board. It removes the ball's sphere collider and any check2removeExtraB,
 * waits 0.1 s, then releases the Rigidbody with a forward push. After that it pulls the ball along
 * -z every physics step until the ball passes z -2 and is destroyed. If givePoints is true after
 * the wait, a coin is spawned at the ball.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class fallB : MonoBehaviour
{
	// ===========================================================
	// Public Members
	// ===========================================================

	// Assign in the Scene using the Inspector panel.
	public GameObject p1;
	public GameObject p10;
	public GameObject p20;
	public GameObject p30;
    public GameObject coins;
  	private GameObject hero ;
  	public int hitNo;
  	public GameObject points ;
  	public bool trig;
  
   public   bool givePoints;

	// ===========================================================
	// Public Methods
	// ===========================================================
	 public    IEnumerator Start ()
	{   
		givePoints = false;
		points = GameObject.Find("pointsNo");
		coins = GameObject.Find("coins");
        if (gameObject.GetComponent("check2removeExtraB") != null) 
            Destroy(gameObject.GetComponent<check2removeExtraB>());
		Destroy(GetComponent<SphereCollider>());
		
 		yield return new WaitForSeconds(0.1f);
		
		
		GetComponent<Rigidbody>().isKinematic = false;
		

		if (givePoints)
		{
		var coin = Instantiate(coins,transform.position,Quaternion.Euler(0, 180, 0) ) as GameObject;
		var coinScript = coin.GetComponent<coinsB>();
		coinScript.enabled = true;
		coin.name = "con";
		}
		// Integer Random.Range excludes its top, so x speed is 0 to 3 and z speed is 10 to 13.
		GetComponent<Rigidbody>().velocity = new Vector3(Random.Range(0,4), 0, Random.Range(10,14));
	
	}

    public virtual void FixedUpdate()
    {

        GetComponent<Rigidbody>().AddForce(new Vector3(0, 0, -40));
        // The ball lives while z is -2 or more and is destroyed in the first physics step after it
        // drops below.
        if (transform.position.z >= -2) return;
        Destroy(gameObject);
    }
    
		
}
