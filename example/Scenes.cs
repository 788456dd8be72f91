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

    private static void BuildMainMenu()
    {
    }

    private static void BuildLevelOne()
    {
    }

    private static void BuildPassedLeaderboard()
    {
    }

    private static void BuildLeaderboard()
    {
    }
}
