/*
 * Holds the transforms that helicopters and humvees pick their destinations from.
 */
using UnityEngine;

public class class_of_trans : MonoBehaviour {

    public Transform[] trasn;
	void Start () {
	
	}
	
}
