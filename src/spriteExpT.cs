/*
 * Plays a short sprite-sheet explosion that faces the Camera object, and removes itself and its
 * material after half a second.
 */
using UnityEngine;
using System;

[Serializable]
public class spriteExpT : MonoBehaviour
{
    public int colCount =  4;
    public int rowCount =  4;
    public int rowNumber =  0;
    public int colNumber =  0;
    public int totalCells =  4;
    public int fps =  10;
    public Vector2 offset;
    public GameObject tar;
    public int index;

    public virtual void Start ()
    {
        index = 0;
        tar = GameObject.Find("Camera");
        Destroy(gameObject,0.5f);
        Destroy(GetComponent<Renderer>().material,0.5f);
    }

    public virtual void Update ()
    {
        SetSpriteAnimation(colCount,rowCount,rowNumber,colNumber,totalCells,fps);
        transform.LookAt(tar.transform);
    }

    public virtual void  SetSpriteAnimation ( int colCount ,   int rowCount ,   int rowNumber ,   int colNumber ,   int totalCells ,   int fps  ){
        // The frame comes from global time, not spawn time, so the first frame shown varies. With
        // fps 10 at Time.time 2.35, index is 23 and 23 % 4 = 3; with 4 columns that is column 3 of
        // row 0, giving offset (0.75, 0.75) at size 0.25.
        index = (int)(Time.time * fps);
        index = index % totalCells;
        Vector2 size =  new Vector2 (1f / colCount, 1f / rowCount);
        int uIndex = index % colCount;
        int vIndex = index / colCount;
        // Rows count down from the top of the texture, since v grows upward.
        offset = new Vector2((uIndex+colNumber) * size.x, (1 - size.y) - (vIndex+rowNumber) * size.y);
        GetComponent<Renderer>().material.SetTextureOffset ("_MainTex",offset);
        GetComponent<Renderer>().material.SetTextureScale ("_MainTex",size);
    }
}
