/*
 * Spins this object around its vertical axis in response to horizontal touch drags.
 */
using UnityEngine;

public class dashBoardRot : MonoBehaviour
{
    private object rightFingerID;
    private Vector2 rightFingerInput;

    private float rotationX;
    public float rotationSpeed;

    void Start()
    {
        rotationSpeed = 20;
    }

    void Update()
    {
        androidFF();
    }

    public void androidFF()
    {
        foreach (UnityEngine.Touch tch in Input.touches)
        {
            // The last touch in the list wins. A moving touch sets the delta and an ended or
            // cancelled one clears it, so a finger held still keeps the last delta and the spin
            // continues.
            if (tch.phase == TouchPhase.Moved)
                rightFingerInput = tch.deltaPosition * Time.deltaTime;
            else if (tch.phase == TouchPhase.Ended || tch.phase == TouchPhase.Canceled)
                rightFingerInput = Vector2.zero;
        }

        rotationX += rightFingerInput.x * rotationSpeed;
        // Slerp clamps 5 to 1, so the rotation snaps straight to the target angle.
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, rotationX, 0), 5f);
    }
}
