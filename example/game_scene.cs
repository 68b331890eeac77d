using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game scene (scene 1) as the Unity editor would hold it, built from the game's classes, and
/// the engine's part of playing it: frames, the player's finger and the labels the screen shows.
/// Art is a blank placeholder.
/// </summary>
public static class game_scene {

    static List<string> shown = new List<string>();

    static Vector3 v(float x, float y, float z)
    {
        return new Vector3(x,y,z);
    }

    // A root waits inactive, as a prefab does, until its fields are set.
    static GameObject make(string name, string tag = "Untagged", Transform parent = null, Vector3 local = default)
    {
        GameObject g = new GameObject(name);
        g.tag = tag;
        if(parent == null)
        {
            g.SetActive(false);
        }
        g.transform.parent = parent;
        g.transform.localPosition = local;
        return g;
    }

    static void box(GameObject g, Vector3 size, bool is_trigger)
    {
        BoxCollider c = g.AddComponent<BoxCollider>();
        c.size = size;
        c.isTrigger = is_trigger;
    }

    static Transform[] children(GameObject parent, Vector3[] points)
    {
        Transform[] t = new Transform[points.Length];
        for(int i = 0; i < points.Length; i++)
        {
            t[i] = make(parent.name + "_" + i, "Untagged", parent.transform, points[i]).transform;
        }
        return t;
    }

    static GameObject points(string tag, params Vector3[] p)
    {
        GameObject g = make(tag, tag);
        g.AddComponent<class_of_trans>().trasn = children(g, p);
        return g;
    }

    static GameObject bullet(string name)
    {
        GameObject g = make(name);
        box(g, Vector3.one, true);
        return g;
    }

    static GameObject gun(GameObject parent, GameObject bullet_prefab, GameObject rocket_prefab)
    {
        GameObject g = make("gun", "Untagged", parent.transform, v(0,1,2));
        enemy_weapon_controller w = g.AddComponent<enemy_weapon_controller>();
        w.bullet_prefab = bullet_prefab;
        w.bullet_pos = g.transform;
        w.fire_rate = 0.2f;
        w.min_distance = 150;
        w.has_rocket = rocket_prefab != null;
        w.rocket_prefab = rocket_prefab;
        return g;
    }

    static GameObject level(string name, int[] level_elements, Vector3 start, params Vector3[] enemies)
    {
        GameObject env = make(name);
        array_start_pos s = env.AddComponent<array_start_pos>();
        s.level_elements = level_elements;
        s.player_start_pos = make("player_start", "Untagged", env.transform, start).transform;
        s.array_enemy_pos = children(env, enemies);
        return env;
    }

