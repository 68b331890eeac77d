/*
 * Moves a player bullet straight to its target at 200 units per second. It sends damage 2 to the
 * first Enemy-tagged collider it enters and then destroys itself.
 */
using UnityEngine;

public class player_bullet_mover : MonoBehaviour {

    [HideInInspector]
	public Vector3 target;
	void Start ()
    {
        // A zero target means none was assigned, so the bullet is removed at once; otherwise it
        // lasts at most 2 seconds.
        if(target == Vector3.zero)
        {
            Destroy(this.gameObject);
        }
        Destroy(this.gameObject,2);
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(transform.position == target)
        {
            Destroy(this.gameObject);
        }
        transform.position = Vector3.MoveTowards(transform.position,target,200 * Time.deltaTime);
	}
    void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Enemy"))
        {
            other.SendMessage("damage",2);
            Destroy(this.gameObject);
        }
    }
}
