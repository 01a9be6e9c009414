/*
 * Steers a plane in a loop between the startpoint and stoppoint objects. It flies forward at 10
 * units per second and turns toward stoppoint until it touches it, then toward startpoint until it
 * touches that.
 */
using UnityEngine;
using System;

[Serializable]
public class planePattenT : MonoBehaviour
{
    public bool turn;
    public Quaternion targetRot;
    public int speedLookat;
    GameObject startpoint;
    GameObject stoppoint;
    public GameObject controller;

    public virtual void Start ()
    {
        startpoint = GameObject.Find("startpoint");
        stoppoint = GameObject.Find("stoppoint");
        speedLookat =25;
        turn =false;
        controller = GameObject.Find("controller");
    }

    public virtual void Update ()
    {
        transform.Translate(0,0,10*Time.deltaTime);
        if(!turn)
            targetRot = Quaternion.LookRotation(stoppoint.transform.position-transform.position);
        if(turn==true)
            targetRot = Quaternion.LookRotation(startpoint.transform.position-transform.position);
        // A speedLookat of 25 gives t of about 0.42 at 60 fps; Slerp clamps t at 1, so below 25
        // fps the turn completes in one frame.
        transform.rotation = Quaternion.Slerp(transform.rotation, targetRot, Time.deltaTime*speedLookat);
    }

    public virtual void OnTriggerEnter ( Collider other  ){
        if( other.gameObject.name=="stoppoint")
            turn=true;
        if( other.gameObject.name=="startpoint")
            turn=false;
    }
}
