/*
 * Keeps this object 9 units behind tar on the z axis. It snaps there on Start, and from one second
 * on it checks four times a second. It snaps again only while Right Arrow is held and the
 * integer-truncated distance is more than 8.
 */
using UnityEngine;

[System.Serializable]
public class stopperT : MonoBehaviour 
{
	public GameObject tar;
	public int dist;
	public Transform MyTransform;
    public bool andRightBtn;
	
	public virtual void Start ()
	{
		 InvokeRepeating("follow", 1, 0.25f);
		 MyTransform = transform;
		 Vector3 pos = MyTransform.position;
		 pos.z = tar.transform.position.z-9;
		 MyTransform.position = pos;
	}
	
	public virtual void follow ()
	{
		dist=(int) Vector3.Distance(tar.transform.position, transform.position);
		if(Input.GetKey(KeyCode.RightArrow)&&dist>8){
		Vector3 pos = MyTransform.position;
		pos.z = tar.transform.position.z-9;
		MyTransform.position = pos;
		}
	}
	

	public virtual void Main(){}
}
