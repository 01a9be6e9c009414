/*
 * Drives the player's walking launcher. It moves forward at 4 units per second, fires a missile at
 * the clicked point, and moves the target marker wherever a new touch lands. Update keeps the
 * barrel aimed within a narrow pitch range and plays the shoot animation, which shoot2walk
 * switches back to walk after 0.4 seconds. OnTriggerEnter sorts colliders by name, then spawns hit
 * effects and sends score, shake, win and spawn messages to the gui, camera and controller
 * objects. blastMe swaps the body for its shattered copy and, two seconds later, sets the
 * controller's winOrlose to 2.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class heroT : MonoBehaviour
{
    public GameObject controller;
    public Rigidbody missile;
    public GameObject muzzle;
    public GameObject launcherPlace;
    public GameObject barrel;
    public Transform barrelTarget;
    public GameObject body;
    public GameObject shatter;
    public GameObject stopper;
    public GameObject target;
    GameObject cam;
    Transform myTransform;
    RaycastHit hit =  new RaycastHit();
    public GameObject gui;
    public GameObject missileSND;
    public GameObject bulletHit;
    public GameObject missileHit;

    public virtual void Start ()
    {
        gui = GameObject.Find("gui");
        target = GameObject.Find("target");
        cam = GameObject.Find("Camera");
        controller = GameObject.Find("controller");
        GetComponent<Animation>().Play("walk");
        body.gameObject.SetActive(true);
        shatter.gameObject.SetActive(false);
        myTransform = this.transform;
    }

    public virtual void Update ()
    {
        androidF();
        // Pressing the a key runs the destruction sequence directly.
        if(Input.GetKeyDown("a"))
            StartCoroutine(blastMe());
        // LookAt runs only while the barrel's x angle is at most 5 or at least 100, and a result
        // in between is snapped to 4. For example 30 becomes 4, while 3 and 350 stay, since
        // localEulerAngles reports 0 to 360 and 350 is a 10-degree tilt the other way.
        if(barrel.transform.localEulerAngles.x <= 5 || barrel.transform.localEulerAngles.x >= 100)
            barrel.transform.LookAt(barrelTarget);
        if(!(barrel.transform.localEulerAngles.x <= 5))
            if(!(barrel.transform.localEulerAngles.x >= 100))
                {
                    Vector3 angles = barrel.transform.localEulerAngles;
                    angles.x = 4;
                    barrel.transform.localEulerAngles = angles;
                }
        myTransform.Translate(0,0,4*Time.deltaTime);
        // Firing needs timeScale exactly 1, so a paused game with timeScale 0 ignores clicks.
        if(Input.GetMouseButtonDown(0) && Time.timeScale==1)
            {
                GetComponent<Animation>().Play("shoot");
                Vector3 pos = Input.mousePosition;
                Ray cameraRay = Camera.main.ScreenPointToRay(pos);
                RaycastHit hit =  new RaycastHit();
                // Only layers 9 and 11 within 500 units count; on a miss hit.point stays at the
                // zero vector, so the target moves to the world origin.
                Physics.Raycast(cameraRay, out hit, 500, (1 << 9) | (1 << 11));
                Vector3 hitPos = hit.point;
                target.transform.position = hitPos;
                Rigidbody hMissile=(Rigidbody)Instantiate(missile,launcherPlace.transform.position,launcherPlace.transform.rotation);
                GameObject snd=(GameObject)Instantiate(missileSND,transform.position,transform.rotation);
                Destroy(snd,2);
                // The missile is aimed at the target marker, then given 65 units per second along
                // that facing.
                hMissile.transform.LookAt(target.transform.position);
                hMissile.GetComponent<Rigidbody>().velocity=hMissile.transform.forward*65;
                GameObject element1=(GameObject)Instantiate(muzzle,launcherPlace.transform.position,launcherPlace.transform.rotation);
                element1.transform.parent = hMissile.transform;
                // Each shot starts its own timer, so rapid clicks queue several returns to walk.
                StartCoroutine(shoot2walk());
            }
    }

    public virtual IEnumerator  shoot2walk (){
        yield return new WaitForSeconds (0.4f);
        GetComponent<Animation>().Play("walk");
    }

    /// <summary>
    /// Each began touch casts from its own finger's position.
    /// </summary>
    public virtual void  androidF (){
        if( Input.touches.Length <= 0 ) return;
        for( int fingerCount = 0; fingerCount < Input.touchCount; fingerCount++ ) {
            if(Input.GetTouch (fingerCount).phase == TouchPhase.Began ) {
                Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(fingerCount).position);
                // On a frame where the ray misses, the shared hit field keeps its last value, so
                // the target returns to the previous hit point.
                Physics.Raycast(ray, out hit);
                Vector3 pos = hit.point;
                target.transform.position = pos;
            }
        }
    }

    public virtual void OnTriggerEnter ( Collider other  ){
        // Names include the (Clone) suffix Unity gives instantiated copies, so these checks match
        // spawned enemy shots.
        if(other.gameObject.name == "missileEnemy(Clone)")
        {
            GameObject missileHitF=(GameObject)Instantiate(missileHit,transform.position,transform.rotation);
            Destroy(missileHitF,2);
            gui.SendMessage("minus10");
            cam.SendMessage("Shake");
        }
        if(other.gameObject.name == "bulletEnemy(Clone)")
        {
            GameObject bulletHitF=(GameObject)Instantiate(bulletHit,transform.position,transform.rotation);
            Destroy(bulletHitF,2);
            gui.SendMessage("minus2");
        }
        if(other.gameObject.name == "checkPostEnd"){
            controller.SendMessage("winF");
        }
        // Numbered markers are destroyed on contact, so each spawn request is sent once; 100 to
        // 300 call jetInstan, and each later group of three calls another spawner.
        if(other.gameObject.name == "100" || other.gameObject.name == "200" || other.gameObject.name == "300"){
            controller.SendMessage("jetInstan");
            Destroy(other.gameObject);
        }
        if(other.gameObject.name == "400" || other.gameObject.name == "500" || other.gameObject.name == "600"){
            controller.SendMessage("jetMultiHitsInstan");
            Destroy(other.gameObject);
        }
        if(other.gameObject.name == "700" || other.gameObject.name == "800" || other.gameObject.name == "900"){
            controller.SendMessage("jetPatternInstan");
            Destroy(other.gameObject);
        }
        if(other.gameObject.name == "1000" || other.gameObject.name == "1100" || other.gameObject.name == "1200"){
            controller.SendMessage("airbusInstan");
            Destroy(other.gameObject);
        }
        if(other.gameObject.name == "healthCube")
            Destroy(other.gameObject);
    }

    public virtual IEnumerator blastMe (){
        body.gameObject.SetActive(false);
        shatter.gameObject.SetActive(true);
        // With no shard children nothing happens, and winOrlose is not set.
        if(shatter.transform.childCount > 0)
        {
            int cnt =0;
            while(cnt<shatter.transform.childCount)
            {
                shatter.transform.GetChild(cnt).gameObject.AddComponent(typeof(heroShatterT));
                cnt++;
            }
            // The 2-second wait lets the shards fly before the controller's winOrlose is set.
            yield return new WaitForSeconds (2);
            controller.GetComponent<controllerT>().winOrlose = 2;
        }
    }

    /// <summary>
    /// Sets the walk and shoot clips to half speed when the hero is created.
    /// </summary>
    public virtual void Awake ()
    {
        GetComponent<Animation>()["walk"].speed=0.5f;
        GetComponent<Animation>()["shoot"].speed=0.5f;
    }
}
