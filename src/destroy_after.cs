using UnityEngine;

public class destroy_after : MonoBehaviour {

    public int destroy_time = 2;
	// Use this for initialization
	void Start () {
        // Removes this object destroy_time seconds after it starts.
        Destroy(gameObject,destroy_time);
	}
	
}
