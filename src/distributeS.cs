/*
 * Fills the level with random objects at every marker tagged pos, then shows only those near the
 * hero. Start picks one of five prefabs per marker, places it under the collect object with a
 * height that depends on its kind, then gathers all of collect's children into pref and hides
 * them. hid then runs every half second, turning each stored object on or off by its distance to
 * the hero.
 */
using System;
using UnityEngine;

[Serializable]
public class distributeS : MonoBehaviour
{
    public GameObject[] prefab;
    public GameObject[] pos;
    public GameObject collector;
    
    int kind;
    public GameObject[] pref;
    public int tt;
    public float dist;
    public GameObject hero;
    public Transform heroMYT;

    public virtual void Start()
    {
        collector = GameObject.Find("collect");
        pos = GameObject.FindGameObjectsWithTag("pos");
        hero = GameObject.Find("hero");
        heroMYT = hero.transform;

        for(int j = 0; j < pos.Length; j++)
        {
            // The integer Range excludes its upper bound, so kind is 0 to 4 and exactly one branch
            // runs; prefab must hold at least five entries.
            kind = UnityEngine.Random.Range(0, 5);

            if(kind == 0)
            {
                GameObject path = (GameObject)Instantiate(prefab[0], pos[j].transform.position, transform.rotation);
                path.transform.parent = collector.transform;
                Vector3 pp = path.transform.position;
                // Kinds 0 and 1 sit at height 1.3, kind 2 at 0 and kind 3 at 3.3, while kind 4
                // keeps the marker's height.
                pp.y = 1.3f;
                path.transform.position = pp;
            }

            if (kind == 1)
            {
                GameObject path = (GameObject)Instantiate(prefab[1], pos[j].transform.position, transform.rotation);
                path.transform.parent = collector.transform;
                Vector3 pp = path.transform.position;
                pp.y = 1.3f;
                path.transform.position = pp;
            }

            if (kind == 2)
            {
                GameObject path = (GameObject)Instantiate(prefab[2], pos[j].transform.position, transform.rotation);
                // Setting parent keeps the world position, so adjusting height before or after
                // parenting gives the same placement.
                Vector3 pp = path.transform.position;
                pp.y = 0;
                path.transform.position = pp;
                path.transform.parent = collector.transform;
            }

            if (kind == 3)
            {
                GameObject path = (GameObject)Instantiate(prefab[3], pos[j].transform.position, transform.rotation);
                Vector3 pp = path.transform.position;
                pp.y = 3.3f;
                path.transform.position = pp;
                path.transform.parent = collector.transform;
            }

            if (kind == 4)
            {
                // Only kind 4 uses identity rotation instead of this object's rotation.
                GameObject path = (GameObject)Instantiate(prefab[4], pos[j].transform.position, Quaternion.identity);
                path.transform.parent = collector.transform;
            }
        }

        // Every child is stored and hidden; pref is sized here to hold them all.
        pref = new GameObject[collector.transform.childCount];
        for (int i = 0; i < collector.transform.childCount; i++)
        {
            pref[i] = collector.transform.GetChild(i).gameObject;
            pref[i].gameObject.SetActive(false);
        }
        // A first call at time 0 shows nearby objects right after they were all hidden.
        InvokeRepeating("hid", 0, 0.5f);
    }

    public virtual void collectorObjs()
    { }

    public virtual void hid()
    {
        tt = 2;
        for (int i = 0; i < pref.Length; i++)
        {
            // dist is a shared field overwritten per object; after the loop it holds the last
            // object's distance.
            dist = Vector3.Distance(pref[i].transform.position, hero.transform.position);
            // The threshold is inclusive for hiding: at 11.9 units an object is shown, at 12 it is
            // hidden.
            if (dist >= 12)
                pref[i].gameObject.SetActive(false);
            else
                pref[i].gameObject.SetActive(true);
        }
        tt = 3;
    }
}
