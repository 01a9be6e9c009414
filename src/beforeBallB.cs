/*
 * Drives the queued ball. Once trig is set, it glides toward the current ready ball. On touching
 * that ball it takes its place as the new "initialBall", tagged r, g, b or y from its mesh name,
 * and then asks the controller for the next queued ball.
 */
using UnityEngine;
using System.Collections;

public class beforeBallB : MonoBehaviour
{
	

	public GameObject initialBall;
	
	public bool trig;
	
	public GameObject hero;
	
	public GameObject controller;
	
	public void Start()
	{
		initialBall 	=  GameObject.Find              ("initialBall");
		
		hero        	=  GameObject.Find              ("hero");
		
		controller  	=  GameObject.Find              ("controller");

	}
	
	public void Update()
	{
		if(trig && initialBall != null)
		{
			// Each frame it covers 3×deltaTime of the remaining gap, so it slows as it closes in;
			// hideInitBefore is started again on every frame of the glide.
			transform.position 	= 	Vector3.Lerp 	(transform.position ,initialBall.transform.position , Time.deltaTime * 3);
			
			StartCoroutine("hideInitBefore");
			
		}
		
	}
	
	public IEnumerator hideInitBefore()
	{
		trig = true;
		

		yield return new WaitForSeconds(0.2f);
		
		initialBall.GetComponent<MeshRenderer>().enabled = false;
		

	}
	

	
	public void OnTriggerEnter(Collider other)
	{
		if(other.name == "initialBall")
		{
			trig = false;
			
			transform.position =  initialBall.transform.position;
			
			transform.gameObject.AddComponent<initialBallB>();
			
			transform.gameObject.name    	 =  "initialBall";

			transform.localScale =  Vector3.one;
			
			Mesh mesh;
			
			mesh =  GetComponent<MeshFilter>().sharedMesh;
			
			
			if(mesh.name == "redP")
			{
				this.gameObject.tag     =  "r";
			}
			
			if(mesh.name == "greenP")
			{
				this.gameObject.tag     =  "g";
			}
			
			if(mesh.name == "blueP")
			{
				this.gameObject.tag     =  "b";
			}
			
			if(mesh.name == "yellowP")
			{
				this.gameObject.tag     =  "y";
			}
			
			
			// This removes only this component, at the end of the frame, so the steps below still
			// run. The rename above must come before newBeforeBall so that its lookup finds this
			// ball.
			Destroy(this);
			
			Destroy(initialBall.gameObject );
			

			
			hero.GetComponent<heroB>().initialBall = transform.gameObject;

			
			controller.SendMessage("newBeforeBall");
			

        }

	}
	

	
	public void Main(){}
}
