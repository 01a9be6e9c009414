/*
 * Lets a finger drag the object named hero, and every frame pins this object's position and
 * rotation after movement has run. Update raycasts the first touch against layer 10 only. While
 * that finger moves over the hero, it moves the hit rigidbody's transform to the touch point.
 * LateUpdate forces x to 7 and y to 1.35, zeroes the x and z components of the camera's rotation
 * quaternion, and resets this object's rotation.
 */
using UnityEngine;
using System;

[Serializable]
public class heroMoveT : MonoBehaviour
{
    public GameObject cam;
    public Quaternion camR;

    public virtual void Start ()
    {
        cam = GameObject.Find("Camera");
        camR = Quaternion.Euler(cam.transform.localEulerAngles.x,cam.transform.localEulerAngles.y,cam.transform.localEulerAngles.z);
    }

    public virtual void Update ()
    {
        if(Input.touchCount > 0)
        {
            float X = Input.GetTouch(0).position.x;
            // The z of 5 is the distance from the camera that ScreenToWorldPoint uses, so the
            // dragged object lands 5 units in front of the main camera.
            Vector3 v = new Vector3(X,Input.GetTouch(0).position.y,5);
            RaycastHit hit =  new RaycastHit();
            Ray cameraRay = Camera.main.ScreenPointToRay(v);
            Vector3 wldPos = new Vector3 ();
            Touch T = new Touch();
            T = Input.GetTouch(0);
            if (Physics.Raycast(cameraRay, out hit, Mathf.Infinity, 1 << 10) && hit.collider.gameObject.name == "hero" && T.phase == TouchPhase.Moved)
            {
                wldPos = Camera.main.ScreenToWorldPoint(v);
                hit.rigidbody.transform.position = wldPos;
            }
        }
    }

    public virtual void LateUpdate ()
    {
        Vector3 pos = transform.position;
        pos.x = 7;
        transform.position = pos;

        pos = transform.position;
        pos.y = 1.35f;
        transform.position = pos;

        Quaternion tempQ = cam.transform.rotation;
        tempQ.x = 0;
        cam.transform.rotation = tempQ;

        Quaternion tempQ1 = cam.transform.rotation;
        tempQ1.z = 0;
        cam.transform.rotation = tempQ1;

        transform.rotation = Quaternion.identity;
    }
}
