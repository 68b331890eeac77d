/*
 * Drives a humvee with a NavMeshAgent to an end point from the class_of_trans on humvee_end_pos.
 * It stops within a random 5 to 14 units of that point and tells its weapon to start firing. The
 * end index comes from set_spawn_id when that is set and in range, and is random otherwise.
 * Destruction through explode or damage increments GameManager.humvee_destroyed once and can leave
 * a wreck prefab with the same rotation.
 */
using UnityEngine;
public class humvee_controller : MonoBehaviour {


    class_of_trans start_pos_script, end_pos_script;
    NavMeshAgent agent;

    int max_start_pos,max_end_pos;
    bool is_moving;
    Vector3 target_point;
    int counter;
    float stopping_distance;

    int total_health = 100;
    bool is_destroyed;

    public GameObject weapon;
    public GameObject destroyed_car;
    public GameObject air_strike_explosion;
    int my_pos_id = -1;
	void Start () {
        is_destroyed = false;
        start_pos_script = GameObject.FindGameObjectWithTag("humvee_spawn_pos").GetComponent<class_of_trans>();
        end_pos_script = GameObject.FindGameObjectWithTag("humvee_end_pos").GetComponent<class_of_trans>();

        max_start_pos = start_pos_script.trasn.Length;
        max_end_pos = end_pos_script.trasn.Length;

        agent = this.gameObject.GetComponent<NavMeshAgent>();

        int index1 = 0;
        // Valid ids run from 0 to max_end_pos - 1, and -1 is the unset value.
        if(my_pos_id == -1 || my_pos_id >= max_end_pos)
        {
            index1 = Random.Range(0, max_end_pos);

        }
        else{
            index1 = my_pos_id;
        }
        agent.SetDestination(end_pos_script.trasn[index1].position);
        target_point = end_pos_script.trasn[index1].position;
        // Float Random.Range gives a speed between 7 and 9.
        agent.speed = Random.Range(7.0f,9.0f);
        is_moving = true;
        // Integer Random.Range(5,15) gives 5 to 14, stored as a float.
        stopping_distance = Random.Range(5,15);
	}
	void Update () {
        if(is_moving)
        {
            counter++;
            if(counter >= 5)
            {
                counter = 0;
                float d = Vector3.Distance(transform.position,target_point);
                // The distance is measured in a straight line and checked every fifth frame, so
                // the stop can come a few frames after the threshold is crossed.
                if(d <= stopping_distance)
                {
                    agent.Stop();
                    is_moving = false;
                    if(weapon != null)
                    {
                        weapon.SendMessage("start_firing");
                    }
                }
            }
        }
	}

    public void explode()
    {
        if(!is_destroyed)
        {
            is_destroyed = true;
            GameManager.humvee_destroyed++;
            if(destroyed_car != null)
            {
                GameObject t = (GameObject)Instantiate(destroyed_car,transform.position,Quaternion.identity);
                // Copying localEulerAngles makes the wreck face the way the vehicle did.
                t.transform.localEulerAngles = transform.localEulerAngles;
                Destroy(gameObject);
            }
            else{
                Destroy(gameObject);
            }
            
        }
    }

    public void damage(int damage_amount)
    {
        if(is_destroyed)
        {
            return;
        }
        total_health -= damage_amount;
        // With 100 health and 2-damage player bullets, 51 hits are needed to drop below zero (100
        // to -2).
        if(total_health < 0)
        {
              if(!is_destroyed)
            {
                is_destroyed = true;
                GameManager.humvee_destroyed++;
                if(destroyed_car != null)
                {
                GameObject t = (GameObject)Instantiate(destroyed_car,transform.position,Quaternion.identity);
                t.transform.localEulerAngles = transform.localEulerAngles;
                if(air_strike_explosion != null)
                {
                    Instantiate(air_strike_explosion,transform.position,Quaternion.identity);
                }
                Destroy(gameObject);
            }
            else{
                if(air_strike_explosion != null)
                {
                    Instantiate(air_strike_explosion,transform.position,Quaternion.identity);
                }
                Destroy(gameObject);
            }
              }
        }

    }

    public void set_spawn_id(int id)
    {
        my_pos_id = id;
    }
}
