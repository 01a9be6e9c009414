/*
 * Makes a shard a physics body on start, with a convex mesh collider, and launches it upward at 5
 * units per second.
 */
using UnityEngine;
using System;

[Serializable]
public class heroShatterT : MonoBehaviour
{


    public virtual void Start ()
    {
        gameObject.AddComponent(typeof(Rigidbody));
        gameObject.AddComponent(typeof(MeshCollider));
        gameObject.GetComponent<MeshCollider>().convex = true;
        GetComponent<Rigidbody>().velocity = new Vector3(0,5,0);
    }

}
