/*
 * Checks the main menu and the two result screens: where buttons are drawn, what a tap prints or
 * loads, and how the result screens compute and save points from PlayerPrefs values set before
 * Start. A tap hits a button when it falls inside the button's drawn rectangle.
 */
using UnityEngine;
using Xunit;

public class ScreenTests : Play
{
    [Fact]
    public void MainMenuButtonsPlayClickAndOpenStoreStartLevelOrQuit()
    {
        Start("MainMenu");
        Assert.Equal("(720, 0, 80, 80)", Drawn("quit").rect.ToString());
        Assert.Equal("(720, 400, 80, 80)", Drawn("rate").rect.ToString());
        Assert.Equal("(53.3, 270, 380, 90)", Drawn("play").rect.ToString());

        // (400, 100) lies in no button, so nothing is printed.
        Run("tap 400 100");
        Assert.Equal(string.Empty, output.ToString());

        Run("tap 760 440");
        // Carriage returns are stripped so the comparison holds whichever newline the platform
        // prints.
        Assert.Equal("Menu plays sound click\nOpens URL market://details?id=com.example.game\n", output.ToString().Replace("\r", ""));

        Run("tap 760 40");
        Assert.True(Engine.quitRequested);
        Assert.EndsWith("Menu plays sound click\nThe game quits\n", output.ToString().Replace("\r", ""));

        Engine.quitRequested = false;
        // (240, 310) lies in play's rectangle, 53.3 to 433.3 across and 270 to 360 down.
        Run("tap 240 310");
        Assert.Equal("LevelOne", Engine.scene);
    }

    [Fact]
    public void PassedScreenShowsScoresSavesHighScoreAndNextLevel()
    {
        PlayerPrefs.SetInt("GlowPointsKey", 300);
        PlayerPrefs.SetInt("GlowTimeKey", 85);
        PlayerPrefs.SetInt("GlowLevelKey", 2);
        PlayerPrefs.SetInt("GlowHighScoreKey", 100);

        Start("PassedLeaderboard");

        // A time of 85 gives a bonus of 15, and 15×10 is 150; 300 + 150 = 450 beats the stored
        // 100, so 450 becomes the high score.
        foreach (string text in new[] { "HIGH SCORE   450", "FLAG POINTS", "300", "TIME BONUS", "15x10 = 150", "TOTAL POINTS", "450", "LEVEL 2 COMPLETED!" })
        {
            Assert.True(Shows(text), text);
        }
        Assert.Equal(450, PlayerPrefs.GetInt("GlowHighScoreKey"));
        Assert.Equal("(515, 360, 100, 100)", Drawn("nextLevel").rect.ToString());

        // (520, 370) is inside nextLevel; the tap raises the level from 2 to 3 and clears the
        // points and time.
        Run("tap 520 370");

        Assert.Equal("LevelOne", Engine.scene);
        Assert.Equal(3, PlayerPrefs.GetInt("GlowLevelKey"));
        Assert.Equal(0, PlayerPrefs.GetInt("GlowPointsKey"));
        Assert.Equal(0, PlayerPrefs.GetInt("GlowTimeKey"));
    }

    [Fact]
    public void FailedScreenShowsPointsAndLevelAndClearsPoints()
    {
        PlayerPrefs.SetInt("GlowPointsKey", 200);
        PlayerPrefs.SetInt("GlowLevelKey", 3);
        PlayerPrefs.SetInt("GlowHighScoreKey", 500);

        Start("Leaderboard");

        foreach (string text in new[] { "HIGH SCORE   500", "FLAG POINTS", "200", "LEVEL 3 FAILED!" })
        {
            Assert.True(Shows(text), text);
        }
        // 200 does not beat 500, so the high score stays.
        Assert.Equal(500, PlayerPrefs.GetInt("GlowHighScoreKey"));

        Run("tap 250 370");

        Assert.Equal("LevelOne", Engine.scene);
        Assert.Equal(0, PlayerPrefs.GetInt("GlowPointsKey"));
    }

    [Theory]
    [InlineData("PassedLeaderboard", 190, 370, "plays sound click", "LevelOne")]
    [InlineData("PassedLeaderboard", 300, 370, "Opens URL market://details?id=", "PassedLeaderboard")]
    [InlineData("PassedLeaderboard", 410, 370, "The game quits", "PassedLeaderboard")]
    [InlineData("Leaderboard", 355, 370, "Opens URL market://details?id=", "Leaderboard")]
    [InlineData("Leaderboard", 465, 370, "The game quits", "Leaderboard")]
    public void ResultScreenButtons(string scene, int x, int y, string printed, string sceneAfter)
    {
        Start(scene);

        Run("tap " + x + " " + y);

        Assert.Contains(printed, output.ToString());
        // The result screens' store link must not carry the main menu's package id.
        Assert.DoesNotContain("com.example.game", output.ToString());
        Assert.Equal(sceneAfter, Engine.scene);
    }

    /// <summary>
    /// A time of 120 gives a bonus of 0 rather than a negative one; a total of 300 stays under
    /// 1000, so the high score is kept.
    /// </summary>
    [Theory]
    [InlineData(300, 120, 100, "0x10 = 0", "300", 300)]
    [InlineData(300, 85, 1000, "15x10 = 150", "450", 1000)]
    public void TimeBonusAndHighScoreRules(int points, int time, int highScore, string bonus, string total, int highScoreAfter)
    {
        PlayerPrefs.SetInt("GlowPointsKey", points);
        PlayerPrefs.SetInt("GlowTimeKey", time);
        PlayerPrefs.SetInt("GlowHighScoreKey", highScore);

        Start("PassedLeaderboard");

        Assert.True(Shows(bonus));
        // The total is read as the fifth drawing from the end, so this depends on the screen's
        // draw order.
        Assert.Equal(total, Engine.drawn[^5].text);
        Assert.Equal(highScoreAfter, PlayerPrefs.GetInt("GlowHighScoreKey"));
    }

    [Fact]
    public void FailedPointsAboveHighScoreBecomeIt()
    {
        PlayerPrefs.SetInt("GlowPointsKey", 600);
        PlayerPrefs.SetInt("GlowHighScoreKey", 500);

        Start("Leaderboard");

        // On the failed screen, flag points alone are compared, and 600 beats 500.
        Assert.True(Shows("HIGH SCORE   600"));
        Assert.Equal(600, PlayerPrefs.GetInt("GlowHighScoreKey"));
    }
}
