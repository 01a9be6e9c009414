/*
 * Decides whether a ball that has no other ball close ahead on either diagonal should drop. For
 * kinematic balls it casts two short rays every physics step. If neither ray finds a ball within
 * 1.5 units, dd detaches the ball, leaves a grid cell in its place and sends it falling backward.
 * The component removes itself after 1 s, or at 0.3 s when the object has a fallB component.
 */
using UnityEngine;
using System.Collections;

public class check2removeExtraB : MonoBehaviour
{
	public     RaycastHit hit;
	public     RaycastHit hit1;
	
	public        Vector3 dirUL;
	
	public        Vector3 dirUR;
	
	public          float dist1;
	
	public          float dist2;
	
	public           bool iamLast;
	
	GameObject grid;

	
	GameObject ballsP;

	public bool a;

	public bool b;

	public int upis;
	
	public bool trc;
	
	Transform myT;
	
	public GameObject p1;
	
	public GameObject hitOtherFallSnd;
	
	public IEnumerator Start()
	{
				myT 		   = 	   transform;
		  
				p1     		   =       GameObject.Find           	  		("p1");
				
				
				  // These directions are 23° left and 22° right of forward, about the y axis.
				  dirUL = Quaternion.Euler(0, 337, 0) * myT.forward;
				  
				  dirUR = Quaternion.Euler(0, 22, 0) * myT.forward;
				
				grid  		   =       GameObject.Find           			 ("gridDef");
				
				ballsP 		   =       GameObject.Find           			 ("ballsP");
				
				Destroy(this , 1);
				
				yield return new WaitForSeconds(0.3f);
				
				if(gameObject.GetComponent("fallB") != null)
				{
					
					
					
					Destroy(this);
				
				    yield break;
				
				 
				}
				
				// Only balls still held in place are checked; balls already under physics never
				// set trc.
				if(GetComponent<Rigidbody>().isKinematic)
				{
					trc = true;
				}

	}
	
	public void Update()
	{

	}
	
	public void FixedUpdate()
	{
		  if(trc)
		  {
		      Debug.DrawRay(myT.position, dirUL * 2, Color.yellow);
			  
			  Debug.DrawRay(myT.position, dirUR * 2, Color.blue);
			  
			  // The mask 1 << 8 limits hits to layer 8. A hit on something that is not a ball tag
			  // or collider4bonus leaves a unchanged from the previous step, and no hit at all
			  // counts as free.
			  if(Physics.Raycast(myT.position , dirUL , out hit , 1.75f, 1 << 8))
				{
					
				  if(hit.collider.gameObject.tag    == "r" || 
					    
					 hit.collider.gameObject.tag    == "g" || 
				
					 hit.collider.gameObject.tag    == "b" || 
				
					 hit.collider.gameObject.tag    == "y" ||
					 
					 hit.collider.gameObject.tag    == "k" ||
					 
					  hit.collider.gameObject.name    == "collider4bonus"
					  
					)
				   {
					 
					 
					  dist1   =   Vector3.Distance(hit.collider.transform.position , myT.position);
					 
					  // Distance is measured to the hit object's centre, not the hit point: a
					  // neighbour 1 unit away keeps the ball in place, while one 1.6 units away
					  // does not.
					  if(dist1 > 1.5f)
					  {
						  a  =  true;
					  }
					  else
					  {
						  a  =  false;
					  }
					  
					 
				   }
				
			  }
			  else
			  {
				   a  =  true;
			  }
			  

			
			 if(Physics.Raycast(myT.position , dirUR , out hit1 , 1.75f, 1 << 8))
				{
					
				  if(hit1.collider.gameObject.tag    == "r" || 
					    
					 hit1.collider.gameObject.tag    == "g" || 
				
					 hit1.collider.gameObject.tag    == "b" || 
				
					 hit1.collider.gameObject.tag    == "y" ||
					 
					  hit1.collider.gameObject.tag    == "k" ||
					 
					 hit1.collider.gameObject.name   == "collider4bonus"
					 
				   )
				   {
					
					 
					  dist2  =   Vector3.Distance(hit1.collider.transform.position , myT.position);
					 
					  if(dist2 > 1.5f)
					  {
						  b  =  true;
					  }
					  else
					  {
						  b  =  false;
					  }
					  
					 
				   }
				 
			  }
			  else
			  {
				   b  =  true;
			  }
			  
			  if(a && b)
			  {
				  dd();
			  }



		  }

		  // This check runs only while the component exists, which is at most 1 s.
		  if(transform.position.z < -2)
		  {
			  Destroy(gameObject);
		  }
		  
	}
	
	public void dd()
	{
		
			// Instantiate names its copies with a "(Clone)" suffix, so this keeps at most one fall
			// sound playing at a time.
			if(GameObject.Find("hitOtherFall(Clone)") == null)
			{
				hitOtherFallSnd  =  GameObject.Find("hitOtherFall");
				
				GameObject hitOtherFallSnd1;
				
				hitOtherFallSnd1  = (GameObject)Instantiate(hitOtherFallSnd , myT.position , myT.rotation);
				
				hitOtherFallSnd1.GetComponent<AudioSource>().Play();
				
				Destroy(hitOtherFallSnd1 , 2);
			
			}
		
		Destroy(     gameObject.GetComponent<SphereCollider>());
		
		myT.parent   = null;
		
		GameObject GO;
		
		GO           = (GameObject)Instantiate(grid, myT.position, myT.rotation);
		
		GO.transform.parent = ballsP.transform;
		
		// The copy sits at the ball's position, so it is removed when the ball is already at y -3,
		// the height dd leaves it at.
		if(GO.transform.position.y == -3)
		{
		   Destroy(GO.gameObject);
		}
		
		// Drops the ball to y -3 and sends it backward at 12 units per second. Past z -2 it is
		// destroyed in FixedUpdate, or after 2 seconds if this check has removed itself first.
		myT.position = new Vector3(myT.position.x , -3 , myT.position.z);
		
		
		
		// Turning off kinematic lets the backward velocity take effect.
		GetComponent<Rigidbody>().isKinematic = false;
		
		GetComponent<Rigidbody>().velocity    = new Vector3(0 ,0 ,-12);
		
		Destroy(gameObject, 2);
		
		// birdReported makes sure a falling bird is reported to the hero only once.
		if(gameObject.tag == "k" && !birdReported)
		{
		GameObject hero;
		
		hero = GameObject.Find("hero");
		
		hero.SendMessage("fallenBirdsF");
		
		birdReported = true;
		}
		
	}
	
	private bool birdReported;

	public void Main(){}
}
