/*
 * Checks LevelOne's enemies: their steps, their wall turns that depend on where the player is,
 * their speed by saved level, the crash that ends a level, and the minimap markers. Each case
 * calls Start, sets positions or PlayerPrefs directly, runs frames, and compares vectors within a
 * hundredth through Near.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class EnemyTests : Play
{
    /// <summary>
    /// Tenths of x and z, with x shifted 3500 down, at a fixed height of 50.1; world (1200, y, 800)
    /// gives (−3380, 50.1, 80).
    /// </summary>
    private static Vector3 MapOf(Vector3 world)
    {
        return new Vector3(world.x / 10 - 3500, 50.1f, world.z / 10);
    }

    [Fact]
    public void EnemyDrivesOnAndTurnsAtWallByQuadrant()
    {
        Start("LevelOne");
        Near(new Vector3(1000, 17, 4), Find("Enemy1").transform.position);
        Find("Enemy1").transform.position = new Vector3(1000, 17, 1440);

        Run("frames 1");

        // At the top wall, the enemy now faces −z and ends a net 14 below 1440.
        Near(Vector3.back, Find("Enemy1").transform.rotation * Vector3.forward);
        Near(new Vector3(1000, 17, 1426), Find("Enemy1").transform.position);
    }

    [Fact]
    public void EnemyMeetingPlayerExplodesItThenAdAndFailedScreen()
    {
        PlayerPrefs.SetInt("GlowLevelKey", 3);
        Start("LevelOne");
        GameObject player = GameObject.FindWithTag("player");
        Find("Enemy1").transform.position = player.transform.position;
        // The player makes one 4-unit step up before the crash, so the explosion appears there,
        // raised to height 40.
        Vector3 crash = player.transform.position + Vector3.forward * 4;

        Run("frames 1");

        Near(new Vector3(crash.x, 40, crash.z), Find("Boom(Clone)").transform.position);
        Assert.Null(GameObject.FindWithTag("player"));
        Run("frames 119");
        Assert.Equal("LevelOne", Engine.scene);
        Run("frames 1");
        // 120 frames after the crash, the failed screen loads, and it reads the saved level 3.
        Assert.Equal("Leaderboard", Engine.scene);
        Assert.Single(Regex.Matches(output.ToString(), "Interstitial ad shown: ca-app-pub-0000000000000000/0000000000"));
        Run("frames 1");
        Assert.True(Shows("LEVEL 3 FAILED!"));
    }

    [Fact]
    public void MinimapFollowsCarsPlacesFlagsOnceAndPlayerMarkerTakesMapFlags()
    {
        Start("LevelOne");
        GameObject player = GameObject.FindWithTag("player");
        Transform flag = Engine.objects.Find(o => o.tag == "flag" && o.transform.position.x < 5000).transform;
        Vector3 slot = flag.transform.position;
        GameObject mapFlag = Find("Map" + flag.gameObject.name);
        // After the frame's 4-unit step this becomes z 800, which maps to (−3380, 50.1, 80).
        player.transform.position = new Vector3(1200, 3, 796);

        Run("frames 1");

        Near(new Vector3(-3380, 50.1f, 80), Find("MapPlayer").transform.position);
        for (int i = 1; i <= 4; i++)
        {
            Near(MapOf(Find("Enemy" + i).transform.position), Find("MapEnemy" + i).transform.position);
        }
        // The real flag moves away, but its map flag stays at the slot's map position, so map
        // flags are placed once.
        flag.position = new Vector3(0, 17, 0);
        Run("frames 1");
        Near(MapOf(slot), mapFlag.transform.position);
        // Only the map flag still stands at the original slot, so its removal comes from the
        // player's map marker reaching it.
        player.transform.position = new Vector3(slot.x, 17, slot.z - 30);
        Run("frames 1");
        Assert.DoesNotContain(mapFlag, Engine.objects);
    }

    [Theory]
    [InlineData(1, 4f)]
    [InlineData(24, 8.6f)]
    [InlineData(25, 9f)]
    [InlineData(50, 14f)]
    [InlineData(51, 0f)]
    public void EnemySpeedFollowsSavedLevel(int level, float speed)
    {
        PlayerPrefs.SetInt("GlowLevelKey", level);

        Start("LevelOne");

        // Enemy1's z after the first frame is one step, which is its speed: 4 at level 1, 8.6 at
        // 24, 9 at 25, 14 at 50, and 0 at 51.
        Near(new Vector3(1000, 17, speed), Find("Enemy1").transform.position);
    }

    /// <summary>
    /// The enemy, at a wall on one side, turns by where the player is: its quadrant, and whether
    /// it lies farther off in x than in z.
    /// </summary>
    [Theory]
    [InlineData(1000, 1440, -1000, 1000, -1, 0)]
    [InlineData(-1000, 1440, 1000, 1000, 1, 0)]
    [InlineData(1440, 0, -1000, 500, -1, 0)]
    [InlineData(1440, -1000, 1000, 500, 0, 1)]
    [InlineData(-1440, 0, 1000, 500, 1, 0)]
    [InlineData(-1440, 1000, -1000, -500, 0, -1)]
    [InlineData(-1000, -1440, -900, 500, 0, 1)]
    [InlineData(1000, -1440, -1000, -1000, -1, 0)]
    public void EnemyQuadrantTurns(float enemyX, float enemyZ, float playerX, float playerZ, float headingX, float headingZ)
    {
        Start("LevelOne");
        Find("Enemy1").transform.position = new Vector3(enemyX, 17, enemyZ);
        GameObject.FindWithTag("player").transform.position = new Vector3(playerX, 17, playerZ);

        Run("frames 1");

        // For example, an enemy at the top wall (1000, 1440) with the player at (−1000, 1000)
        // turns to −x.
        Near(new Vector3(headingX, 0, headingZ), Find("Enemy1").transform.rotation * Vector3.forward);
    }
}
