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
		// Waits a frame so the hero's speed is set before it is copied.
		yield return new WaitForEndOfFrame();
		spd=hero.GetComponent<heroW>().spd;
	}
	
	public virtual void FixedUpdate ()
	{
		// Moves along its own negative up axis at the hero's speed.
		GetComponent<Rigidbody>().MovePosition(transform.position + transform.up * Time.deltaTime * -spd);
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		// Locks y to 3.5 above the hero, eases x toward the hero, then clamps x to the range -1.5
		// to 1.5.
		float da = hero.transform.position.y+3.5f;
		Vector3 a = transform.position;
		float b;
		a.y= b=da;
		Vector3 c;
		transform.position=c=a;
		float db = Mathf.Lerp(transform.position.x, hero.transform.position.x, Time.deltaTime*5);
		Vector3 d = transform.position;
		float e;
		d.x= e=db;
		Vector3 f;
		transform.position=f=d;
		if(!(transform.position.x <=1.5f)){
			float dc = 1.5f;
			Vector3 g = transform.position;
			float h;
			g.x= h=dc;
			Vector3 i;
			transform.position=i=g;
		}	
		if(!(transform.position.x >=-1.5f)){
			float dd = -1.5f;
			Vector3 j = transform.position;
			float k;
			j.x= k=dd;
			Vector3 l;
			transform.position=l=j;
		}
	}

	public virtual void Main(){}
}
