/*
 * Sets the cannon's local rotation to (270, 180, 0) half a second after reset starts, and plays
 * its "atk" animation at double speed.
 */
using UnityEngine;
using System.Collections;

public class cannonB : MonoBehaviour
{
    
	
	public void Start()
	{
	}
	
	public IEnumerator reset()
	{
		yield return new WaitForSeconds(0.5f);
		
		Vector3 angles = transform.localEulerAngles;
		angles.x = 270;
	    transform.localEulerAngles = angles;
		
		angles = transform.localEulerAngles;
		angles.y = 180;
		transform.localEulerAngles = angles;
		
		angles = transform.localEulerAngles;
		angles.z = 0;
		transform.localEulerAngles = angles;
		

	}

	
	public void Awake()
	{
		GetComponent<Animation>()["atk"].speed = 2;
	}
}
