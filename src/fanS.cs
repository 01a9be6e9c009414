/*
 * A fan that spins its wing around local z at spd degrees per second, turns to face the hero, and
 * pulls the hero in once attract is set. LateUpdate zeroes x and z rotation, so only the yaw from
 * LookAt remains.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class fanS : MonoBehaviour
{
    public GameObject wing;
    public int spd;
    public bool attract;
    GameObject hero;

    public virtual void Start()
    {
        hero = GameObject.Find("hero");
    }

    public virtual void Update()
    {
        Vector3 q = wing.transform.localEulerAngles;
        q.z = wing.transform.localEulerAngles.z + spd * Time.deltaTime;
        wing.transform.localEulerAngles = q;
        transform.LookAt(hero.transform);

        if (attract)
            hero.transform.position = Vector3.Lerp(hero.transform.position, transform.position, Time.deltaTime * .5f);
    }

    public virtual void LateUpdate()
    {
        Vector3 q = transform.localEulerAngles;
        q.x = 0;
        transform.localEulerAngles = q;
        Vector3 q2 = transform.localEulerAngles;
        q2.z = 0;
        transform.localEulerAngles = q2;
    }

    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
        // On hero contact the hero turns kinematic and is marked fanHit; after 2.5 s of pulling it
        // gets fall, and the fan destroys itself 2 s later.
        if (other.gameObject.name == "hero")
        {
            other.GetComponent<Rigidbody>().isKinematic = true;
            other.GetComponent<heroS>().fanHit = true;
            attract = true;
            yield return new WaitForSeconds(2.5f);
            other.SendMessage("fall");
            yield return new WaitForSeconds(2);
            Destroy(this.gameObject);
        }
    }
}
