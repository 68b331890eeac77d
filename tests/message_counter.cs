using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Test helper: on a prefab, records each copy made of it under its label; on a scene object,
/// records the cue and end messages that the game sends there.
/// </summary>
public class message_counter : MonoBehaviour {

    public static List<string> heard = new List<string>();
    public static List<message_counter> made = new List<message_counter>();
    public string label;

    void Awake()
    {
        if(label != null)
        {
            heard.Add(label);
            made.Add(this);
        }
    }

    void play_under_heavy_fire()
    {
        heard.Add("cue");
    }

    void game_is_ended(bool is_won)
    {
        heard.Add("end " + is_won);
    }
}
