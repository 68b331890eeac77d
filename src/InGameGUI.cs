using UnityEngine;
using System.Collections;

/// <summary>
/// In-game HUD: health and coins while playing, the result after the game ends.
/// </summary>
public class InGameGUI : MonoBehaviour {

    // -1 during the briefing, 0 while playing, 1 after a win, 2 after a loss.
    [HideInInspector]
    public int Mode;
    [HideInInspector]
    public bool can_fire;

    int health = 100;
    int coins;
    private float native_width = 1280;
    private float native_height = 800;

    void Start()
    {
        coins = PlayerPrefs.GetInt("total_coins");
    }

    public IEnumerator permit_to_fire()
    {
        // The tap that starts the game must not fire.
        yield return new WaitForSeconds(0.5f);
        can_fire = true;
    }

    public void health_changes(int overall_damage)
    {
        health = 100 - overall_damage;
    }

    public void coins_increased()
    {
        coins = PlayerPrefs.GetInt("total_coins");
    }

    public void game_is_ended(bool is_won)
    {
        Mode = is_won ? 1 : 2;
    }

    void OnGUI()
    {
        GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0), Quaternion.identity, new Vector3(Screen.width/native_width,Screen.height/native_height, 1));
        if(Mode == 0)
        {
            GUI.Label(new Rect(20,20,300,40),"Health " + health);
            GUI.Label(new Rect(20,60,300,40),"Coins " + coins);
        }else if(Mode > 0)
        {
            GUI.Label(new Rect(440,380,400,40),Mode == 1 ? "Mission complete" : "Mission failed");
        }
    }
}
