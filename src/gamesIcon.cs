/*
 * Shrinks an icon as it moves away from a target and counter-rotates it against its parent's yaw.
 */
using UnityEngine;

public class gamesIcon : MonoBehaviour
{
    public GameObject tar;
    public float dist;
    public float d;

    public int a;
    public int b;
    public int c;

    void Start()
    {

    }

    void Update()
    {

        //Tracks the distance to the target and adjusts the scale
        dist = Vector3.Distance(tar.transform.position, transform.position);
        // Width and depth become d divided by the distance; for example, d 2 at distance 8 gives
        // 0.25. Height is left unchanged.
        float scale = d / dist;
        Vector3 tempScale = transform.localScale;

        transform.localScale = new Vector3(scale, tempScale.y, tempScale.z);

        float scale1_z = d / dist;
        Vector3 tempScale1_z = transform.localScale;

        transform.localScale = new Vector3(tempScale1_z.x, tempScale1_z.y, scale1_z);

        //This orients the current icon facing the player towards it
        a = (int)transform.parent.transform.eulerAngles.y;
        // c works out to minus the parent's yaw, truncated to whole degrees. A parent at 90 gives
        // a local -90, which cancels the parent's turn.
        b = a * 2;
        c = a - b;
        Quaternion tempQuat = transform.localRotation;
        transform.localRotation = Quaternion.Euler(tempQuat.eulerAngles.x, c, tempQuat.eulerAngles.z);

        //Hard sets a minimum size.
        if (transform.localScale.x < .07f)
        {
            // Keeps width and depth at no less than 0.07 when the icon is far from the target.
            tempScale = transform.localScale;
            transform.localScale = new Vector3(.07f, tempScale.y, tempScale.z);
            tempScale1_z = transform.localScale;
            transform.localScale = new Vector3(tempScale1_z.x, tempScale1_z.y, 0.07f);
        }
    }

}
