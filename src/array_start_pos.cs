/*
 * Scene data for one level's environment: enemy spawn transforms, enemy prefab indexes read by
 * game_starter, and a player start that Awake applies.
 */
using UnityEngine;

public class array_start_pos : MonoBehaviour {


    public Transform[] array_enemy_pos;
    public int[] level_elements;
    public Transform player_start_pos;

    public Vector3 rot_x_limits = new Vector3(-360.0f,360.0f,0.0f);

    void Awake()
    {
        GameObject g = GameObject.FindGameObjectWithTag("Player");
        g.transform.position = player_start_pos.position;
    }
	void Start () {
	
	}
}
