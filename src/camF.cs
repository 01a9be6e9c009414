/*
 * Camera follow: each frame it eases toward the target, then LateUpdate clamps the result into a
 * fixed box, so the camera tracks only within z -12..-8 and y -6..-4, with x pinned at -10.
 */
using UnityEngine;

public class camF : MonoBehaviour
{
	public GameObject tar;
	public float smooth;
	public GameObject skyObj;
	Transform myT;
	
	void Start ()
	{
		myT = transform;
	}
	
	void Update ()
	{
		// Lerp factor is deltaTime*smooth; with smooth 2 at 60 fps the camera closes about 3% of
		// the remaining gap each frame.
		myT.position = Vector3.Lerp (myT.position, tar.transform.position, Time.deltaTime * smooth);
	}
	
	void LateUpdate ()
	{
		if(transform.position .z > -8)
		{ transform.position = new Vector3(transform.position.x, transform.position.y, -8); }
		if(transform.position .z < -12)
		{ transform.position = new Vector3(transform.position.x, transform.position.y, -12); }

		if(myT.position.y <= -6)
		{ myT.position = new Vector3(myT.position.x, -6, myT.position.z);}
		if(myT.position.y > -4)
		{myT.position = new Vector3(myT.position.x, -4, myT.position.z);}
		// x is forced whatever the target does, so only y and z follow it.
		myT.position = new Vector3(-10, myT.position.y, myT.position.z);
	}
}
