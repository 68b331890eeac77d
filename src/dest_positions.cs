/*
 * Holds an array of destination transforms assigned in the inspector.
 */
using UnityEngine;

public class dest_positions : MonoBehaviour {

    public Transform[] dest_pos;
	void Start () {
	
	}
	
}
