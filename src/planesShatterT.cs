/*
 * Turns a plane fragment into a free physics piece: it leaves its parent and gets a rigidbody of
 * mass 1 and a convex mesh collider. It is destroyed after 5 seconds, or earlier on touching
 * heroTail.
 */
using UnityEngine;
using System;

[Serializable]
public class planesShatterT : MonoBehaviour
{

    public virtual void Start ()
    {
        transform.parent = null;
        Destroy(gameObject,5);
        gameObject.AddComponent(typeof(Rigidbody));
        gameObject.GetComponent<Rigidbody>().mass =1;
        gameObject.AddComponent(typeof(MeshCollider));
        gameObject.GetComponent<MeshCollider>().convex = true;
    }

    public virtual void OnTriggerEnter ( Collider other  ){
        if(other.gameObject.name == "heroTail")
            Destroy(this.gameObject);
    }
}
