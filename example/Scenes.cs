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

    private static AudioClip Sound(string name)
    {
        return new AudioClip { name = name };
    }

    private static void BuildSplash()
    {
        new GameObject("Splash").AddComponent<Splash>().splashGUI = Style("splash");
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

    /// <summary>
    /// A named object at position, with a box collider of that size.
    /// </summary>
    private static GameObject Solid(string name, string tag, Vector3 position, Vector3 size, bool isTrigger)
    {
        GameObject gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.position = position;
        Collider collider = gameObject.AddComponent<Collider>();
        collider.size = size;
        collider.isTrigger = isTrigger;
        return gameObject;
    }

    /// <summary>
    /// Sets one of the numbered fields (flag1 to flag20 and the like) that a script names.
    /// </summary>
    private static void Assign(object script, string field, object value)
    {
        script.GetType().GetField(field).SetValue(script, value);
    }

    /// <summary>
    /// The field runs from -1450 to 1450 in x and z, inside four walls; the player starts at its
    /// centre, the flags wait off the field until PlayerMovement puts 10 of them on slots, and the
    /// enemies start 1000 from the centre. The minimap lies at x -3500, at a tenth of the scale.
    /// </summary>
    private static void BuildLevelOne()
    {
        Vector3 carSize = new Vector3(30, 30, 30);
        Vector3 markerSize = new Vector3(3, 3, 3);
        Vector3 onMap = new Vector3(-3500, 50.1f, 0);
        GameObject player = Solid("Player", "player", new Vector3(0, 17, 0), carSize, false);
        PlayerMovement movement = player.AddComponent<PlayerMovement>();
        movement.leftcustomButton = Style("left");
        movement.rightcustomButton = Style("right");
        movement.upcustomButton = Style("up");
        movement.downcustomButton = Style("down");
        movement.scoreBackground = Style("scoreBackground");
        movement.myFont = new Font { name = "font" };
        movement.GetFlagsSound = Sound("flag");
        Transform[] flags = new Transform[21];
        for (int i = 1; i <= 20; i++)
        {
            flags[i] = Solid("Flag" + i, "flag", new Vector3(5000, 17, 100 * i), carSize, false).transform;
            Assign(movement, "flag" + i, flags[i]);
        }
        Solid("WallNorth", "Untagged", new Vector3(0, 17, 1475), new Vector3(3000, 200, 50), false);
        Solid("WallSouth", "Untagged", new Vector3(0, 17, -1475), new Vector3(3000, 200, 50), false);
        Solid("WallEast", "Untagged", new Vector3(1475, 17, 0), new Vector3(50, 200, 3000), false);
        Solid("WallWest", "Untagged", new Vector3(-1475, 17, 0), new Vector3(50, 200, 3000), false);
        // The explosion that an enemy copies at a crash, kept off the field.
        GameObject boom = new GameObject("Boom");
        boom.transform.position = new Vector3(5000, -1000, 0);
        Vector3[] enemyStarts = { new Vector3(1000, 17, 0), new Vector3(-1000, 17, 0), new Vector3(0, 17, 1000), new Vector3(0, 17, -1000) };
        Transform[] enemies = new Transform[5];
        for (int i = 1; i <= 4; i++)
        {
            GameObject enemy = Solid("Enemy" + i, "enemy", enemyStarts[i - 1], new Vector3(40, 40, 40), true);
            enemy.AddComponent<EnemyMovement>().boomObject = boom;
            enemies[i] = enemy.transform;
        }
        // Created last, so that the markers show where the cars stand after this frame's moves.
        Map map = new GameObject("Map").AddComponent<Map>();
        map.player = player.transform;
        GameObject playerMarker = Solid("MapPlayer", "Untagged", onMap, markerSize, true);
        playerMarker.AddComponent<mapPlayer>();
        map.mapPlayer = playerMarker.transform;
        for (int i = 1; i <= 4; i++)
        {
            Assign(map, "enemy" + i, enemies[i]);
            GameObject enemyMarker = new GameObject("MapEnemy" + i);
            enemyMarker.transform.position = onMap;
            Assign(map, "mapEnemy" + i, enemyMarker.transform);
        }
        for (int i = 1; i <= 20; i++)
        {
            Assign(map, "flag" + i, flags[i]);
            Assign(map, "mapflag" + i, Solid("MapFlag" + i, "mapFlag", onMap, markerSize, false).transform);
        }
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
        board.myFont = new Font { name = "font" };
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
        board.myFont = new Font { name = "font" };
        board.buttonClickSound = Sound("click");
    }
}
