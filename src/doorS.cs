/*
 * Moves a door along its local y between 0 (closed) and 0.8 (open). Setting upp through openF,
 * openByhealer or the A key raises it. Once it is fully open, alm checks each second and sets dwn
 * when the hero is more than 9 units away, then stops itself until the next opening.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class doorS : MonoBehaviour
{
    public Transform myT;
    public float dist;
    public GameObject hero;
    public Transform myH;

    public bool upp;
    public bool dwn;

    public virtual void Start()
    {
        myT = transform;
        hero = GameObject.Find("hero");
        myH = hero.transform;
        // The first check runs after one second; if the hero is already beyond 9 units, the door
        // starts lowering toward 0.
        InvokeRepeating("alm", 1, 1);
    }

    public virtual void Update()
    {
        if (upp)
        {
            dwn = false;
            myT.Translate(Vector3.up * Time.deltaTime * 8);

            // The door rises at 8 units per second, even if it was closing, and is clamped at a
            // local height of 0.8; after it opens, distance checks start again.
            if (myT.localPosition.y > 0.8f)
            {
                Vector3 pos = myT.localPosition;
                pos.y = 0.8f;
                myT.localPosition = pos;
                upp = false;
                // This restarts the checks that alm cancelled when it closed the door, with the
                // first one right away.
                InvokeRepeating("alm", 0, 1);
            }
        }

        if (dwn)
        {
            myT.Translate(Vector3.up * Time.deltaTime * -8);
            // Clamping at 0 keeps a large frame step from leaving the door below its closed
            // height.
            if (myT.localPosition.y <= 0 && dwn)
            {
                Vector3 pos = myT.localPosition;
                pos.y = 0;
                myT.localPosition = pos;
                dwn = false;
            }
        }

        if (Input.GetKeyDown("a"))
        {
            // The A key also unfreezes time, opening the door even while the game is paused.
            Time.timeScale = 1;
            upp = true;
        }
    }

    public virtual void alm()
    {
        dist = Vector3.Distance(myH.position, myT.position);
        if (dist <= 9)
        { }
        else
        {
            dwn = true;
            CancelInvoke("alm");
        }
    }

    public virtual IEnumerator almost()
    {
        dist = Vector3.Distance(myH.position, myT.position);
        // Beyond 7 units the rigidbody is made kinematic for one frame and then released.
        if (dist <= 7)
        { }
        else
        {
            GetComponent<Rigidbody>().isKinematic = true;
            yield return new WaitForEndOfFrame();
            GetComponent<Rigidbody>().isKinematic = false;
        }
    }

    public virtual void offer()
    { }

    public virtual void openByhealer()
    {
        upp = true;
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "hero")
        { }
    }

    public virtual void openF()
    {
        upp = true;
    }
}
