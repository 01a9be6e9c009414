/*
 * Animates a bird sprite and keeps it wandering around the marker of the furthest scene reached,
 * which is read from PlayerPrefs. Start waits one frame, positions the camera for scene numbers
 * above 5, then calls k every 0.5 s to pick a new target. Update eases the bird toward that target
 * only while gotoLevelNo is set.
 */
using UnityEngine;
using System.Collections;

public class birdFly2SceneNoB : MonoBehaviour
{
	
	Transform myT;
	
	public         int  colCount = 4;
	
	public         int  rowCount = 4;
	
	public         int  rowNumber;
	
	public         int  colNumber;
	
	public         int  totalCells = 4;
	
	public         int  fps;
	
	public     Vector2  offset;
	
	public          int scene;
	
	public GameObject[] sceneNPos;
	
	public      Vector3 newPosition;
	
	public      Vector3 defPosition;

	public 		GameObject cam;
	
	public 		bool gotoLevelNo;


	public IEnumerator Start()
	{
	  myT                  =   transform;
	  
	  fps                  =   15;

		yield return new WaitForEndOfFrame();
		
		// GetInt returns 0 when the key is missing; sceneNPos must have an entry at this index for
		// k to work.
		scene = PlayerPrefs.GetInt("ppSceneReached");
		
		if(scene > 5)
		{
			cam.transform.position = new Vector3		(cam.transform.position .x, cam.transform.position .y, sceneNPos[scene].transform.position.z);
			
			
		}

		InvokeRepeating("k",0,0.5f);


	}
	
	public void Update()
	{
		
	  SetSpriteAnimation(colCount,rowCount,rowNumber,colNumber,totalCells, fps);
	  
	  if(gotoLevelNo)
	  {
	      // The bird eases by a deltaTime fraction of the gap each frame; its height is forced
	      // afterwards, so the target's y has no effect.
	      transform.localPosition  =  Vector3.Lerp(transform.localPosition , newPosition , Time.deltaTime * 1);
		  
		  transform.localPosition = new Vector3(transform.localPosition.x,0.2f, transform.localPosition.z);
	  }

	}
	
	public void k()
	{	
		
		defPosition = sceneNPos[scene].transform.localPosition;
	  
	      Vector2 wander = Random.insideUnitCircle * 0.5f;
	      newPosition =  defPosition + new Vector3(wander.x, 0, wander.y);
		 
		 newPosition.z  += 1;
		
		

	}
	
	public void SetSpriteAnimation(     int   colCount ,   int   rowCount , 
	
	int        rowNumber ,   int   colNumber ,  int    totalCells ,  int    fps)
	{
		// calculate index
		
		int index    =   (int)(Time.time * fps);
		
		// The frame follows the clock rather than a counter: with fps 15 and 4 cells, Time.time
		// 1.0 gives 15 % 4 = 3, so uIndex is 3 and offset x is (3 + colNumber)×0.25.
		index       %=                                      totalCells;
		
		// Size of every cell
		
		Vector2 size = new Vector2(1f / colCount, 1f / rowCount);
		
		// split into horizontal and vertical index
		
		int     uIndex   =                      index %                 colCount;
		
		int     vIndex   =                     (index / colCount);
		
		// build offset
		// v coordinate is the bottom of the image in opengl so we need to invert.
		
		offset      =       new    Vector2( (uIndex + colNumber) *         size.x,  1 - size.y - (vIndex + rowNumber) * size.y );
		
		GetComponent<Renderer>().material .SetTextureOffset       ("_MainTex", offset);
		
		GetComponent<Renderer>().material .SetTextureScale        ("_MainTex", size);

	}
	
	public void Main(){}
}
