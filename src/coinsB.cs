/*
 * Drives a coin spawned by a falling ball. It plays a spawn sound, drifts on a random sideways
 * push, then flies at the collector and adds points when it arrives. Start finds the points
 * display and the collector by name and starts blst. Later, blst removes the Rigidbody and sets
 * gotoTar, and from then on Update moves the coin each frame.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class coinsB : MonoBehaviour
{
    // ===========================================================
    // Public Members
    // ===========================================================

    // Assign in the Scene using the Inspector panel.
    public GameObject p;
    public GameObject tar;
    public GameObject coinSnd;
    public GameObject coin2poinstSnd;
    public bool gotoTar ;

    private Transform myT;

    // ===========================================================
    // Public Methods
    // ===========================================================

    // -----------------------------------------------------------
    // Start runs after the scene is loaded, but before any 
    // Updates have been run.
    // -----------------------------------------------------------
    public virtual void Start()
    {
     
       myT = this.transform;
       p = GameObject.Find("pointsNo");
       tar = GameObject.Find("coinsCollector");
       // Each sound is its own object and is removed after two seconds, whatever it is still
       // playing.
       GameObject snd = (GameObject) Instantiate(coinSnd, transform.position, transform.rotation);
       Destroy(snd, 2);
       StartCoroutine(blst());
    }
    
    // -----------------------------------------------------------
    // Update runs every frame.
    // -----------------------------------------------------------
    public virtual void Update()
    {
        myT.LookAt(tar.transform);
        // Translate is used instead of physics because blst has removed the Rigidbody by the time
        // gotoTar is true. At 25 units per second, a coin 10 units away arrives in about 0.4 s.
        if (gotoTar)
            myT.Translate(Vector3.forward  * Time.deltaTime * 25);
    }

    public virtual IEnumerator blst()
    {
        float xx = Random.Range(-1.5f, 1.5f);
        // The integer overload excludes its upper bound, so zz is -1 or 0.
        int zz = Random.Range(-1, 1);

       GetComponent<Rigidbody>().velocity = new Vector3(xx, 0, zz);

       yield return new WaitForSeconds(Random.Range(0.3f, 0.7f));
       var sphereCollider = GetComponent<SphereCollider>();
      // The collider is enabled only after the drift, so OnTriggerEnter can reach the collector
      // only during the homing phase.
      sphereCollider.enabled = true;
          Destroy(GetComponent<Rigidbody>());
      gotoTar = true;

    }

    public virtual  void OnTriggerEnter  (Collider other ) 
    {
       if (other.gameObject.name == "coinsCollector")

        {
            GameObject snd = (GameObject)Instantiate(coin2poinstSnd, transform.position, transform.rotation);
            Destroy(snd, 2);
          p.SendMessage("plus10");
		Destroy(this.gameObject);

        }
    }
}
