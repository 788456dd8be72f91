/*
 * Drives LevelOne through Play's helpers and checks the car's steering, wall turns, flag pickup
 * and the end of the level. Each case calls Start, which already runs one frame, then issues key,
 * tap or frames commands and reads the car's position, its PlayerMovement heading flags and the
 * HUD drawings.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class DrivingTests : Play
{
    private static GameObject Player()
    {
        return GameObject.FindWithTag("player");
    }

    private static string Heading()
    {
        PlayerMovement movement = Player().GetComponent<PlayerMovement>();
        return movement.leftStatus ? "left" : movement.rightStatus ? "right" : movement.upStatus ? "up" : movement.downStatus ? "down" : "none";
    }

    private static List<GameObject> FlagsOnField()
    {
        // Only flags whose x and z both lie within 1375 of the origin count, so any flag object
        // off that square is left out.
        return Engine.objects.FindAll(o => o.tag == "flag" && Math.Abs(o.transform.position.x) <= 1375 && Math.Abs(o.transform.position.z) <= 1375);
    }

    /// <summary>
    /// Puts the car, heading up, 30 below the flag, so that it drives onto it in the next frame.
    /// </summary>
    private static void DriveOnto(GameObject flag)
    {
        Vector3 at = flag.transform.position;
        Player().transform.position = new Vector3(at.x, 17, at.z - 30);
        Run("frames 1");
    }

    [Fact]
    public void HudShowsLevelFlagsPointsTimeAndArrows()
    {
        Start("LevelOne");
        // The start frame plus 120 more make two seconds of play, so the HUD reads TIME  2.
        Run("frames 120");

        foreach (string text in new[] { "Level 1", "FLAGS LEFT  10", "POINTS  0", "TIME  2" })
        {
            Assert.True(Shows(text), text);
        }
        // The taps in KeysAndArrowButtonsSteer aim at these squares' centres; for example, (600,
        // 360) lies inside left's 560–640 by 320–400.
        Assert.Equal("(560, 320, 80, 80)", Drawn("left").rect.ToString());
        Assert.Equal("(720, 320, 80, 80)", Drawn("right").rect.ToString());
        Assert.Equal("(640, 240, 80, 80)", Drawn("up").rect.ToString());
        Assert.Equal("(640, 400, 80, 80)", Drawn("down").rect.ToString());
    }

    [Fact]
    public void CarDrivesUpThenTurnsRightOnKeyL()
    {
        Start("LevelOne");
        // The one frame that Start runs has already moved the car one 4-unit step up.
        Assert.Equal("(0, 17, 4)", Player().transform.position.ToString());

        // The turn applies from the first of the 10 frames, so all ten 4-unit steps go along +x:
        // 40 in x, with z unchanged.
        Run("key l 10");

        Vector3 facing = Player().transform.rotation * Vector3.forward;
        Assert.Equal("(1, 0, 0)", facing.ToString());
        Assert.Equal("(40, 17, 4)", Player().transform.position.ToString());
    }

    [Theory]
    [InlineData("k", "key j 1", "(-4, 0, 0)")]
    [InlineData("k", "key i 1", "(0, 0, 4)")]
    [InlineData("i", "key k 1", "(0, 0, -4)")]
    [InlineData("k", "key x 1", "(0, 0, -4)")]
    [InlineData("k", "tap 600 360", "(-4, 0, 0)")]
    [InlineData("k", "tap 760 360", "(4, 0, 0)")]
    [InlineData("k", "tap 680 280", "(0, 0, 4)")]
    [InlineData("i", "tap 680 440", "(0, 0, -4)")]
    public void KeysAndArrowButtonsSteer(string from, string command, string step)
    {
        Start("LevelOne");
        // One keyed frame sets the starting heading, and the next frame's displacement shows what
        // the command did.
        Run("key " + from + " 1");
        Run(command);
        Vector3 before = Player().transform.position;

        Run("frames 1");

        // The key x row shows that a key with no binding leaves the down step unchanged.
        Assert.Equal(step, (Player().transform.position + -before).ToString());
    }

    [Fact]
    public void WallAheadPushesCarBackAndTurnsItLeft()
    {
        Start("LevelOne");
        Player().transform.position = new Vector3(0, 17, 1432);

        // From z 1432 heading up, the frame ends at 1426, a net 6 back, which matches a 4-unit
        // step followed by the 10-unit push seen in WallTurningRules.
        Run("frames 1");

        Assert.Equal("(0, 17, 1426)", Player().transform.position.ToString());
        Run("frames 1");
        // The next step is 4 along −x: with no recent input, the top wall turns the car left.
        Assert.Equal("(-4, 17, 1426)", Player().transform.position.ToString());
    }

    /// <summary>
    /// With no input in the last 10 frames the turns are fixed; after a key, the car turns to the
    /// side it last travelled on that axis.
    /// </summary>
    [Theory]
    [InlineData("", 1440, 0, "(1430, 17, 4)", "up")]
    [InlineData("", -1440, 0, "(-1430, 17, 4)", "down")]
    [InlineData("", 0, -1440, "(0, 17, -1426)", "right")]
    [InlineData("l", 0, 1440, "(4, 17, 1430)", "right")]
    [InlineData("k", 1440, 0, "(1430, 17, -4)", "down")]
    [InlineData("i", -1440, 0, "(-1430, 17, 4)", "up")]
    [InlineData("j", 0, -1440, "(-4, 17, -1430)", "left")]
    public void WallTurningRules(string key, float x, float z, string pushedTo, string heading)
    {
        Start("LevelOne");
        if (key != "")
        {
            // This frame runs before the car is moved to the wall, so the key falls within the
            // last 10 frames.
            Run("key " + key + " 1");
        }
        Player().transform.position = new Vector3(x, 17, z);

        Run("frames 1");

        // For example, after key k at x 1440, the car steps down to z −4, is pushed back 10 to x
        // 1430, and keeps heading down.
        Assert.Equal(pushedTo, Player().transform.position.ToString());
        Assert.Equal(heading, Heading());
    }

    [Fact]
    public void TenFlagsStandOnSlotsAndDrivingOntoOneTakesIt()
    {
        Start("LevelOne");
        List<GameObject> flags = FlagsOnField();
        Assert.Equal(10, flags.Count);

        DriveOnto(flags[0]);

        Assert.Contains("Player plays sound flag", output.ToString());
        Assert.Equal(9, FlagsOnField().Count);
        Assert.True(Shows("FLAGS LEFT  9"));
        Assert.True(Shows("POINTS  100"));
    }

    [Fact]
    public void LastFlagSavesResultsThenAdAndPassedScreen()
    {
        Start("LevelOne");
        // The enemies are moved to x −5000 so that none reaches the car while the ten flags are
        // taken.
        Engine.objects.FindAll(o => o.tag == "enemy").ForEach(o => o.transform.position = new Vector3(-5000, 17, 0));

        FlagsOnField().ForEach(DriveOnto);

        // 1000 is ten flags at 100 each, and the time is 0 because only 11 frames have run.
        Assert.Equal(1000, PlayerPrefs.GetInt("GlowPointsKey"));
        Assert.Equal(0, PlayerPrefs.GetInt("GlowTimeKey"));
        Assert.Equal(1, PlayerPrefs.GetInt("GlowLevelKey"));
        // The scene changes on the 120th frame after the last flag.
        Run("frames 119");
        Assert.Equal("LevelOne", Engine.scene);
        Run("frames 1");
        Assert.Equal("PassedLeaderboard", Engine.scene);
        Assert.Single(Regex.Matches(output.ToString(), "Interstitial ad shown: YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID"));
        Run("frames 1");
        Assert.True(Shows("1000"));
    }
}
