using UnityEngine;

public class followT : MonoBehaviour {
public float depth;
public Transform myT;
	// Use this for initialization
	public virtual void Start ()
	{
		myT = transform;
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
	Vector3 mousePos = Input.mousePosition;
	// depth sets how far from the camera the mouse point is placed in the world.
	Vector3 wposMouse = Camera.main.ScreenToWorldPoint(new Vector3(mousePos.x,mousePos.y,depth));
	myT.position = wposMouse;
	}
	public virtual void Main () {}
}
