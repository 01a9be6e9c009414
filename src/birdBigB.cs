/*
 * Plays a bird sprite from a 4×4 sheet, running one of three short animations (eye, body, head)
 * that is picked at random about every 2 seconds or started by the arrow keys. Each animation
 * coroutine sets the sheet cell origin (rowNumber, colNumber) and steps the frame counter i at 0.2
 * s intervals. Update passes these to SetSpriteAnimation every frame to move the texture offset.
 */
using UnityEngine;
using System.Collections;

public class birdBigB : MonoBehaviour
{
	
	public             int  index;
	
	public             int  rowNumber;
	
	public             int  colNumber;

	public             int  totalCells = 4;
	
	public             int  fps = 10;
	
	public         Vector2  offset;
	
	public             int  colCount = 4;
	
	public             int  rowCount = 4;
	
	public             int  i;
	
	public            bool  fly;
	
	public           float  rdm;
	
	public           float  a;
	
	public           float  @byte;
	
	public void Start()
	{
		fps   =  2;
	}
	
	public void Update()
	{
		SetSpriteAnimation(colCount,rowCount,rowNumber,colNumber,totalCells, fps);
		
		if(Input.GetKeyDown (KeyCode.LeftArrow))
		{
			StartCoroutine("eye");
		}
		
		if(Input.GetKeyDown (KeyCode.RightArrow))
		{
			StartCoroutine("body");
		}
		
		if(Input.GetKeyDown (KeyCode.UpArrow))
		{
			StartCoroutine("head");
		}
		
		// rdm rises by 5 per second, so a random animation starts roughly every 2 seconds;
		// Random.Range with ints picks 0, 1 or 2.
		rdm += 5 * Time.deltaTime;
		
		if(rdm > 10)
		{
			int pick;
			
			pick = Random.Range (0 ,3);
			
			if(pick == 0)
			{
				StartCoroutine("eye");
			}
			
			if(pick == 1)
			{
				StartCoroutine("head");
			}
			
			if(pick == 2)
			{
				StartCoroutine("body");
			}
			
			rdm = 0;
		}
		
		if(fly)
		{
		}
	}
	
	public IEnumerator eye()
	{
		rowNumber  = 0;
		
		colNumber  = 0;
		
		index      = 1;
		
		i          = 0;
		
		yield return new WaitForSeconds(0.2f);
		
		i          = 1;
		
		yield return new WaitForSeconds            (0.2f);
		
		i          = 2;
		
		yield return new WaitForSeconds            (0.2f); 
		
		i        = 0;
		
		rowNumber  = 0;
		
		colNumber  = 0;
		
	}
	
	public IEnumerator body()
	{
		rowNumber  = 1;
		
		colNumber  = 1;
		
		index      = 1;
		
		i          = 0;
		
		yield return new WaitForSeconds(0.2f);
		
		i          = 1;
		
		yield return new WaitForSeconds(0.2f);
		
		i          = 2;
		
		yield return new WaitForSeconds(0.2f); 
		
		i        = 0;
		
		rowNumber  = 0;
		
		colNumber  = 0;
		
	}
	
	public IEnumerator head()
	{
		rowNumber  = 0;
		
		colNumber  = 3;
		
		index      = 1;
		
		i          = 0;
		
		yield return new WaitForSeconds(0.2f);
		
		i          = 1;
		
		yield return new WaitForSeconds(0.2f);
		
		i        = 0;
		
		rowNumber  = 0;
		
		colNumber  = 0;

	}
	
	/// <summary>
	/// Uses its parameters, which shadow the fields of the same names, and writes index, i and
	/// offset; any index a coroutine sets is replaced here each frame. With fps 2 at 60 frames per
	/// second the added 0.1 truncates away, so i keeps the value the coroutines set. Example: body
	/// with i 2 gives uIndex 2 and vIndex 0, so offset x is (2+1)×0.25 = 0.75 and offset y is 1 -
	/// 0.25 - 1×0.25 = 0.5.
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
