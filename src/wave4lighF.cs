/*
 * Slides the object along its local right axis at 1.25 units per second.
 */
using UnityEngine;

public class wave4lighF : MonoBehaviour
{
	
	
	
	Transform myT;
	
	public void Start()
	{
		myT = transform;
	}
	
	public void Update()
	{
		myT.Translate(Vector3.right * Time.deltaTime * 1.25f);
	}
	
	public void Main(){}
}
