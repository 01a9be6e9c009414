/*
 * Drifts the whole ball field toward negative local z at 0.1 units per second on each physics
 * step.
 */
using UnityEngine;

public class ballsB : MonoBehaviour
{
	
	GameObject hero;
	
	Transform myT;
	
	
	public void Start()
	{
		myT  =  transform;

	}
	
	public void FixedUpdate()
	{
		myT.Translate (Vector3.forward * Time.deltaTime * -0.1f);
	}
	
	public void oneUnitDown()
	{

	}
	
	public void Main(){}
}
