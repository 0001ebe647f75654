using UnityEngine;

public class ItemRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Spins 30 degrees per second around Y, independent of frame rate.
        transform.Rotate(0, Time.deltaTime * 30, 0);
	}
}
