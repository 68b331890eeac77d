using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: does the engine's part. Takes the level number and key=value PlayerPrefs (what the
/// game's menu would have saved) as arguments, loads the game scene, then plays the lines of
/// standard input: click X Y, hold X Y S, wait S. After each line it prints the enemies on screen
/// with their screen points (y up), and at the end the GUI Mode and the kills.
/// </summary>
public class Program {

    public static void Main(string[] args)
    {
        GameManager.level_no = args.Length > 0 ? int.Parse(args[0]) : 1;
        foreach(string arg in args.Skip(1))
        {
            string[] pair = arg.Split('=');
            PlayerPrefs.SetInt(pair[0], int.Parse(pair[1]));
        }
        game_scene.load();
        string line;
        while((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            float[] n = words.Skip(1).Select(float.Parse).ToArray();
            switch(words.FirstOrDefault())
            {
                case "click": game_scene.press(n[0], n[1], 1); break;
                case "hold": game_scene.press(n[0], n[1], (int)(n[2] * Engine.frames_per_second)); break;
                case "wait": game_scene.run(n[0]); break;
                default: Console.WriteLine("input lines: click X Y, hold X Y S, wait S"); continue;
            }
            foreach(GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy"))
            {
                Vector3 p = Camera.main.WorldToScreenPoint(enemy.transform.position);
                if(p.z > 0 && p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height)
                {
                    Console.WriteLine("enemy " + enemy.name + " at " + p.x.ToString("F0") + " " + p.y.ToString("F0"));
                }
            }
        }
        InGameGUI gui = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
        Console.WriteLine("Mode " + gui.Mode + " humvee_destroyed " + GameManager.humvee_destroyed + " heli_destroyed " + GameManager.heli_destroyed);
    }
}
