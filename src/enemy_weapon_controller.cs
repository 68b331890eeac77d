/*
 * Aims an enemy weapon at the player's start position and fires projectiles at it. Firing begins
 * 0.5 s after Start through start_firing, or earlier once a distance check every fifth frame finds
 * the player within min_distance. While the InGameGUI Mode is not 0, the weapon neither turns nor
 * fires. Units with has_rocket use can_fire_change to switch between rockets at a 3 s interval and
 * bullets at fire_rate. Projectiles get a jittered target and move themselves through
 * enemy_bullet_mover.
 */
using UnityEngine;

public class enemy_weapon_controller : MonoBehaviour
{

    private Transform player;
    private Vector3 player_pos;
    private int counter;
    private bool can_fire;
    private float next_fire_time;
    private float simple_fire_rate;
    private float rocket_fire_rate;

    private bool fire_rocket_on;
    private int number_of_fire;

    private InGameGUI gui_script;
    private int bullet_counter;


    public float fire_rate = 0.04f;
    public float min_distance;
    public GameObject bullet_prefab;
    public Transform bullet_pos;
    public bool has_rocket;
    public GameObject rocket_prefab;
    void Start()
    {
        //Get the targets
        player = GameObject.FindGameObjectWithTag("Player").transform;
        // The position is captured once, so aiming and bullet targets use this snapshot, not where
        // the player is later.
        player_pos = player.position;
        if(has_rocket)
        {
            simple_fire_rate = fire_rate;
            rocket_fire_rate = 3.0f;
            int r = Random.Range(0,2);
            fire_rocket_on = true;
            // next_fire_time starts at 0, so the first rocket waits until Time.time exceeds 3.
            fire_rate = rocket_fire_rate;
        }
        gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
        Invoke("start_firing",0.5f);

    }
    void Update()
    {
        if(gui_script.Mode != 0)
            return;
        transform.LookAt(player_pos);
        if(!can_fire)
        {
            counter++;
            if(counter >= 5)
            {
                counter = 0;
                float d = Vector3.Distance(player.transform.position,transform.root.gameObject.transform.position);
                if(d < min_distance)
                {
                    can_fire = true;
                }
            }
        }else{
            shoot();
        }
    }

    public void shoot()
    {
        if(!has_rocket)
        {
            // A shot fires when more than fire_rate seconds have passed since the last one. With
            // 0.04 that allows at most about 25 shots per second, and never more than one per
            // frame.
            if(Time.time > next_fire_time + fire_rate)
            {
                next_fire_time = Time.time;
                GameObject temp = Instantiate(bullet_prefab,bullet_pos.position,Quaternion.identity) as GameObject;
                enemy_bullet_mover c = temp.GetComponent<enemy_bullet_mover>();
                // Integer Random.Range excludes the upper bound, so x and y are offset by 0 to 3
                // units and z is exact.
                c.target = new Vector3(player_pos.x + Random.Range(0,4), player_pos.y + Random.Range(0,4),player_pos.z);
            }
        }
        else{
            //has rocket
            if(!fire_rocket_on)
            {
                if(Time.time > next_fire_time + fire_rate)
                {
                    next_fire_time = Time.time;
                    GameObject temp = Instantiate(bullet_prefab,bullet_pos.position,Quaternion.identity) as GameObject;
                    enemy_bullet_mover c = temp.GetComponent<enemy_bullet_mover>();
                    c.target = new Vector3(player_pos.x + Random.Range(0,4), player_pos.y + Random.Range(0,4),player_pos.z);
                    number_of_fire++;
                    can_fire_change(50);
                    bullet_counter++;
                    // bullet_counter never resets, so the camera gets the heavy-fire message only
                    // for this unit's first bullet.
                    if(bullet_counter == 1)
                    {
                        Camera.main.SendMessage("play_under_heavy_fire",SendMessageOptions.DontRequireReceiver);
                    }
                }
            }else{
               if(Time.time > next_fire_time + fire_rate)
                {
                    next_fire_time = Time.time;
                    GameObject temp = Instantiate(rocket_prefab,bullet_pos.position,Quaternion.identity) as GameObject;
                    enemy_bullet_mover c = temp.GetComponent<enemy_bullet_mover>();
                    c.target = new Vector3(player_pos.x + Random.Range(0,4), player_pos.y + Random.Range(0,4),player_pos.z);
                    // Rockets are turned to face their target, while bullets keep the identity
                    // rotation.
                    temp.transform.LookAt(c.target);
                    number_of_fire++;
                    can_fire_change(1);
                }
                
            }
        }
    }

    public void start_firing()
    {
        can_fire = true;
    }


    /// <summary>
    /// Once number_of_fire reaches max it is reset and the unit switches between rockets at the
    /// rocket rate and bullets at the simple rate.
    /// </summary>
    public void can_fire_change(int max)
    {
        if(number_of_fire >= max)
        {
            number_of_fire = 0;
            fire_rocket_on = !fire_rocket_on;
            // Example: one rocket with can_fire_change(1) switches to bullets at simple_fire_rate,
            // and 50 bullets later it switches back to the 3 s rocket rate.
            fire_rate = fire_rocket_on ? rocket_fire_rate : simple_fire_rate;
        }
    }
}
