/*
 * Turns this object toward the player, closing 10% of the remaining angle each frame, so the turn
 * eases out and depends on the frame rate.
 */
using UnityEngine;

public class look_at_player : MonoBehaviour {

   private  Transform player;
	void Start () {
        player = GameObject.FindGameObjectWithTag("Player").transform;
	}
	
	// Update is called once per frame
	void Update () {
        Quaternion rot = Quaternion.LookRotation(player.position - transform.position);
        transform.rotation = Quaternion.Slerp(transform.rotation,rot,0.1f);
	}
}
