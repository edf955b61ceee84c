/*
 * Tests the level-0 actor scripts by driving a Session on mission 0 and checking what the actors
 * do as play time passes. Each test calls Begin to start play, moves game time forward with "wait"
 * commands, and then reads actor state in one of two ways: from the text that "show" prints, or
 * straight from the scene through the At and Clip helpers. The expected values depend on the total
 * time waited so far, so changing one wait shifts every later expectation in the same test.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The scripts that drive the mission's actors, in play on level 0.</summary>
public class ActorTests
{
    /// <summary>
    /// Looks the object up by name at call time, so it returns the position after the most recent
    /// Run; GameObject.Find only finds active objects, so an inactive or missing name makes the
    /// .transform access throw.
    /// </summary>
    static Vector3 At(string name) => GameObject.Find(name).transform.position;
    /// <summary>
    /// Reads the playing value of the object's Animation component, which the tests compare with
    /// clip names such as Walk_Rifle; it uses the same lookup rules as At.
    /// </summary>
    static string Clip(string name) => GameObject.Find(name).GetComponent<Animation>().playing;

    [Fact]
    public void ZombiesStandUntilStartThenChaseAndAttack()
    {
        using var s = Session.Mission(0);
        // The output of Begin and of show are joined so that one Contains check covers both; right
        // after start the zombie still plays walk at z 24.8 with its audio stopped.
        Assert.Contains("Zombie0_0: plays walk, audio - stopped, at (0, 0, 24.8) facing 180", s.Begin() + s.Run("show Zombie0_0"));
        // After 24 seconds the zombie has closed in to about z 2 and switched to its attack clip
        // and sound.
        var attack = s.Run("wait 24", "show Zombie0_0");
        Assert.Contains("plays attack2, audio zombie_attack playing", attack);
        Assert.InRange(At("Zombie0_0").z, 1.9f, 2.1f);
        // A second zombie plays a different clip, so the chasing clip is set per zombie.
        Assert.Contains("Zombie0_1: plays shamble", s.Run("show Zombie0_1"));
    }

    [Fact]
    public void SoldiersWalkIdleAndRunToShoot()
    {
        using var s = Session.Mission(0);
        s.Begin();
        s.Run("wait 1.3");
        // The three clips are compared as one tuple at 1.3 seconds, so a failure reports all three
        // together.
        Assert.Equal(("Walk_Rifle", "Idle", "Run_Rifle"), (Clip("WalkingSoldier"), Clip("IdleSoldier"), Clip("RunningSoldier")));
        // At 3.8 seconds in total the running soldier is shooting and its bullet object is
        // present.
        Assert.Contains("CannonBullet", s.Run("wait 2.5", "show CannonBullet"));
        Assert.Equal("Shot_Rifle", Clip("RunningSoldier"));
        s.Run("wait 2");
        // At 5.8 seconds the walking soldier idles; its z is rounded to two places so that small
        // float drift does not break the equality.
        Assert.Equal(("Idle", -11.0), (Clip("WalkingSoldier"), System.Math.Round(At("WalkingSoldier").z, 2)));
        // At 9.3 seconds the bullet is gone and the running soldier has moved on to its Check
        // clip.
        Assert.DoesNotContain("CannonBullet", s.Run("wait 3.5", "show CannonBullet"));
        Assert.Equal("Check", Clip("RunningSoldier"));
        s.Run("wait 1.5");
        // At 10.8 seconds the walking soldier walks again, now past x -110.5.
        Assert.Equal("Walk_Rifle", Clip("WalkingSoldier"));
        Assert.True(At("WalkingSoldier").x < -110.5f);
        s.Run("wait 3");
        Assert.Equal("Shot_Rifle", Clip("RunningSoldier"));
        s.Run("wait 3.5");
        Assert.Equal("Run_Rifle", Clip("RunningSoldier"));
        // At 17.3 seconds the running soldier runs again, back below z 32.
        Assert.True(At("RunningSoldier").z < 32);
        s.Run("wait 3.5");
        Assert.Equal("Walk_Rifle", Clip("WalkingSoldier"));
        // At 20.8 seconds the walking soldier is heading back, past x -118.5.
        Assert.True(At("WalkingSoldier").x > -118.5f);
        // Through all the waits the idle soldier has not moved from its start point.
        Assert.Equal(new Vector3(-105, 0, 0), At("IdleSoldier"));
    }

    [Fact]
    public void PointAndWaypointWalkersFollowTheirPoints()
    {
        using var s = Session.Mission(0);
        s.Begin();
        s.Run("wait 10.8");
        var looping = At("WaypointWalker");
        // The bounds describe a stretch of path rather than one exact point, so the check still
        // holds if the walker's speed changes slightly along the leg.
        Assert.True(looping.x < -190.5f && looping.x > -199 && looping.z > 0.5f && looping.z < 9, "heading back to the first waypoint");

        // The point walker goes through the points in scene order, arriving at the last one, the
        // one point left.
        var stopped = s.Run("wait 1.2", "show");
        // At 12 seconds the point walker stands on its last point, while its footsteps are still
        // playing.
        Assert.Contains("PointWalker: plays idle1, audio footsteps playing, at (-150, 0, 15)", stopped);
        // The Multiline regex matches a line that is only "point", so exactly one point object is
        // left in the printed scene.
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(stopped, "^point$", System.Text.RegularExpressions.RegexOptions.Multiline));
        Assert.Equal(15, At("point").z);
        // After 2.8 more seconds the footsteps have stopped as well.
        Assert.Contains("PointWalker: plays idle1, audio footsteps stopped, at (-150, 0, 15)", s.Run("wait 2.8", "show PointWalker"));
        // The waypoint walker's yaw is checked within a range rather than at one angle.
        Assert.InRange(GameObject.Find("WaypointWalker").transform.eulerAngles.y, 80, 100);
    }

    [Fact]
    public void HurdleStopsAtTheCarsThenTurnsAndCarMovesOnCall()
    {
        using var s = Session.Mission(0);
        // Before Begin, 5 seconds of waiting leave the hurdle unturned at facing 0.
        Assert.Contains("MovingHurdle: at (-250, 0, 481.5) facing 0", s.Run("wait 5", "show MovingHurdle"));
        s.Begin();
        // After start, 1.8 seconds turn the hurdle to facing 50 while it keeps its position.
        Assert.Contains("MovingHurdle: at (-250, 0, 481.5) facing 50", s.Run("wait 1.8", "show MovingHurdle"));
        var turned = s.Run("wait 6", "show MovingHurdle");
        // Two show outputs taken one second apart are equal, which shows the hurdle has stopped
        // turning.
        Assert.Equal(turned, s.Run("wait 1", "show MovingHurdle"));
        Assert.InRange(GameObject.Find("MovingHurdle").transform.eulerAngles.y, 180, 181);

        // Calling Enemies on Car moves it to z 0.02.
        Assert.Contains("Car: at (-300, 0, 0.02) facing 0", s.Run("call Car Enemies", "show Car"));
    }

    [Fact]
    public void VehicleLosesHealthOnContactAndFailsTheLevelWhenEmpty()
    {
        using var s = Session.Mission(0);
        s.Begin();
        var bar = GameObject.Find("VehicleHealth").GetComponent<Image>();
        // The bar is set by hand, so the drop can be measured from a known value: 0.5 falls to
        // 0.494 after 3.5 seconds of contact.
        bar.fillAmount = 0.5f;
        s.Run("wait 3.5");
        Assert.Equal(0.494f, bar.fillAmount, 3);
        Assert.True(bar.color.r > 0);
        // Nearly emptying the bar and killing one zombie leads the level to fail with the vehicle
        // reason, with the 20 cash from that kill saved as 1020.
        bar.fillAmount = 0.004f;
        s.Shoot();
        s.Run("wait 10");
        Assert.Contains("Reason: \" 'Vehical Down' \"", s.Run("wait 1.5", "show Reason"));
        Assert.Equal(1020, s.Pref("Cash"));
        // After Restart and a new Begin, the failed panel no longer appears.
        Assert.DoesNotContain("LevelFailedPanel", s.Run("call GamePlayUIManager Restart", "wait 0.1") + s.Begin() + s.Run("wait 2", "show Panel"));
    }
}
