/*
 * Plays the game through its scene one frame at a time and checks what the player sees and what
 * the game counts. Each test calls load first, which clears PlayerPrefs, sets the level and
 * reloads the scene, then advances time with game_scene.run and touches the screen with
 * game_scene.press. State is read from objects found by tag, from GameManager's static counters,
 * from GUI.labels and from message_counter's static lists. A message_counter with a label, added
 * to a prefab, records each copy made of it; one without a label, added to a scene object, records
 * only the messages sent there. The static scene and lists are shared, so the tests depend on
 * running one at a time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The jobs of the game, played through the example's scene and the stand-in's frames. One class,
/// so that the tests run one at a time on the static scene.
/// </summary>
public class game_tests {

    /// <summary>
    /// These helpers search by tag on every read, so after a reload they return the new scene's
    /// objects and not those of an earlier load.
    /// </summary>
    static InGameGUI gui => GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
    static Transform player => GameObject.FindGameObjectWithTag("Player").transform;
    static GameObject[] enemies => GameObject.FindGameObjectsWithTag("Enemy");

    /// <summary>
    /// T is unconstrained, so c != null is a plain reference test and not Object's overloaded ==;
    /// First throws InvalidOperationException when no enemy has a T.
    /// </summary>
    static T enemy<T>()
    {
        return enemies.Select(e => e.GetComponent<T>()).First(c => c != null);
    }

    /// <summary>
    /// Returns the waypoints held in the trasn field of the tagged object's class_of_trans, such as
    /// the helicopter's destination or the humvees' end points.
    /// </summary>
    static Transform[] points(string tag)
    {
        return GameObject.FindGameObjectWithTag(tag).GetComponent<class_of_trans>().trasn;
    }

    /// <summary>
    /// Each pref is "key=value" with an integer value, so "shield_1=2" sets shield_1 to 2; a string
    /// without '=' throws. The prefs are written before the scene loads, so the level can read them
    /// as it starts. The message lists are cleared after the load, so anything recorded before or
    /// during it is dropped.
    /// </summary>
    static void load(int level, params string[] prefs)
    {
        PlayerPrefs.DeleteAll();
        foreach(string pref in prefs)
        {
            PlayerPrefs.SetInt(pref.Split('=')[0], int.Parse(pref.Split('=')[1]));
        }
        GameManager.level_no = level;
        game_scene.load();
        message_counter.heard.Clear();
        message_counter.made.Clear();
    }

    static void tap()
    {
        // A press of one frame at (640, 400), the centre of the stub's 1280 x 800 screen.
        game_scene.press(640, 400, 1);
        // The tap's own frame still shows the briefing.
        game_scene.run(1f / Engine.frames_per_second);
    }

    static void aim(GameObject target, float seconds)
    {
        // The screen point is taken once, so a target that moves during the hold is not followed.
        // The hold is truncated to whole frames: at 60 frames a second, 3 seconds gives 180
        // frames.
        Vector3 p = Camera.main.WorldToScreenPoint(target.transform.position);
        game_scene.press(p.x, p.y, (int)(seconds * Engine.frames_per_second));
    }

    static float facing(Transform t)
    {
        // This is the cosine of the angle between t's forward and the direction from t to the
        // player. It is 1 when t faces the player, 0 side-on and -1 facing away, and 0 when both
        // share a position because normalized gives zero. The tests treat above 0.95 or 0.99 as
        // turned to the player.
        return Vector3.Dot((player.position - t.position).normalized, t.forward);
    }

    /// <summary>
    /// Each row gives the requested level, the level expected to play, the player's start x and the
    /// number of enemies placed. Levels 0 and 3 are expected to play as level 1, starting at x 0
    /// with 2 enemies.
    /// </summary>
    [Theory]
    [InlineData(2, 2, 10, 1)]
    [InlineData(0, 1, 0, 2)]
    [InlineData(3, 1, 0, 2)]
    public void level_start_places_the_level_and_waits_paused_for_a_tap(int level, int played, float start_x, int placed)
    {
        load(level);
        // A second passes before the tap, yet time is expected to stay paused (timeScale 0), with
        // only the briefing label "# n" on screen.
        game_scene.run(1);
        Assert.Equal(played, GameManager.level_no);
        // Vector3 == allows a difference of up to 1e-5, so small float error still passes.
        Assert.True(player.position == new Vector3(start_x, 2, 0));
        Assert.Equal(placed, enemies.Length);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(-1, gui.Mode);
        Assert.Equal(new[]{ "# " + played }, GUI.labels);
        tap();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, gui.Mode);
        Assert.Equal(new[]{ "Health 200", "Coins 0" }, GUI.labels);
    }

    [Fact]
    public void enemy_waves_come_once_the_game_runs_until_stopped()
    {
        // Without a tap, 10 seconds bring no wave beyond the 2 enemies placed. After the tap, 25
        // seconds bring the count to 5 and set waves_completed.
        load(1);
        game_scene.run(10);
        Assert.Equal(2, enemies.Length);
        tap();
        game_scene.run(25);
        Assert.Equal(5, enemies.Length);
        Assert.True(GameManager.waves_completed);

        load(1);
        tap();
        // Stopping generation right after the tap keeps the count at the 2 placed enemies, and
        // waves_completed stays false.
        GameObject.FindGameObjectWithTag("enemy_spawner").GetComponent<enemy_spawner>().stop_generation();
        game_scene.run(25);
        Assert.Equal(2, enemies.Length);
        Assert.False(GameManager.waves_completed);
    }

    [Fact]
    public void helicopter_reaches_its_point_turns_to_the_player_and_dies_once()
    {
        load(1);
        tap();
        game_scene.run(5);
        heli_controller heli = enemy<heli_controller>();
        Assert.True(Vector3.Distance(heli.transform.position, points("heli_dest_pos")[0].position) < 10);
        Assert.True(facing(heli.transform) > 0.95f);
        // The label is set on the prefab, so each later copy of the explosion records "explosion"
        // in its Awake.
        heli.air_strike_explosion.AddComponent<message_counter>().label = "explosion";
        // 24 damage must leave the helicopter alive. One more point followed by an explicit
        // explode must count a single kill and make a single explosion, though both could end it.
        heli.SendMessage("damage", 24);
        game_scene.run(0.1f);
        Assert.False(heli == null);
        heli.SendMessage("damage", 1);
        heli.explode();
        game_scene.run(0.1f);
        Assert.True(heli == null);
        Assert.Equal(1, GameManager.heli_destroyed);
        Assert.Equal(new[]{ "explosion" }, message_counter.heard);
    }

    [Fact]
    public void humvee_stops_at_its_end_point_and_leaves_a_wreck_once()
    {
        load(1);
        tap();
        game_scene.run(15);
        humvee_controller humvee = enemy<humvee_controller>();
        Vector3 at = humvee.transform.position;
        // The humvee is expected to be within 14 units of some end point. After one more second
        // its position is unchanged within the 1e-5 tolerance, so it has stopped.
        Assert.Contains(points("humvee_end_pos"), end => Vector3.Distance(at, end.position) <= 14);
        game_scene.run(1);
        Assert.True(humvee.transform.position == at);
        humvee.destroyed_car.AddComponent<message_counter>().label = "wreck";
        humvee.air_strike_explosion.AddComponent<message_counter>().label = "explosion";
        humvee.SendMessage("damage", 100);
        game_scene.run(0.1f);
        Assert.False(humvee == null);
        // The heading is read before the fatal damage, because the wreck, the first copy recorded,
        // must then face the same way (dot above 0.9999).
        Vector3 heading = humvee.transform.forward;
        humvee.SendMessage("damage", 1);
        humvee.explode();
        game_scene.run(0.1f);
        Assert.True(humvee == null);
        Assert.Equal(1, GameManager.humvee_destroyed);
        Assert.Equal(new[]{ "wreck", "explosion" }, message_counter.heard);
        Assert.True(Vector3.Dot(heading, message_counter.made[0].transform.forward) > 0.9999f);
    }

    [Fact]
    public void rocket_unit_fires_a_rocket_then_fifty_bullets_then_a_rocket_and_stops_after_the_end()
    {
        load(2);
        enemy_weapon_controller gun = enemy<humvee_controller>().weapon.GetComponent<enemy_weapon_controller>();
        gun.bullet_prefab.AddComponent<message_counter>().label = "bullet";
        gun.rocket_prefab.AddComponent<message_counter>().label = "rocket";
        // This counter has no label, so it records nothing in Awake and only hears the cue and end
        // messages sent to the camera.
        Camera.main.gameObject.AddComponent<message_counter>();
        tap();
        GameObject.FindGameObjectWithTag("enemy_spawner").GetComponent<enemy_spawner>().stop_generation();
        game_scene.run(17);
        // The expected order is a rocket, one bullet, the cue from play_under_heavy_fire, 49 more
        // bullets (50 in all) and then a rocket: 53 entries, and only these first 53 are compared.
        string[] expected = new[]{ "rocket", "bullet", "cue" }.Concat(Enumerable.Repeat("bullet", 49)).Append("rocket").ToArray();
        Assert.Equal(expected, message_counter.heard.Take(expected.Length));
        // By now the player has taken fire, so the HUD no longer shows "Health 200".
        Assert.DoesNotContain("Health 200", GUI.labels);
        // Once the game is ended, 3 more seconds must record nothing new, so the unit stops
        // firing.
        gui.game_is_ended(false);
        int fired = message_counter.heard.Count;
        game_scene.run(3);
        Assert.Equal(fired, message_counter.heard.Count);
    }

    [Fact]
    public void armour_hits_the_heal_period_and_the_medic_kit_set_the_health()
    {
        // With armour selected and shield_1 at 2, the player starts at 220. One shield is spent
        // (shield_1 becomes 1), and armour_selected is reset to -1.
        load(1, "armour_selected=1", "shield_1=2");
        tap();
        Assert.Contains("Health 220", GUI.labels);
        Assert.Equal(1, PlayerPrefs.GetInt("shield_1"));
        Assert.Equal(-1, PlayerPrefs.GetInt("armour_selected"));
        // Two 10-point hits together take 4 (220 to 216). A 1-point hit 1.2 s later takes 2 (to
        // 214), and the medic kit then leaves 214 as it is.
        player.SendMessage("make_damage", 10f);
        player.SendMessage("make_damage", 10f);
        game_scene.run(0.1f);
        Assert.Contains("Health 216", GUI.labels);
        game_scene.run(1.1f);
        player.SendMessage("make_damage", 1f);
        game_scene.run(0.1f);
        Assert.Contains("Health 214", GUI.labels);
        player.SendMessage("use_medic_kit");
        game_scene.run(0.1f);
        Assert.Contains("Health 214", GUI.labels);

        load(1, "armour_selected=-1");
        tap();
        // Without armour the player starts at 100, a 3-point hit gives 97, and the medic kit
        // brings it back to 100.
        player.SendMessage("make_damage", 3f);
        game_scene.run(0.1f);
        Assert.Contains("Health 97", GUI.labels);
        player.SendMessage("use_medic_kit");
        game_scene.run(0.1f);
        Assert.Contains("Health 100", GUI.labels);
    }

    [Fact]
    public void holding_on_a_helicopter_shoots_it_down()
    {
        load(1);
        tap();
        game_scene.run(5);
        GameObject heli = enemy<heli_controller>().gameObject;
        // Holding for three seconds on the helicopter's screen point must destroy it and count one
        // helicopter kill.
        aim(heli, 3);
        Assert.True(heli == null);
        Assert.Equal(1, GameManager.heli_destroyed);
    }

    [Fact]
    public void the_gun_fires_only_while_playing_after_the_start_and_not_while_raised()
    {
        load(1);
        GameObject gun = GameObject.FindGameObjectWithTag("weapon_controller");
        gun.GetComponent<WeaponController>().bullet_prefab.AddComponent<message_counter>().label = "shot";
        // (1200, 780) lies near the bottom right of the 1280 x 800 screen. 30 frames of press
        // during the briefing are expected to start play (mode 0), and the next 15 frames fire
        // nothing.
        game_scene.press(1200, 780, 30);
        Assert.Equal(0, gui.Mode);
        game_scene.press(1200, 780, 15);
        Assert.Empty(message_counter.made);
        game_scene.run(1);
        // After a second of play, a one-frame press makes exactly one bullet, and that copy is
        // already destroyed when checked.
        game_scene.press(1200, 780, 1);
        Assert.Single(message_counter.made);
        Assert.True(message_counter.made[0] == null);
        gun.SetActive(false);
        gun.SetActive(true);
        // After the gun object is switched off and on again, 10 frames of press must still fire
        // nothing more.
        game_scene.press(1200, 780, 10);
        Assert.Single(message_counter.made);
    }

    [Fact]
    public void shooting_every_enemy_after_the_last_wave_wins()
    {
        load(1);
        tap();
        // At most 100 rounds, each aiming one second at the first enemy or, when none is left,
        // waiting a second, until the mode leaves 0. FirstOrDefault gives null on an empty array,
        // and Object's == also treats a destroyed enemy as null.
        for(int i = 0; i < 100 && gui.Mode == 0; i++)
        {
            GameObject target = enemies.FirstOrDefault();
            if(target == null)
            {
                game_scene.run(1);
            }else{
                aim(target, 1);
            }
        }
        // A win is mode 1, with 3 humvees and 2 helicopters destroyed on level 1.
        Assert.Equal(1, gui.Mode);
        Assert.Equal(new[]{ "Mission complete" }, GUI.labels);
        Assert.Equal(3, GameManager.humvee_destroyed);
        Assert.Equal(2, GameManager.heli_destroyed);
    }

    [Fact]
    public void the_players_death_loses_the_game()
    {
        load(1, "armour_selected=-1");
        tap();
        // Without armour the player starts at 100, and 60 seconds under fire are expected to kill
        // them: mode 2, "Mission failed".
        game_scene.run(60);
        Assert.Equal(2, gui.Mode);
        Assert.Equal(new[]{ "Mission failed" }, GUI.labels);

        load(1);
        tap();
        // The win counters are set and every enemy is removed after player_dead, yet the label
        // must stay "Mission failed", so the death is expected to outrank a win.
        GameManager.waves_completed = true;
        GameManager.humvee_destroyed = 3;
        GameManager.heli_destroyed = 2;
        gui.SendMessage("player_dead");
        foreach(GameObject e in enemies) Object.Destroy(e);
        game_scene.run(1);
        Assert.Equal(new[]{ "Mission failed" }, GUI.labels);
    }

    [Fact]
    public void the_levels_wave_count_of_helicopter_kills_ends_the_game_once_without_a_win()
    {
        load(2);
        // An unlabelled counter on the GUI object records only the messages sent there, here the
        // single "end False".
        gui.gameObject.AddComponent<message_counter>();
        tap();
        game_scene.run(9);
        // On level 2 one helicopter kill is expected to end the game: mode 2, with
        // game_is_ended(false) sent once.
        enemy<heli_controller>().explode();
        game_scene.run(2);
        Assert.Equal(2, gui.Mode);
        Assert.Equal(new[]{ "end False" }, message_counter.heard);
    }

    [Fact]
    public void bought_coins_reach_the_hud_and_bought_ads_removal_stops_ads()
    {
        // The four coin purchases together are expected to raise 500 to 19000, both in PlayerPrefs
        // and on the HUD.
        load(1, "total_coins=500");
        tap();
        Assert.Contains("Coins 500", GUI.labels);
        Assert.True(purchase_succeeded.should_show_ads);
        purchase_succeeded shop = Camera.main.GetComponent<purchase_succeeded>();
        shop.coins1PurchaseSuccessCb();
        shop.coins2PurchaseSuccessCb();
        shop.coins3PurchaseSuccessCb();
        shop.coins4PurchaseSuccessCb();
        game_scene.run(0.1f);
        Assert.Equal(19000, PlayerPrefs.GetInt("total_coins"));
        Assert.Contains("Coins 19000", GUI.labels);
        // Buying ads removal must store ads_bought as 1 and clear should_show_ads.
        shop.ads_purchased_CB();
        Assert.Equal(1, PlayerPrefs.GetInt("ads_bought"));
        Assert.False(purchase_succeeded.should_show_ads);
    }

    [Fact]
    public void music_plays_and_changes_clip()
    {
        load(1);
        game_scene.run(0.1f);
        ingame_music music = Camera.main.GetComponent<ingame_music>();
        AudioSource source = music.GetComponent<AudioSource>();
        Assert.True(source.isPlaying);
        // Each change must swap the AudioSource's clip for the matching field and leave it
        // playing.
        music.change_music(2);
        Assert.Same(music.clip2, source.clip);
        music.change_music(1);
        Assert.Same(music.clip1, source.clip);
        Assert.True(source.isPlaying);
    }

    [Fact]
    public void rotor_spins_turret_eases_to_the_player_and_explosion_goes()
    {
        load(1);
        Transform rotor = enemy<heli_controller>().transform.GetChild(1);
        Transform turret = enemy<humvee_controller>().transform.GetChild(1);
        // The game is still paused before the tap, yet one frame must turn the rotor 10 degrees
        // about local y. Adding 360 before % 360 keeps the difference positive across the 0/360
        // wrap.
        float spin = rotor.localEulerAngles.y;
        game_scene.run(1f / Engine.frames_per_second);
        Assert.Equal(10, (rotor.localEulerAngles.y - spin + 360) % 360, 2);
        // The turret starts away from the player and is expected to ease round within one second,
        // also while paused.
        Assert.True(facing(turret) < 0.9f);
        game_scene.run(1);
        Assert.True(facing(turret) > 0.99f);
        tap();
        // A copy of the explosion prefab is expected to still exist after 1.9 s and to be gone by
        // 2.1 s.
        GameObject explosion = Object.Instantiate(enemy<heli_controller>().air_strike_explosion, Vector3.zero, Quaternion.identity);
        game_scene.run(1.9f);
        Assert.False(explosion == null);
        game_scene.run(0.2f);
        Assert.True(explosion == null);
    }
}
