/*
 * Each frame turns aim about its own up axis at -30 degrees per second and points this object at
 * target.
 */
using UnityEngine;

public class lookAtS : MonoBehaviour {
    public Transform myTransform; 
    public Transform target;
	public GameObject aim;
    public virtual void Start() {
        myTransform = transform; 
    }
    public virtual void  Update (){
		aim.transform.Rotate(Vector3.up * Time.deltaTime * -30.0f);
		myTransform.LookAt(target.transform); 
	}
 }
