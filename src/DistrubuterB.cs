/*
 * Builds the ball field and supplies the ball to fire and the queued ball after it. createAllBalls
 * lays out a staggered grid of ball and grid prefabs under ballsP and switches on its drift.
 * newBeforeBall and createNewBall spawn the queued and ready balls. Start must run first: it finds
 * the scene objects by name and resets the layout cursor XX/ZZ and the row flag t. The ready ball
 * is named "initialBall" and the queued one "beforeBall", and other scripts find them by those
 * names.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DistrubuterB : MonoBehaviour
{
	
	public GameObject[] balls;
	
	public GameObject[] ballsNew;
	
	public GameObject ballsP;
	
	public float XX;
	
	public float ZZ;
	public GameObject grid;
	
	public GameObject gui;
	
	public GameObject hero;
	
	public GameObject initialBallPos;
	
	public GameObject initialBall;
	public GameObject star;
	
	public GameObject controller; 
	
	public int noofBall;
	
	public GameObject beforeB;
	
	public GameObject beforeBallPos;
	
	
	GameObject newB;

	public bool t;

	GameObject b1;

	GameObject b2;
	
	public int birdN;
	
	public Vector3 starStartPos;
	
	public void Start()
	{
		
		controller = GameObject.Find		("controller");
		
		beforeBallPos = GameObject.Find     ("beforeBallPos");
		
		gui = GameObject.Find               ("gui");
		
		XX = 0;
		
		ZZ = 0;
		
		t  = true;
		
		hero = GameObject.Find              ("hero");
		

		
		initialBallPos = GameObject.Find("initialBallPos");
		
		ballsP 	=  GameObject.Find              ("ballsP");
		
		noofBall = 250;

		
		
		
		
	}
	

	
	public IEnumerator newBeforeBall()
	{
		GameObject beforeBall;
		beforeBall = (GameObject)  Instantiate(ballsNew[Random.Range (0,ballsNew.Length)] ,beforeBallPos.transform.position, Quaternion.identity);
		
		beforeBall.gameObject.AddComponent<beforeBallB>();
		
		beforeBall.gameObject.name    		  =  "beforeBall";
		
		beforeBall.transform.localScale 	  =   new Vector3		(0.8f,0.8f,0.8f);
		
		beforeBall.gameObject.GetComponent<SphereCollider>().radius = 0.4f;
		
		
		
		
		

		// Waiting until the end of the frame lets any Destroy issued this frame take effect, so
		// the Find below returns the ball just renamed "initialBall" rather than the one being
		// removed.
		yield return new WaitForEndOfFrame();
		
		GameObject initBall;

		initBall = GameObject.Find("initialBall");
		
		beforeBall.GetComponent<beforeBallB>().initialBall = initBall;
		
		beforeBall.gameObject.tag = "Untagged";
		
	}
	

	
	public IEnumerator createNewBall()
	{
		yield return new WaitForSeconds(0.3f);
		
		newB = (GameObject)  Instantiate(ballsNew[Random.Range (0,ballsNew.Length)] ,initialBallPos.transform.position, Quaternion.identity);
		
		newB.gameObject.GetComponent<SphereCollider>().radius = 0.4f;
		
		
		
		GameObject nextball;
		
		
		// A "beforeBall" must already exist in the scene; it is pointed at this new ball as its
		// glide target.
		nextball = GameObject.Find("beforeBall");
		
		nextball.GetComponent<beforeBallB>().initialBall = newB;
		
		
		newB.gameObject.AddComponent<initialBallB>();
		
		hero.GetComponent<heroB>().initialBall = newB;

		hero.GetComponent<heroB>().canPress = true;
		
		newB.gameObject.name    		=  "initialBall";

	}
	
	public void createStar()
	{

		GameObject stars;
	
		stars = (GameObject)  Instantiate (star,new Vector3 (starStartPos.x ,-5 , starStartPos.z) , Quaternion.identity);
		
		
	}
	
	public void createAllBalls()
	{	
		
		ballsP.GetComponent<ballsB>().enabled = true;
		
		// Lays out noofBall cells row by row, 11 per row (XX 0..10, or 0.5..10.5 on shifted rows);
		// 250 cells make 22 full rows plus 8 cells in row ZZ 22. Rows ZZ 0-4 get grid objects and
		// later rows get balls. Because t starts true, rows 0 and 1 both start at XX 0, and after
		// that rows alternate between starting at 0.5 and 0. XX and ZZ are not reset here, so a
		// second call continues from where the first stopped.
		for(int j = 0; j < noofBall; j++)
		{
			if(ZZ >= 5 )
			{
				b1 = (GameObject)  Instantiate(balls[Random.Range (0,balls.Length)],new Vector3(XX ,-6 , ZZ), Quaternion.identity);
				
				b1.transform.parent = ballsP.transform;
				
				if(ZZ > 11)
				{
					b1.gameObject.GetComponent<Rigidbody>().isKinematic = false;
				}

			
			}
			else
			{
				b2 = (GameObject)  Instantiate(grid,new Vector3(XX ,-6 , ZZ), Quaternion.identity);
				
				b2.transform.parent = ballsP.transform;
			}
			
			XX += 1;
			
			if(XX > 10)
			{
			
				ZZ += 1;
				
				if(t == false)
				{
					t    = true;
					
					XX   = 0.5f;
				}
				else
				{
					if(t)
					{
						XX   = 0;
						
						t    = false;
					}
					
				}

			}

		}

	}
	
	
	
	
	
	public void Main(){}
}
