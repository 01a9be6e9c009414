/*
 * Chase camera that drifts along its negative local up axis at the hero's speed on each physics
 * step. Each frame it also holds 3.5 units above the hero and eases its x toward the hero, kept
 * inside the range -1.5 to 1.5.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class cammW : MonoBehaviour 
{
	public GameObject hero;
	public float spd;
	
	public virtual IEnumerator Start ()
	{
		// Use this for initialization
		hero = GameObject.Find("hero");
		// spd is copied from heroW only after the first frame ends, so until then FixedUpdate uses
		// the inspector value.
		yield return new WaitForEndOfFrame();
		spd=hero.GetComponent<heroW>().spd;
	}
	
	public virtual void FixedUpdate ()
	{
		GetComponent<Rigidbody>().MovePosition(transform.position + transform.up * Time.deltaTime * -spd);
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		Vector3 pos = transform.position;
		pos.y=hero.transform.position.y+3.5f;
		transform.position=pos;
		pos = transform.position;
		// With a deltaTime of 0.02 the step is 0.1 of the gap, so x 0 with the hero at x 2 gives
		// 0.2.
		pos.x=Mathf.Lerp(transform.position.x, hero.transform.position.x, Time.deltaTime*5);
		transform.position=pos;
		if(!(transform.position.x <=1.5f)){
			pos = transform.position;
			pos.x=1.5f;
			transform.position=pos;
		}	
		if(!(transform.position.x >=-1.5f)){
			pos = transform.position;
			pos.x=-1.5f;
			transform.position=pos;
		}
	}

	public virtual void Main(){}
}
