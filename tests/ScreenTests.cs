/*
 * Check what a player sees and the menu's effects through Program's commands: label colours under
 * the pointer, the post-processing switch, quitting, and in lvl1 the score, fuel gauge, game-over
 * message, camera, background, flame and pause. Pointing and clicking go through Program.Send as
 * mouse messages, and keys through Run, which presses every key anew on the first frame of each
 * command. Values are read from the stub components, such as Text.color, ParticleSystem.isPlaying
 * and AudioSource.mute.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Game;
using static Program;

public class ScreenTests
{
    /// <summary>
    /// Text labels start white in the stub, so white is also the colour after the pointer leaves.
    /// </summary>
    static readonly Color red = new Color(1, 0, 0, 1), white = new Color(1, 1, 1, 1);

    [Fact]
    public void PointingAtALabelTurnsItRedAndLeavingItWhite()
    {
        Load("menu");
        Run("point Play");
        Assert.Equal(red, Get<Text>("Play").color);
        Run("point Quit");
        Assert.Equal(white, Get<Text>("Play").color);
        Assert.Equal(red, Get<Text>("Quit").color);
    }

    [Fact]
    public void PostProcessingFlipsWithItsCheckAndCarriesIntoTheLevel()
    {
        Load("menu");
        Run("point PostProcessing");
        // Game.Load sets postp to true, so the first click turns it off and hides the check label.
        Run("click");
        Assert.False(GlobalVariables.postp);
        Assert.Null(GameObject.Find("check"));
        Run("click");
        Assert.True(GlobalVariables.postp);
        Assert.NotNull(GameObject.Find("check"));
        // A third click turns it off again before Play, so the level starts without the PP object.
        Run("click");
        Run("point Play");
        Run("click");
        Assert.Equal("lvl1", SceneManager.activeScene);
        Assert.Null(GameObject.Find("PP"));
    }

    [Fact]
    public void QuitEndsTheProgram()
    {
        var output = new StringWriter();
        // Main reads these lines; after the click quits, it returns before the "up" line ever
        // runs.
        Console.SetIn(new StringReader("point Quit\nclick\nup\n"));
        Console.SetOut(output);
        Main();
        Assert.EndsWith("Application.Quit(): the game ends." + Environment.NewLine, output.ToString());
    }

    [Fact]
    public void ScoreShowsTheShipsX()
    {
        var ship = Load("lvl1");
        // The score shows x with one decimal.
        Assert.Equal("score: 0.0", Get<Text>("score").text);
        Run("right*10");
        Run("up*30");
        Assert.True(ship.transform.position.x > 0.5f);
        Assert.Equal("score: " + ship.transform.position.x.ToString("0.0"), Get<Text>("score").text);
    }

    [Fact]
    public void GaugeFollowsTheFuel()
    {
        Load("lvl1");
        var gauge = GameObject.Find("fuel gauge").transform;
        Assert.Equal(2.5f, gauge.localScale.y);
        Run("up*30");
        // Half a second of thrust leaves fuel at 9.5, giving a height of 9.5 × 0.25 = 2.375; the
        // gauge's centre is at -5.25 + 2.375 = -2.875, so its bottom edge stays put.
        Assert.Equal(2.375f, gauge.localScale.y, 3);
        Assert.Equal(-2.875f, gauge.localPosition.y, 3);
        GlobalVariables.fuel = 0;
        Run("");
        Assert.Equal(0, gauge.localScale.y);
        Assert.Equal(-5.25f, gauge.localPosition.y, 3);
    }

    [Fact]
    public void MessageBlinksWhileTheFuelIsBelowZero()
    {
        Load("lvl1");
        var message = Get<Text>("message");
        Assert.Equal("", message.text);
        GlobalVariables.fuel = -0.01f;
        // Below zero, the game-over text shows after half a second, and after another half second
        // the prompt to press space is added.
        Run("*30");
        Assert.Equal("GAY OVER", message.text);
        Run("*30");
        Assert.Equal("GAY OVER press space", message.text);
        GlobalVariables.fuel = 1;
        Run("*30");
        Assert.Equal("", message.text);
    }

    [Fact]
    public void CameraKeepsTheShipLeftOfCentreAndFInLvl2FollowsItsHeight()
    {
        var ship = Load("lvl1").transform;
        Run("right*10");
        Run("up*30");
        Assert.Equal(ship.position.x + 4, Camera.main.transform.position.x, 3);
        Assert.Equal(0, Camera.main.transform.position.y);
        // The F press asks for lvl2, which loads at the start of the next frame, so the old Lander
        // reference is stale until it is found again.
        Run("f");
        Run("up*30");
        Assert.Equal("lvl2", SceneManager.activeScene);
        ship = GameObject.Find("Lander").transform;
        // In lvl2 the camera keeps x at 5 and follows only the ship's height.
        Assert.Equal(5, Camera.main.transform.position.x);
        Assert.Equal(ship.position.y, Camera.main.transform.position.y);
        Assert.True(ship.position.y > -4);
    }

    [Fact]
    public void BackgroundMovesByMostOfTheCamerasMove()
    {
        Load("lvl1");
        var background = GameObject.Find("background").transform;
        var camera = Camera.main.transform;
        float background0 = background.position.x, camera0 = camera.position.x;
        Run("right*10");
        Run("up*30");
        // The background moves 95% of the camera's shift in x.
        Assert.Equal(0.95f * (camera.position.x - camera0), background.position.x - background0, 3);
    }

    [Fact]
    public void FlameBurnsFromPressingUpUntilReleasingItOrRunningOut()
    {
        Load("lvl1");
        var flame = Get<ParticleSystem>("flame");
        var sound = Get<AudioSource>("flame");
        Run("up*5");
        Assert.True(flame.isPlaying);
        Assert.False(sound.mute);
        Run("");
        Assert.False(flame.isPlaying);
        Assert.True(sound.mute);
        Run("up");
        GlobalVariables.fuel = 0;
        // With the tank empty, a fresh press of up neither lights the flame nor unmutes its sound.
        Run("up");
        Assert.False(flame.isPlaying);
        Assert.True(sound.mute);
    }

    [Fact]
    public void EscapePausesAndASecondEscapeResumes()
    {
        var ship = Load("lvl1").transform;
        Run("up*10");
        Run("escape");
        // A time scale of 0 makes deltaTime 0, so the physics, thrust, turning and burn below all
        // stand still while the keys are held.
        Assert.Equal(0, Time.timeScale);
        var at = ship.position;
        var fuel = GlobalVariables.fuel;
        Run("up left*30");
        Assert.Equal(at, ship.position);
        Assert.Equal(0, ship.rotation.z);
        Assert.Equal(fuel, GlobalVariables.fuel);
        Run("escape");
        Assert.Equal(1, Time.timeScale);
    }
}
