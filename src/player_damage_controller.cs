/*
 * Accumulates damage to the player, reports it to the ingamegui object as health_changes, and
 * sends player_dead there when the total reaches 100. Selected armour starts the total below zero,
 * so the armour absorbs hits first. After each accepted hit, further damage is ignored for
 * healed_time seconds while the overlay fades. The overlay is then hidden and reset to full alpha.
 */
using UnityEngine;
using System.Collections;

public class player_damage_controller : MonoBehaviour {

    public GUITexture damage_shower_texture;

    float overall_damage;
    bool can_damage;
    bool is_player_dead;
    float r,g,b;
	void Start ()
    {
        int i = PlayerPrefs.GetInt("armour_selected");
        // A missing key reads as 0, which counts here as armour index 0.
        if(i != -1)
        {
           // Armour index i gives a head start of 100 + 20*i. For example, index 2 starts at -140,
           // so 240 damage is needed to kill.
           overall_damage = -(100 + (i * 20));
           int k = PlayerPrefs.GetInt("shield_" + i.ToString());
            // Each round uses up one shield of that index, floored at 0. The selection is then
            // cleared to -1, so the next round starts without armour unless armour is chosen
            // again.
            k--;
           if(k >= 0)
           {
               PlayerPrefs.SetInt("shield_" + i.ToString(),k);
           }else{
               PlayerPrefs.SetInt("shield_" + i.ToString(),0);
           }
           PlayerPrefs.SetInt("armour_selected",-1);

        }else{
           overall_damage = 0;
        }
        can_damage = true;
        if(damage_shower_texture != null)
        {
            damage_shower_texture.enabled = false;
            r = damage_shower_texture.color.r;
            g = damage_shower_texture.color.g;
            b = damage_shower_texture.color.b;
        }
		if(GameObject.FindGameObjectWithTag("ingamegui") != null)
		{
			gui_obj = GameObject.FindGameObjectWithTag("ingamegui");
		}
        level_no = GameManager.level_no;
        // Level 4 gives 1.2 - 0.2 = 1.0 s, and from level 14 onward the clamp holds it at 0.5 s.
        healed_time = 1.2f - ((level_no) * (0.05f));
        healed_time = Mathf.Clamp(healed_time,0.5f,1.2f);
        show_damage();
	}
    int level_no;
    GameObject gui_obj;

    float healed_time;
    void Update()
    {
        if(!can_damage && damage_shower_texture != null && !is_player_dead)
        {
            // Lerp by 0.05 removes 5% of the remaining alpha each frame during the immune window.
            damage_shower_texture.color = new Vector4(r,g,b,Mathf.Lerp(damage_shower_texture.color.a,0,0.05f));
        }
    }

    public void make_damage(float current_damage)
    {
        // Each hit counts as 2 to 4 whatever value is passed, so with no armour at least 25
        // accepted hits are needed.
        current_damage  = Mathf.Clamp(current_damage,2.0f,4.0f);
        if(can_damage && !is_player_dead)
        {
            can_damage = false;
            
            overall_damage += current_damage;
            if(overall_damage >= 100)
            {
                is_player_dead = true;
				if(GameObject.FindGameObjectWithTag("ingamegui") != null)
				{
					GameObject g = GameObject.FindGameObjectWithTag("ingamegui");
					g.SendMessage("player_dead");
				}
                Camera.main.SendMessage("play_player_killed_sound",SendMessageOptions.DontRequireReceiver);
            }
            if(damage_shower_texture != null)
            {
                damage_shower_texture.enabled = true;
            }
            show_damage();
            StartCoroutine(healed());
        }
    }
    public IEnumerator healed()
    {
        yield return new WaitForSeconds(healed_time);

            can_damage = true;
            if(damage_shower_texture != null)
            {
                damage_shower_texture.enabled = false;
                damage_shower_texture.color = new Vector4(r,g,b,1);
            }
    }

    public void show_damage()
    {
		if(gui_obj != null)
		{
			// The integer cast truncates toward zero, so -137.5 is reported as -137.
			gui_obj.SendMessage("health_changes",(int)overall_damage);
		}
    }

    public void use_medic_kit()
    {
        // Clears the damage taken but keeps what is left of the armour below zero.
        overall_damage = Mathf.Min(overall_damage,0);
        show_damage();
    }
}