    /// <summary>Loads the scene for GameManager.level_no and sends OnLevelWasLoaded(1).</summary>
    public static void load()
    {
        Engine.Reset();
        shown.Clear();

        GameObject explosion = make("explosion");
        explosion.AddComponent<destroy_after>();
        GameObject wreck = make("humvee_wreck");
        GameObject enemy_bullet = bullet("enemy_bullet");
        enemy_bullet.AddComponent<enemy_bullet_mover>().damage = 3;
        GameObject rocket = bullet("enemy_rocket");
        rocket.AddComponent<enemy_bullet_mover>().damage = 10;
        GameObject player_bullet = bullet("player_bullet");
        player_bullet.AddComponent<player_bullet_mover>();

        GameObject heli = make("helicopter", "Enemy");
        box(heli, v(6,4,10), false);
        heli_controller hc = heli.AddComponent<heli_controller>();
        hc.weapon = gun(heli, enemy_bullet, null);
        hc.air_strike_explosion = explosion;
        make("rotor", "Untagged", heli.transform, v(0,3,0)).AddComponent<rotate>();

        GameObject humvee = make("humvee", "Enemy");
        box(humvee, v(4,3,6), false);
        humvee.AddComponent<NavMeshAgent>();
        humvee_controller hv = humvee.AddComponent<humvee_controller>();
        hv.weapon = gun(humvee, enemy_bullet, rocket);
        hv.destroyed_car = wreck;
        hv.air_strike_explosion = explosion;
        make("turret", "Untagged", humvee.transform, v(0,2,0)).AddComponent<look_at_player>();

        GameObject env1 = level("level_1", new int[]{0,1}, v(0,2,0), v(0,30,150), v(-20,0,160));
        GameObject env2 = level("level_2", new int[]{1}, v(10,2,0), v(20,0,160));

        // The player, with the camera and the gun on it, so that array_start_pos moves them together.
        GameObject player = make("player", "Player", null, v(0,2,-50));
        box(player, v(8,8,8), false);
        player.AddComponent<player_start>().mission_start_transform = new Transform[]{ env1.transform.GetChild(0), env2.transform.GetChild(0) };
        player.AddComponent<player_damage_controller>().damage_shower_texture = player.AddComponent<GUITexture>();
        GameObject cam = make("main_camera", "MainCamera", player.transform);
        cam.AddComponent<Camera>();
        ingame_music music = cam.AddComponent<ingame_music>();
        music.clip1 = new AudioClip();
        music.clip2 = new AudioClip();
        music.GetComponent<AudioSource>().clip = music.clip1;
        cam.AddComponent<purchase_succeeded>();
        GameObject weapon = make("gun", "weapon_controller", player.transform, v(1,-1,1));
        WeaponController wc = weapon.AddComponent<WeaponController>();
        wc.bullet_prefab = player_bullet;
        wc.muzzle = make("muzzle", "Untagged", weapon.transform, v(0,0,1)).transform;
        weapon.AddComponent<play_animation>().start_angle = v(30,0,0);

        GameObject spawn_pos = points("humvee_spawn_pos", v(-30,0,170), v(30,0,170));
        GameObject end_pos = points("humvee_end_pos", v(-12,0,80), v(12,0,85));
        GameObject heli_pos = points("heli_dest_pos", v(-15,12,90), v(15,14,100), v(0,18,110));

        // Helicopters of the waves come from the spawner's position.
        GameObject spawner = make("enemy_spawner", "enemy_spawner", null, v(0,40,200));
        enemy_spawner es = spawner.AddComponent<enemy_spawner>();
        es.number_of_humvees = new int[]{2,2,1};
        es.number_of_helis = new int[]{1,1,1};
        es.number_of_waves = new int[]{3,3,1};
        es.humvee_prefab = humvee;
        es.heli_prefab = heli;

        GameObject gui = make("ingamegui", "ingamegui");
        gui.AddComponent<InGameGUI>();
        GameObject gui_btns = make("gui_btns");

        GameObject starter = make("game_starter");
        game_starter gs = starter.AddComponent<game_starter>();
        Transform env_pos = make("level_pos", "Untagged", starter.transform).transform;
        gs.env_array = new GameObject[]{ null, env1, env2 };
        gs.env_array_pos = new Transform[]{ null, env_pos, env_pos };
        gs.prefabs_enemy_objs = new GameObject[]{ heli, humvee };
        gs.skin = new GUISkin { customStyles = new GUIStyle[]{ new GUIStyle(), new GUIStyle() } };
        gs.touch_to_start = new GUIStyle();
        gs.statement_bg = new Texture2D();
        gs.gui_btns = gui_btns;

        foreach(GameObject g in new GameObject[]{ player, spawn_pos, end_pos, heli_pos, spawner, gui, gui_btns, starter })
        {
            g.SetActive(true);
        }
        // Script execution order: GameManager reads the level's counts after game_starter has
        // settled the level number.
        gui.AddComponent<GameManager>();
        Engine.LevelWasLoaded(1);
    }

    static void frame()
    {
        Engine.Frame();
        foreach(string label in GUI.labels)
        {
            if(!shown.Contains(label))
            {
                Console.WriteLine(label);
            }
        }
        shown = new List<string>(GUI.labels);
    }

    /// <summary>Runs the given seconds of frames with the screen untouched.</summary>
    public static void run(float seconds)
    {
        Input.Set(Input.mousePosition, false);
        for(int i = 0; i < Math.Round(seconds * Engine.frames_per_second); i++)
        {
            frame();
        }
    }

    /// <summary>Holds a finger at screen point x, y (y up) for the given frames, then lifts it in one more.</summary>
    public static void press(float x, float y, int frames)
    {
        for(int i = 0; i < frames; i++)
        {
            Input.Set(v(x,y,0), true, new Touch { phase = i == 0 ? TouchPhase.Began : TouchPhase.Stationary });
            frame();
        }
        Input.Set(v(x,y,0), false, new Touch { phase = TouchPhase.Ended });
        frame();
        Input.Set(v(x,y,0), false);
    }
}
