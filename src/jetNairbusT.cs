/*
 * Flies an enemy jet or airbus back and forth between the startpoint and stoppoint objects while
 * firing at the hBulPoint object. Start picks the behaviour from flags: an airbus launches a
 * missile every 2 seconds, and a jet rolls for a bullet every 0.2 seconds. Update moves the plane
 * forward and turns it toward whichever end point the turn flag selects; touching an end point
 * flips that flag. A heroMissile hit removes the capsule collider and runs shatter, which breaks
 * off the children, spawns a sound and a chute, and destroys the plane.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class jetNairbusT : MonoBehaviour
{
    Transform myTransform;
    public GameObject hero;
    public GameObject controller;
    GameObject startpoint;
    GameObject stoppoint;
    Quaternion targetRot;
    public float dist;
    public GameObject chute;
    int noofChild;
    public GameObject missilePoint;
    public GameObject missile;
    public GameObject bullets;
    public GameObject debriesSNDobj;
    public bool multi;
    public bool iamAirbus;
    public bool iamJet;
    public bool firing;
    bool turn;
    public GameObject firJetSnd;
    public GameObject firAirSnd;
    public GameObject deadSnd;
    int ii;
    public int i;
    public int t;

    public virtual void Start ()
    {
        myTransform = this.transform;
        hero = GameObject.Find("hBulPoint");
        controller = GameObject.Find("controller");
        startpoint = GameObject.Find("startpoint");
        stoppoint = GameObject.Find("stoppoint");
        firing =true;
        turn =false;
        noofChild = transform.childCount;
        if(iamAirbus==true)
            InvokeRepeating("spurnMissile",1.0f,2);
        if(iamJet==true)
            InvokeRepeating("spurnBullets",0f,0.2f);
        if(multi==true)
        {
            ii=5;
        }
        else
        {
            ii=3;
        }
    }

    public virtual void Update ()
    {
        dist= Vector3.Distance(hero.transform.position, myTransform.position);
        if(iamAirbus!=true)
            myTransform.Translate(0,0,10*Time.deltaTime);
        if(iamAirbus==true)
            myTransform.Translate(0,0,2*Time.deltaTime);
        if(!turn)
            targetRot = Quaternion.LookRotation(stoppoint.transform.position-myTransform.position);
        if(turn==true)
            targetRot = Quaternion.LookRotation(startpoint.transform.position-myTransform.position);
        // At 60 fps t is about 0.42, so the plane covers about 42 percent of the remaining turn
        // each frame; Slerp clamps t at 1, so below 25 fps it snaps straight to the target
        // rotation.
        myTransform.rotation = Quaternion.Slerp(myTransform.rotation, targetRot, Time.deltaTime*25);
        if(iamAirbus==true)
            {
                Vector3 pos = myTransform.position;
                pos.y = 14;
                myTransform.position = pos;
            }
    }

    public virtual void  spurnMissile (){
        missilePoint.transform.LookAt(hero.transform.position);
        GameObject bullet=(GameObject)Instantiate(missile,missilePoint.transform.position,missilePoint.transform.rotation);
        bullet.GetComponent<enamyMissileT>().byPlanes=true;
        GameObject snd=(GameObject)Instantiate(firAirSnd,transform.position,transform.rotation);
        Destroy(snd,4);
    }

    public virtual void  spurnBullets (){
        // Random.Range with ints excludes the upper bound, giving 0 to 4 and a 1 in 5 chance; at
        // one roll per 0.2 seconds this averages one shot per second.
        if(UnityEngine.Random.Range(0,5)==2)
            fr();
    }

    public virtual void  fr (){
        missilePoint.transform.LookAt(hero.transform.position);
        Instantiate(bullets,missilePoint.transform.position,missilePoint.transform.rotation);
        GameObject snd=(GameObject)Instantiate(firJetSnd,transform.position,transform.rotation);
        Destroy(snd,1.5f);
    }

    public virtual void OnTriggerEnter ( Collider other  ){
        if( other.gameObject.name=="heroMissile(Clone)"){
            if((other.transform.parent)!=null)
                other.transform.parent=null;
            // Removing the capsule collider stops later missiles from triggering this plane again.
            Destroy(GetComponent<CapsuleCollider>());
            StartCoroutine(shatter());
        }
        if( other.gameObject.name=="stoppoint")
            turn=true;
        if( other.gameObject.name=="startpoint")
            turn=false;
        // Touching heroTail removes the plane outright, with no shatter or chute.
        if(other.gameObject.name=="heroTail")
            Destroy(this.gameObject);
    }

    public float yy;
    public float zz;
    public GameObject co;

    public virtual void  spray (){
        int i = 0;
        // Three coins spawn at x -4.5, each within 1 unit of the plane's y and z.
        while (i<3) {
            yy = UnityEngine.Random.Range((transform.position.y-1),(transform.position.y+1));
            zz = UnityEngine.Random.Range((transform.position.z-1),(transform.position.z+1));
            GameObject coin=(GameObject)Instantiate(co,new Vector3(-4.5f,yy,zz),transform.rotation);
            coin.gameObject.SendMessage("blst");
            if(i==2)
            {
                // Destroy takes effect at the end of the frame, so the loop still finishes this
                // pass.
                Destroy(gameObject);
            }
            i++;
        }
    }

    public virtual IEnumerator shatter (){
        int cnt = 0;
        // noofChild was counted in Start, and planesShatterT detaches each child only in its own
        // Start, which runs later, so the indexes stay valid during this loop.
        while(cnt<noofChild)
        {
            myTransform.GetChild(cnt).gameObject.AddComponent(typeof(planesShatterT));
            cnt++;
        }
        // The 0.2-second pause comes before the death sound, the chute and removal of the plane.
        yield return new WaitForSeconds (0.2f);
        GameObject deadSNDobj=(GameObject)Instantiate(deadSnd,myTransform.position,myTransform.rotation);
        Destroy(deadSNDobj,3);
        Instantiate(chute,myTransform.position,myTransform.rotation);
        Destroy(gameObject);
    }
}
