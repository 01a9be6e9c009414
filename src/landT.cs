/*
 * Shows this mesh only within 250 units of the hero, rechecked every 1.5 seconds.
 */
using UnityEngine;
using System;

[Serializable]
public class landT : MonoBehaviour
{
    public GameObject hero;
    public int dist;


    public virtual void Start ()
    {
        hero = GameObject.Find("hero");
        InvokeRepeating("hiding",0.1f,1.5f);
    }

    public virtual void hiding()
    {
        // The cast truncates, so 250.9 becomes 250 and still counts as visible.
        dist =(int)Vector3.Distance(hero.transform.position, transform.position);
        if(dist>250)
            gameObject.GetComponent<MeshRenderer>().enabled=  false;
        else
            gameObject.GetComponent<MeshRenderer>().enabled=  true;
    }
}
