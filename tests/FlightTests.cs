/*
 * Drive the lvl1 ship through Program.Run and check its flight rules: thrust and turning while
 * there is fuel, crash and landing speeds, respawn with space, refuelling on the pad, and walls
 * and pad jumping ahead of the ship. Each test starts from Game.Load, which rebuilds the scene and
 * runs one frame, then feeds key commands. A frame is 1/60 s of scaled time, so "*30" is half a
 * second. Between commands the tests often set GlobalVariables or positions directly, so that a
 * case starts from known values.
 */
using UnityEngine;
using Xunit;
using static Game;
using static Program;

public class FlightTests
{
    [Fact]
    public void UpThrustsAlongTheShipsUpAndArrowsTurnItWhileThereIsFuel()
    {
        var ship = Load("lvl1").transform;
        // Six frames are 0.1 s, so a full tank turns the ship 100 degrees a second.
        Run("left*6");
        Assert.Equal(10, ship.rotation.z, 3);
        // Thirty frames burn 0.5 fuel, one unit for each second of thrust; the ship, turned left,
        // climbs and drifts to negative x.
        Run("up*30");
        Assert.Equal(9.5f, GlobalVariables.fuel, 3);
        Assert.True(ship.position.y > -4 && ship.position.x < -0.1f);
        Run("right*6");
        Assert.True(ship.rotation.z < 0);
        GlobalVariables.fuel = 0;
        var turn = ship.rotation.z;
        // With the tank at 0, neither thrust nor turning acts, and the fuel stays at 0 rather than
        // going below it.
        Run("up left*6");
        Assert.Equal(0, GlobalVariables.fuel);
        Assert.Equal(turn, ship.rotation.z);
    }

    [Fact]
    public void TurningGrowsAsTheTankEmpties()
    {
        var ship = Load("lvl1").transform;
        GlobalVariables.fuel = 4;
        // The same six frames turn the ship further than the 10 degrees of a full tank.
        Run("left*6");
        Assert.Equal(10 * 33f / 27f, ship.rotation.z, 3);
    }

    [Fact]
    public void AFastTouchBreaksTheShipAndASlowOneLandsIt()
    {
        var ship = Load("lvl1");
        var body = GameObject.Find("gay game_BODY");
        Run("up*10");
        // A short burn and a second of falling bring the ship down slowly enough to land whole,
        // with its parts still attached.
        Run("*60");
        Assert.False(GlobalVariables.isdead);
        Assert.Equal(ship.transform, body.transform.parent);
        Run("up*30");
        // A longer climb and a fall from higher up make the touch fast enough to crash.
        Run("*150");
        Assert.True(GlobalVariables.isdead);
        Assert.True(Get<ParticleSystem>("boom").isPlaying);
        Assert.True(ship.GetComponent<AudioSource>().played);
        Assert.Null(body.transform.parent);
        Assert.True(body.GetComponent<Rigidbody2D>().simulated);
        Assert.False(ship.GetComponent<Rigidbody2D>().simulated);
        Assert.True(body.transform.position.y < ship.transform.position.y - 1);
        // Once crashed, the ship no longer turns.
        Run("up left*6");
        Assert.Equal(0, ship.transform.rotation.z);
    }

    [Fact]
    public void CrashLimitsInEachDirection()
    {
        var ship = Load("lvl1");
        var touch = new Collision2D { gameObject = GameObject.Find("ground") };
        // Each tuple is a velocity and whether it must crash: 2.2 across or upward crashes, while
        // downward the limit lies between 3.2 and 3.4.
        foreach (var (x, y, crash) in new[] { (2.2f, 0f, true), (-2.2f, 0f, true), (0f, 2.2f, true), (0f, -3.4f, true), (2f, 2f, false), (-2f, -3.2f, false) })
        {
            ship.GetComponent<Rigidbody2D>().velocity = new Vector2(x, y);
            // The engine stub zeroes a body's velocity before it sends OnCollisionEnter2D, so the
            // speed has to be seen in an earlier Update; the test keeps that order by hand.
            ship.SendMessage("Update");
            ship.GetComponent<Rigidbody2D>().velocity = default;
            ship.SendMessage("OnCollisionEnter2D", touch);
            Assert.Equal(crash, GlobalVariables.isdead);
            // Space clears a crash before the next case; after a safe case it only runs one frame.
            Run("space");
        }
    }

