/*
 * Game picker: keys 1 to 5, or a touch on a collider named icon1 to icon5, load the matching
 * scene.
 */
using UnityEngine;

public class selectGame : MonoBehaviour {
	
	public RaycastHit hit;
	public int a;
	
	public void Update ()
	{	
		//CODE FOR LOADING EACH GAME
		if(Input.GetKeyDown("1"))
		Application.LoadLevel("squaremaze");
		
		if(Input.GetKeyDown("2"))
		Application.LoadLevel("waratterror");
		
		if(Input.GetKeyDown("3"))
		Application.LoadLevel("letfishlive");
		
		if(Input.GetKeyDown("4"))
		Application.LoadLevel("tankvelrodex");
		
		if(Input.GetKeyDown("5"))
		Application.LoadLevel("shootingball");
		
		
		if (Input.touchCount > 0) 
		{
		// Only the first touch's Began phase counts, so holding or dragging a finger does not
		// trigger it again.
		if(Input.GetTouch(0).phase == TouchPhase.Began)
		{
			// A ray is cast from the main camera through the touch point, and the name of the
			// first collider hit picks the scene.
			Ray rayFromTheMousePosition=Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
		    a=1;
			if(Physics.Raycast(rayFromTheMousePosition,out hit))
			{
				if (hit.collider.gameObject.name=="icon1")
					Application.LoadLevel("squaremaze");
				
				if (hit.collider.gameObject.name=="icon2")
					Application.LoadLevel("waratterror");
				
				if (hit.collider.gameObject.name=="icon3")
					{Application.LoadLevel("letfishlive"); a=2;}
				
				if (hit.collider.gameObject.name=="icon4")
					Application.LoadLevel("tankvelrodex");
				
				if (hit.collider.gameObject.name=="icon5")
					Application.LoadLevel("shootingball");
				
			}
			
			
	    }		
		
		}
		
			
	}
}
