/*
 * Flies a helicopter toward a destination from the class_of_trans on the heli_dest_pos object. It
 * then hovers, turns to face the player and tells its weapon to start firing. The destination
 * index comes from my_spawn_id when that is set and in range, and is random otherwise. Speed is an
 * integer from 20 to 37 per second. Destruction through explode or damage increments
 * GameManager.heli_destroyed once, and GameManager compares that count with its limits.
 */
using UnityEngine;
public class heli_controller : MonoBehaviour {

    Transform player;
    bool flying;
    int counter;
    public GameObject weapon;
    public float jet_speed;
    int my_pos_id = -1;
    public GameObject air_strike_explosion;
    void Start () {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        class_of_trans c = GameObject.FindGameObjectWithTag("heli_dest_pos").GetComponent<class_of_trans>();
        int index=0;
        // game_starter sends my_spawn_id right after instantiation, before Start runs. A value of
        // -1 or an out-of-range id picks a random slot.
        if(my_pos_id == -1 || my_pos_id >= c.trasn.Length)
        {
            index = Random.Range(0, c.trasn.Length);
        }else{
            index = my_pos_id;
        }
        temp_target = c.trasn[index];
        flying = true;
        total_health = 24;
        jet_speed = Random.Range(20,38);
        GameObject[] g = GameObject.FindGameObjectsWithTag("Enemy");
        foreach(GameObject g1 in g)
        {
            if(g1 != this.gameObject)
            {
                // Every Enemy-tagged object present at this moment needs a BoxCollider, as does
                // this one. Enemies spawned later are not included.
                Physics.IgnoreCollision(g1.GetComponent<BoxCollider>(),this.GetComponent<BoxCollider>());
            }
        }
	
	}
    bool need_rotation;
	
	void Update ()
    {
        if(flying)
        {
            transform.position = Vector3.MoveTowards(transform.position,temp_target.position, jet_speed * Time.deltaTime);
            transform.LookAt(temp_target.position);
        }else{
            if(need_rotation)
            {
                Quaternion rot = Quaternion.LookRotation(player.position - transform.position);
                // Slerp by 0.06 closes 6% of the remaining angle each frame, so the turn eases out
                // and depends on the frame rate.
                transform.rotation = Quaternion.Slerp(transform.rotation,rot,0.06f);
                Vector3 heading = (player.position - transform.position).normalized;
                float dot_val = Vector3.Dot(heading,transform.forward);
                // A dot product above 0.95 means the heading is within about 18 degrees; the rest
                // is snapped with LookAt.
                if(dot_val > 0.95f)
                {
                    transform.LookAt(player.position);
                    need_rotation = false;
                    if(weapon != null)
                    {
                        weapon.SendMessage("start_firing");
                    }
                }
            }
            return;
        }
        counter++;
        if(counter >= 7)
        {
             float d = Vector3.Distance(transform.position,temp_target.position);
             // Within 10 units of its destination the helicopter stops and turns to the player.
             if(d < 10)
             {
                 flying = false;
                 need_rotation = true;
             }
        }
	
	}

    bool is_destroyed;
    Transform temp_target;
    int total_health;

    public void explode()
    {
        // explode skips the explosion effect that damage spawns, and is_destroyed keeps the kill
        // count from rising twice.
        if(!is_destroyed)
        {
            is_destroyed = true;
            GameManager.heli_destroyed++;
            Destroy(gameObject);
        }
    }

    public void damage(int damage_amount)
    {
        if(is_destroyed)
            return;
        total_health -= damage_amount;
        // Health must drop below zero: with 2-damage player bullets, 24 health takes 13 hits (24
        // to -2).
        if(total_health < 0)
        {
            if(!is_destroyed)
            {
                is_destroyed = true;
                GameManager.heli_destroyed++;
                if(air_strike_explosion != null)
                {
                    Instantiate(air_strike_explosion,transform.position,Quaternion.identity);
                }
                Destroy(gameObject);
            }
        }
    }
    public void my_spawn_id(int id)
    {
        my_pos_id = id;
    }


}
