using UnityEngine;

[System.Serializable]
public class bltHeroW : MonoBehaviour 
{
	// Use this for initialization
	public virtual void Start ()
	{
		// Removed after 1 s, so at 4 units/s the bullet's reach is about 4 units.
		Destroy(gameObject, 1);
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		transform.Translate(0, 0, 4*Time.deltaTime);
	}
	

	public virtual void Main(){}
}