    [Fact]
    public void SpaceRespawnsAfterACrashOrWithTheFuelOutButNotInFlight()
    {
        var ship = Load("lvl1").transform;
        Run("up*60");
        Assert.True(GlobalVariables.isdead);
        // Moving wall2 away lets the respawn show that it puts the wall back, keeping the z it was
        // given.
        GameObject.Find("wall2").transform.position = new Vector3(50, 1, 338);
        Run("space");
        Assert.False(GlobalVariables.isdead);
        Assert.Equal(new Vector3(0, -5.048f, -12.4412f), ship.position);
        Assert.Equal(0, ship.rotation.z);
        Assert.Equal(10, GlobalVariables.fuel);
        var body = GameObject.Find("gay game_BODY");
        Assert.Equal(ship, body.transform.parent);
        Assert.Equal(new Vector3(-0.196f, -0.099f, 7f), body.transform.localPosition);
        Assert.False(body.GetComponent<Rigidbody2D>().simulated);
        Assert.Equal(new Vector3(7.83f, 0.31f, 338), GameObject.Find("wall2").transform.position);
        Run("up*10");
        // Space in flight with fuel left leaves the ship where it is.
        Run("space");
        Assert.True(ship.position.y > -5);
        GlobalVariables.fuel = 0;
        Run("space");
        Assert.Equal(10, GlobalVariables.fuel);
    }

    [Fact]
    public void RestingOnThePadRefuelsUpToFuelStartMass()
    {
        var ship = Load("lvl1").transform;
        GameObject.Find("Landing pad").transform.position = new Vector3(3, -3, 132);
        // The pad's box top is at -3 + 0.25 = -2.75 and the ship's bottom at -1.99 - 0.75 = -2.74,
        // so it falls onto the pad within the first frame.
        ship.position = new Vector3(3, -1.99f, 0);
        GlobalVariables.fuel = 5;
        Run("*60");
        // Fuel rises about one unit a second while resting, from 5 to just under 6 in 60 frames.
        Assert.InRange(GlobalVariables.fuel, 5.9f, 6f);
        Run("*300");
        // Filling stops at 10, overshooting by at most one frame's gain.
        Assert.InRange(GlobalVariables.fuel, 10f, 10f + 1 / 60f);
    }

    [Fact]
    public void WallsAndThePadJumpAheadOnceTheShipIsPastThem()
    {
        var ship = Load("lvl1").transform;
        ship.position = new Vector3(8, 20, 0);
        // At x 8 the ship is past wall1 but not wall2 at 7.83, so only wall1 jumps, 24 ahead, to a
        // random height.
        Run("");
        var wall1 = GameObject.Find("wall1").transform.position;
        Assert.Equal(-0.0844f + 24, wall1.x, 3);
        Assert.InRange(wall1.y, 0, 7.5f);
        Assert.Equal(7.83f, GameObject.Find("wall2").transform.position.x);
        ship.position = new Vector3(77, 20, 0);
        Run("");
        var pad = GameObject.Find("Landing pad").transform.position;
        Assert.Equal(61.266f + 70, pad.x, 3);
        Assert.InRange(pad.y, -5, -1);
    }

    [Fact]
    public void AWallJumpsTwiceAsFarWhenThePadLiesJustAheadOfIt()
    {
        var ship = Load("lvl1").transform;
        GameObject.Find("Landing pad").transform.position = new Vector3(10, -3, 132);
        ship.position = new Vector3(7.5f, 20, 0);
        // With the pad at x 10, just ahead of wall1, the wall jumps 48 instead of 24.
        Run("");
        Assert.Equal(-0.0844f + 48, GameObject.Find("wall1").transform.position.x, 3);
    }
}
