/*
 * Tracks a round's kill counts in static fields that the enemy controllers increment, and compares
 * them with per-level limits read from the enemy_spawner in Awake. Start resets the counters on
 * each scene load, while level_no keeps its value and selects the limits. The round ends on a win,
 * on enough helicopters destroyed, or through player_dead. call_game_end stops enemy generation
 * and schedules send_msg_for_game_end once, 0.4 s later, which sends game_is_ended with
 * is_game_status to components on this object.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {


    public static int level_no;

    public static int humvee_destroyed;
    public static int heli_destroyed;
    public static int soldier_killed;
    public static bool waves_completed;

    int counter;
    bool is_game_end;
    int max_humvee,max_heli;
    bool game_end_called;

    int max_jets;
    enemy_spawner enemy_spawn_script;
    [HideInInspector]
    public bool is_game_status;
    void Awake()
    {
       enemy_spawn_script = GameObject.FindGameObjectWithTag("enemy_spawner").GetComponent<enemy_spawner>();
       // level_no must be a valid index into each of the spawner's per-level arrays.
       max_humvee = enemy_spawn_script.number_of_humvees[level_no];
       max_heli = enemy_spawn_script.number_of_helis[level_no];
       max_jets = enemy_spawn_script.number_of_waves[level_no];

    }
	void Start () {
        humvee_destroyed = 0;
        heli_destroyed = 0;
        soldier_killed = 0;
        waves_completed = false;
        is_game_end = false;
        Debug.Log("Gamemanager " + level_no);
	}

	void Update () {
        if(is_game_end)
            return;
        // This branch leaves is_game_status unchanged, so the end message carries whatever value
        // it already has; game_end_called keeps the message to one send.
        if(heli_destroyed >= max_jets)
        {
            call_game_end();
        }


        if(!waves_completed || is_game_end)
        return;
        counter++;
        // The tag search for remaining enemies runs only every sixth frame.
        if(counter >= 6)
        {
            counter = 0;
            GameObject[] g = GameObject.FindGameObjectsWithTag("Enemy");
            if(g.Length <= 0 && humvee_destroyed >= max_humvee && heli_destroyed >= max_heli)
            { 
                //Check whether all destroyed
                is_game_end = true;
                is_game_status = true;
                Debug.Log("user has won the game");
                call_game_end();
                
            }
        }
	}
    public void call_game_end()
    {
        if(!game_end_called)
        {
            game_end_called = true;
            Invoke("send_msg_for_game_end",0.4f);
        }
        // stop_generation runs on every call, even after the message has been scheduled.
        enemy_spawn_script.stop_generation();
    }

    public void send_msg_for_game_end()
    {
        this.gameObject.SendMessage("game_is_ended",is_game_status);
    }

    public void player_dead()
    {
        is_game_status = false;
        // A win found in the 0.4 s before the end message must not turn the loss into a win.
        is_game_end = true;
        call_game_end();
    
    }
}
