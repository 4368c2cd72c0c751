/*
 * Turns its object about the Y axis each frame, either by a horizontal mouse drag or by 5 degrees
 * per frame while a rotate button of UIARCanvasController is held.
 */
using UnityEngine;

public class rotateOnDrag : MonoBehaviour
{
    bool bMouseDown;
    bool bFirstMouseDown;

    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (Input.GetMouseButtonDown(0))
        {
            if (!bMouseDown)
            {
                bMouseDown = true;
                bFirstMouseDown = true;
            }
        }
        else
        if (Input.GetMouseButtonUp(0))
        {
            bMouseDown = false;
        }

        if (bMouseDown)
        {
            float axis = Input.GetAxis("Mouse X");

            // The frame of the press is skipped; later frames turn by -5 times the Mouse X axis,
            // so an axis value of 0.4 turns the object -2 degrees.
            if (bFirstMouseDown == false)
            {
                float angle = axis * 5;
                transform.Rotate(0, -angle, 0);
            }
        }

        bFirstMouseDown = false;

        // Left wins when both flags are set.
        if (UIARCanvasController.bRotateLeft)
        {
            transform.Rotate(0, 5, 0);
        }
        else
        if (UIARCanvasController.bRotateRight)
        {
            transform.Rotate(0, -5, 0);
        }
    }
}
