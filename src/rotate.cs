using UnityEngine;

public class rotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Ten degrees per frame, so the spin speed depends on the frame rate.
        transform.Rotate(0,10,0);
	}
}
