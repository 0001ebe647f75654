/*
 * Turns the object in world space by single-finger drags, only while the global rotate flag is
 * set.
 */
using UnityEngine;

public class RotateObject : MonoBehaviour {
    private Vector3 delta;
    void Awake () {
    }
    void Update()
    {
        // Rotate object 
        if (!GlobalVariables.gvIsRotate)
            return;
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                delta = Input.GetTouch(0).deltaPosition * 1;
                // Vertical drag turns about world X and horizontal drag about Y, each capped at 50
                // degrees per frame.
                transform.Rotate(Mathf.Clamp(delta.y,-50,50), Mathf.Clamp(-delta.x,-50,50), 0,Space.World);
            }
        }
    }
}
