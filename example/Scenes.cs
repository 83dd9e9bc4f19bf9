// The game's three scenes, built in code in place of the engine's scene files: the objects and
// components that the scripts find or read, with no art.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Each load clears the scene list and calls the registered builder again, so every scene is
    /// rebuilt fresh; the two levels share one builder.
    /// </summary>
    public static void Register()
    {
        SceneManager.Register("menu", Menu);
        SceneManager.Register("lvl1", () => Level(false));
        SceneManager.Register("lvl2", () => Level(true));
    }

    static void Menu()
    {
        // The buttons' actions are bound to this MainMenu instance, so every label must be made
        // after it.
        var menu = new GameObject("MENU").AddComponent<MainMenu>();
        Make("check", 3, 0);
        Button("Play", 1, menu.PlayGame);
        Button("PostProcessing", 0, menu.PPturn);
        Button("Quit", -1, menu.Quit);
    }

    static void Button(string name, float y, Action onClick)
    {
        var label = Make(name, 0, y);
        label.AddComponent<Text>().text = name;
        label.AddComponent<Buttons>();
        // Program's click command sends OnMouseUpAsButton to the label under the pointer, which
        // reaches Click through SendMessage.
        label.AddComponent<Click>().onClick = onClick;
    }

    static void Level(bool lvl2)
    {
        // With the 1.5 high box given below, its bottom edge is at -5.048 - 0.75 = -5.798, 0.002
        // above the ground.
        var lander = Make("Lander", 0, -5.048f);
        lander.tag = "Lander";
        lander.AddComponent<Rigidbody2D>();
        Box(lander, 1.5f, 1.5f);
        lander.AddComponent<AudioSource>();
        lander.AddComponent<engine>();
        foreach (var part in new[] { "LLEG", "RLEG", "BODY", "COCKPIT" })
            Make("gay game_" + part, 0, 0, lander.transform).AddComponent<Rigidbody2D>();
        var flame = Make("flame", -0.2f, -0.8f, lander.transform);
        flame.AddComponent<ParticleSystem>();
        flame.AddComponent<AudioSource>().mute = true;
        flame.AddComponent<particles>();
        Make("boom", 0, 0).AddComponent<ParticleSystem>();
        // The walls are built at the origin, each with a 1 by 6 box.
        for (int i = 1; i <= 3; i++)
            Box(Make("wall" + i, 0, 0), 1, 6).gameObject.AddComponent<MapGen>();
        var pad = Box(Make("Landing pad", 0, 0), 3, 0.5f).gameObject;
        pad.AddComponent<LP>();
        pad.AddComponent<LP_Refuel>();
        // Its top lies just under the Lander's box at the start, so that the ship rests there.
        Box(Make("ground", 0, -6.3f), 100000, 1);
        var camera = Make("Main Camera", 4, 0);
        camera.AddComponent<Camera>();
        // The levels differ only here: lvl1 gets CameraFollow and lvl2 gets Camera2.
        if (lvl2) camera.AddComponent<Camera2>();
        else camera.AddComponent<CameraFollow>();
        // Made as a child of the camera, so the gauge keeps its place on screen as the camera
        // moves.
        Make("fuel gauge", 0, 0, camera.transform).AddComponent<fuel>();
        Make("PP", 0, 0);
        Make("score", -7, 4).AddComponent<Text>().gameObject.AddComponent<ScoreCounter>();
        Make("message", 0, 2).AddComponent<Text>().gameObject.AddComponent<isdead>();
        Make("background", 0, 0).AddComponent<paralax>();
    }

    /// <summary>
    /// The parent is set before the position, so x and y are relative to it: the flame at (-0.2,
    /// -0.8) under the Lander at (0, -5.048) sits at world (-0.2, -5.848).
    /// </summary>
    static GameObject Make(string name, float x, float y, Transform parent = null)
    {
        var o = new GameObject(name);
        o.transform.parent = parent;
        o.transform.localPosition = new Vector3(x, y, 0);
        return o;
    }

    /// <summary>
    /// Returns the collider so that callers can chain to its gameObject.
    /// </summary>
    static BoxCollider2D Box(GameObject o, float width, float height)
    {
        var box = o.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        return box;
    }
}

/// <summary>The menu button's click, wired as the engine's button would be.</summary>
public class Click : MonoBehaviour
{
    public Action onClick;
    void OnMouseUpAsButton() => onClick();
}
