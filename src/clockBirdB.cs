/*
 * Shows a bird sprite that can be sent off by clockBirdF or the left arrow key. It plays a sound
 * and flies forward while growing. Half a second after it reaches the size limit, it snaps back to
 * its starting scale, z position and idle frame.
 */
using UnityEngine;
using System.Collections;

public class clockBirdB : MonoBehaviour
{
	
	public         int  index;
	
	public         int  rowNumber;
	
	public         int  colNumber;
	
	public         int  totalCells = 4;
	
	public         int  fps = 10;
	
	public     Vector2  offset;
	
	public         int  colCount = 4;
	
	public         int  rowCount = 4;
	
	public         int  i;
	
	public        bool  fly;
	
	public       float  rdm;
	
	public       float  defSiz;
	
	public       float  defPos;
	
	public GameObject   clockBirdSnd;
	
	public void Start()
	{
		// With fps 0 the frame counter i never advances, so index stays 0 and the shown cell is
		// set only by rowNumber and colNumber: cell (0, 0) gives offset (0, 0.75).
		fps                       =   0;
		
		defSiz                    =   transform.localScale.x;
		
		defPos                    =   transform.position.z;
		
		rowNumber                 =   0;
		
		colNumber                 =   0;
		
		index                     =   0;
	}
	
	public void Update()
	{
		SetSpriteAnimation(colCount,rowCount,rowNumber,colNumber,totalCells, fps);
		
		if(Input.GetKeyDown (KeyCode.LeftArrow))
		{
			clockBirdF();
		}
		
		if(fly)
		{

			transform.Translate(Vector3.forward * Time.deltaTime * 5);
			
			// Growth is per frame, not per second: from a scale of 0.1 it passes 0.25 after about
			// 11 frames.
			transform.localScale    =    transform.localScale + new Vector3(0.015f , 0.015f , 0.015f);
			
			if(transform.localScale.x > 0.25f)
			{
				fly                  = false;
				
				StartCoroutine("bak");
				
			}
			
		}
	}
	
	public IEnumerator bak()
	{
		yield return new WaitForSeconds(0.5f);
		
		transform.localScale 	= 	new Vector3(defSiz , defSiz , defSiz);
		
	    // Only z is restored; x and y keep whatever the flight changed.
	    transform.position 		= 	new Vector3(transform.position.x , transform.position.y ,   defPos);
		
		rowNumber               =   0;
		
		colNumber               =   0;
		
		index                   =   0;
	}
	
	public void clockBirdF()
	{
			GameObject instantSnd;
			
			// The sound copy is removed after 3 seconds.
			instantSnd  =   (GameObject)Instantiate(clockBirdSnd , transform.position , transform.rotation);
			
			Destroy(instantSnd , 3);
		
		fly                          = true;
		
		// Row 2 moves offset y to 1 - 0.25 - 2×0.25 = 0.25; the index of 1 set here is replaced
		// with 0 on the next frame.
		rowNumber                    =  2;
		
		colNumber                    =  0;
		
		index                        =  1;

	}

	
	/// <summary>
	/// Uses the same cell arithmetic as the other bird sprites; the parameters shadow the fields of
	/// the same names.
	/// </summary>
	public void SetSpriteAnimation(     int   colCount ,   int   rowCount , 
	
	int        rowNumber ,   int   colNumber ,   int   totalCells ,   int   fps)
	{
		// calculate index
		
		index         =
		
		i             =   	  (int)(i         +    3 * Time.deltaTime * fps );
		
		index        %=                                     totalCells;

		  // Size of every cell
		
		Vector2   size   =   new  Vector2(     1f      /      colCount ,    1f  /  rowCount);

		  // split into horizontal and vertical index
		
		int      uIndex  =         index    %                       colCount;
		
		int      vIndex  =               (index / colCount);

		  // build offset, v coordinate is the bottom of the image in opengl so we need to invert.
		
		offset  =  new   Vector2         ( (uIndex + colNumber) *         size.x,  1 -    size.y - (vIndex + rowNumber) * size.y );
		
		GetComponent<Renderer>().material .SetTextureOffset       ("_MainTex", offset);
		
		GetComponent<Renderer>().material .SetTextureScale        ("_MainTex", size);

	}
	
	public void Main(){}
}
