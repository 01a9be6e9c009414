/*
 * Handles the missile's impacts. A solid collision with land leaves a grass explosion, a mark and
 * a 3-second sound, then removes the missile, while the sky object removes it silently. Trigger
 * contacts with tanks, bofors, jets or airbuses only spawn an explosion and a 3-second sound; the
 * missile itself stays.
 */
using UnityEngine;
using System;

[Serializable]
public class missileT : MonoBehaviour
{
    public GameObject explosion;
    public GameObject explosionGrs;
    public GameObject markBybullet;
    public GameObject explodeSND;
    public GameObject hitLand;
    public int t =0;

    public virtual void OnCollisionEnter ( Collision collision  ){
        // The first contact gives the surface normal, and the mark is rotated so its up axis
        // matches it, lying flat on slopes.
        ContactPoint contact = collision.contacts[0];
        Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
        if(collision.gameObject.name =="land")
        {
            Instantiate(explosionGrs,transform.position,transform.rotation);
            Instantiate(markBybullet,transform.position,rot);
            GameObject hitLandObj=(GameObject)Instantiate(hitLand,transform.position,transform.rotation);
            Destroy(hitLandObj,3);
            Destroy(this.gameObject);
        }
        if(collision.gameObject.name =="skyObj")
            Destroy(this.gameObject);
    }

    public virtual void OnTriggerEnter ( Collider other  ){
        if(other.gameObject.name == "tank(Clone)" || other.gameObject.name == "bofors(Clone)")
        {
            Instantiate(explosion,transform.position,transform.rotation);
            GameObject snd2=(GameObject)Instantiate(explodeSND,transform.position,transform.rotation);
            Destroy(snd2,3);
        }
        if(other.gameObject.name == "jet(Clone)" || other.gameObject.name == "airbus(Clone)")
        {
            Instantiate(explosion,transform.position,transform.rotation);
            GameObject snd4=(GameObject)Instantiate(explodeSND,transform.position,transform.rotation);
            Destroy(snd4,3);
        }
    }
}
