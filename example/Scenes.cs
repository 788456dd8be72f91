// The host's part of the scenes: the objects that the game's scenes hold, put together in code
// under the names the scripts load. Styles, fonts and sounds are blank placeholders with a name.
using UnityEngine;

public static class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene("Splash", BuildSplash);
        Engine.RegisterScene("MainMenu", BuildMainMenu);
        Engine.RegisterScene("LevelOne", BuildLevelOne);
        Engine.RegisterScene("PassedLeaderboard", BuildPassedLeaderboard);
        Engine.RegisterScene("Leaderboard", BuildLeaderboard);
    }

    private static GUIStyle Style(string name)
    {
        return new GUIStyle { name = name };
    }

    private static void BuildSplash()
    {
        new GameObject("Splash").AddComponent<Splash>().splashGUI = Style("splash");
    }

    private static AudioClip Sound(string name)
    {
        return new AudioClip { name = name };
    }

    private static void BuildMainMenu()
    {
        Menu menu = new GameObject("Menu").AddComponent<Menu>();
        menu.playButton = Style("play");
        menu.scoreButton = Style("score");
        menu.rateButton = Style("rate");
        menu.quitButton = Style("quit");
        menu.backgroundTexture = Style("background");
        menu.buttonClickSound = Sound("click");
    }

    private static void BuildLevelOne()
    {
    }

    private static void BuildPassedLeaderboard()
    {
        PassedLeaderboard board = new GameObject("PassedLeaderboard").AddComponent<PassedLeaderboard>();
        board.backgroundTexture = Style("background");
        board.PassedTexture = Style("passed");
        board.playAgainButton = Style("playAgain");
        board.quitButton = Style("quit");
        board.rateButton = Style("rate");
        board.nextLevelButton = Style("nextLevel");
        board.myFont = new Font { name = "glow" };
        board.buttonClickSound = Sound("click");
    }

    private static void BuildLeaderboard()
    {
        FailedLeaderboard board = new GameObject("FailedLeaderboard").AddComponent<FailedLeaderboard>();
        board.backgroundTexture = Style("background");
        board.FailedTexture = Style("failed");
        board.playAgainButton = Style("playAgain");
        board.quitButton = Style("quit");
        board.rateButton = Style("rate");
        board.myFont = new Font { name = "glow" };
        board.buttonClickSound = Sound("click");
    }
}
