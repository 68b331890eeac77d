using UnityEngine;
using System.Collections;

/// <summary>
/// Sends the level's humvees and helicopters in waves once the game runs.
/// </summary>
public class enemy_spawner : MonoBehaviour {

    public int[] number_of_humvees;
    public int[] number_of_helis;
    public int[] number_of_waves;
    public GameObject humvee_prefab;
    public GameObject heli_prefab;
    public float wave_interval = 8;

    bool is_stopped;

    IEnumerator Start()
    {
        int level_no = GameManager.level_no;
        int waves = number_of_waves[level_no];
        int humvees_left = number_of_humvees[level_no];
        int helis_left = number_of_helis[level_no];
        class_of_trans spawn_pos_script = GameObject.FindGameObjectWithTag("humvee_spawn_pos").GetComponent<class_of_trans>();
        for(int wave = 0; wave < waves; wave++)
        {
            // Scaled time: nothing comes while the briefing pauses the game.
            yield return new WaitForSeconds(wave_interval);
            if(is_stopped)
                yield break;
            // Each wave takes its share of what is left, so the last wave brings the rest.
            int humvees = humvees_left / (waves - wave);
            int helis = helis_left / (waves - wave);
            humvees_left -= humvees;
            helis_left -= helis;
            for(int i = 0; i < humvees; i++)
            {
                int id = Random.Range(0,spawn_pos_script.trasn.Length);
                GameObject g = (GameObject)Instantiate(humvee_prefab,spawn_pos_script.trasn[id].position,Quaternion.identity);
                g.SendMessage("set_spawn_id",id);
            }
            for(int i = 0; i < helis; i++)
            {
                // Helicopters come from the spawner's own position.
                GameObject g = (GameObject)Instantiate(heli_prefab,transform.position,Quaternion.identity);
                g.SendMessage("my_spawn_id",i);
            }
        }
        GameManager.waves_completed = true;
    }

    public void stop_generation()
    {
        is_stopped = true;
    }
}
