// The start program: does the host's part on the engine's stand-in in stubs/. It loads "menu", then
// reads commands from standard input, one a line, runs their frames and prints what a player would see.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    static readonly Dictionary<string, KeyCode> keys = new Dictionary<string, KeyCode>
    {
        ["up"] = KeyCode.UpArrow, ["left"] = KeyCode.LeftArrow, ["right"] = KeyCode.RightArrow,
        ["space"] = KeyCode.Space, ["escape"] = KeyCode.Escape, ["f"] = KeyCode.F,
    };
    /// <summary>The name of the label under the mouse pointer.</summary>
    static string pointer;

    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene("menu");
        Run("");
        Print();
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Run(line);
            if (Application.quit)
            {
                Console.WriteLine("Application.Quit(): the game ends.");
                return;
            }
            Print();
        }
    }

    /// <summary>
    /// Runs one command: keys held for one frame, or for N with "*N" at the end; "point NAME" moves
    /// the pointer onto a label; "click" clicks the label under it.
    /// </summary>
    public static void Run(string line)
    {
        int frames = 1, star = line.LastIndexOf('*');
        if (star >= 0)
        {
            frames = int.Parse(line.Substring(star + 1));
            line = line.Substring(0, star);
        }
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var held = new HashSet<KeyCode>();
        if (words.FirstOrDefault() == "point")
        {
            Send(pointer, "OnMouseExit");
            pointer = string.Join(" ", words.Skip(1));
            Send(pointer, "OnMouseEnter");
        }
        else if (words.FirstOrDefault() == "click") Send(pointer, "OnMouseUpAsButton");
        else
            foreach (var word in words)
                if (keys.TryGetValue(word, out var key)) held.Add(key);
                else Console.WriteLine("unknown key: " + word);
        for (int i = 0; i < frames && !Application.quit; i++)
        {
            Input.Hold(held, i == 0);
            Engine.Frame();
        }
    }

    static void Send(string name, string message) => GameObject.Find(name)?.SendMessage(message);

    static void Print()
    {
        Console.WriteLine($"scene {SceneManager.activeScene}: fuel {GlobalVariables.fuel:0.00}, isdead {GlobalVariables.isdead}, postp {GlobalVariables.postp}, time scale {Time.timeScale}");
        foreach (var o in GameObject.scene.Where(o => o.active))
        {
            var t = o.transform;
            var line = $"  {o.name}: x {t.position.x:0.00}, y {t.position.y:0.00}";
            if (t.rotation.z != 0) line += $", angle {t.rotation.z:0.0}";
            if (t.localScale.y != 1) line += $", height {t.localScale.y:0.00}";
            var text = o.GetComponent<Text>();
            if (text != null) line += $", text \"{text.text}\" {text.color}";
            var particles = o.GetComponent<ParticleSystem>();
            if (particles != null) line += particles.isPlaying ? ", particles playing" : ", particles stopped";
            var audio = o.GetComponent<AudioSource>();
            if (audio != null) line += (audio.mute ? ", sound muted" : ", sound on") + (audio.played ? ", played" : "");
            Console.WriteLine(line);
        }
    }
}
