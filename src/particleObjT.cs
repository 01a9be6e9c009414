/*
 * Moves a particle object toward negative z and loops it back to a start depth chosen from the
 * interScene object's scene value: 300, 600, 900, or 1200 for scene 4 and up. Start places it and
 * sets a velocity of -100 on z. FixedUpdate then pushes it with a force of 150 along its own
 * forward axis every physics step. Once z drops below zero, Update returns it to the same depth.
 */
using UnityEngine;
using System;

[Serializable]
public class particleObjT : MonoBehaviour
{
    public GameObject controller;
    public GameObject interScene;
    public int scene;
    public Transform myT;

    public virtual void Start ()
    {
        myT = this.transform;
        controller = GameObject.Find("controller");
        interScene = GameObject.Find("interScene");
        // An interScene object carrying interSceneT must exist, or Start fails before the velocity
        // is set.
        scene = interScene.GetComponent<interSceneT>().scene;
        if(scene == 1)
        {
            Vector3 pos = myT.position;
            pos.z = 300;
            myT.position = pos;
        }
        if(scene == 2)
        {
            Vector3 pos = myT.position;
            pos.z = 600;
            myT.position = pos;
        }
        if(scene == 3)
        {
            Vector3 pos = myT.position;
            pos.z = 900;
            myT.position = pos;
        }
        if(scene >= 4)
        {
            Vector3 pos = myT.position;
            pos.z = 1200;
            myT.position = pos;
        }
        GetComponent<Rigidbody>().velocity=new Vector3(0,0,-100);
    }

    public virtual void  FixedUpdate (){
        GetComponent<Rigidbody>().AddForce(myT.forward*150);
    }

    public virtual void Update ()
    {
        // Scene values below 1 match no branch, so the object is never placed or reset.
        if(!(transform.position.z >= 0))
        {
            if(scene == 1)
            {
                Vector3 pos = myT.position;
                pos.z = 300;
                myT.position = pos;
            }
            if(scene == 2)
            {
                Vector3 pos = myT.position;
                pos.z = 600;
                myT.position = pos;
            }
            if(scene == 3)
            {
                Vector3 pos = myT.position;
                pos.z = 900;
                myT.position = pos;
            }
            if(scene >= 4)
            {
                Vector3 pos = myT.position;
                pos.z = 1200;
                myT.position = pos;
            }
        }
    }
}
