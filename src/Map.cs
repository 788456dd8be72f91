/*
 * Places map markers for a player, four enemies and twenty flags so that they mirror those
 * objects' world positions on a scaled-down plane. Every projection keeps the world x and z,
 * divides both by 10, shifts x by -3500 and pins the height to 50.1, so all markers lie on one
 * flat layer. Each frame, Update moves the player marker, then the four enemy markers, then the
 * flag markers. The player and enemy markers follow their objects every frame, while the flag
 * markers are set once, on the first Update. The per-object float and Vector3 fields are scratch
 * values that only these methods read and write.
 */
using UnityEngine;

public class Map : MonoBehaviour {

	/// <summary>
	/// Source object and its marker form a pair: the marker's position is recomputed from the
	/// source each frame in MapPlayer.
	/// </summary>
	public Transform player;
	public Transform mapPlayer;

    /// <summary>
    /// Each enemyN drives mapEnemyN. All eight must be assigned, because MapEnemy reads every one
    /// with no null check.
    /// </summary>
    public Transform enemy1;
    public Transform mapEnemy1;

    public Transform enemy2;
    public Transform mapEnemy2;

    public Transform enemy3;
    public Transform mapEnemy3;

    public Transform enemy4;
    public Transform mapEnemy4;

    /// <summary>
    /// World flags, each paired by number with mapflagN below. Awake and the first MapFlag call
    /// read all twenty, so none may be left unassigned.
    /// </summary>
    public Transform flag1;
    public Transform flag2;
    public Transform flag3;
    public Transform flag4;
    public Transform flag5;
    public Transform flag6;
    public Transform flag7;
    public Transform flag8;
    public Transform flag9;
    public Transform flag10;
    public Transform flag11;
    public Transform flag12;
    public Transform flag13;
    public Transform flag14;
    public Transform flag15;
    public Transform flag16;
    public Transform flag17;
    public Transform flag18;
    public Transform flag19;
    public Transform flag20;

    /// <summary>
    /// Marker for the flag with the same number. MapFlag writes it once and never again.
    /// </summary>
    public Transform mapflag1;
    public Transform mapflag2;
    public Transform mapflag3;
    public Transform mapflag4;
    public Transform mapflag5;
    public Transform mapflag6;
    public Transform mapflag7;
    public Transform mapflag8;
    public Transform mapflag9;
    public Transform mapflag10;
    public Transform mapflag11;
    public Transform mapflag12;
    public Transform mapflag13;
    public Transform mapflag14;
    public Transform mapflag15;
    public Transform mapflag16;
    public Transform mapflag17;
    public Transform mapflag18;
    public Transform mapflag19;
    public Transform mapflag20;

	/// <summary>
	/// Working copies of one object's map coordinates. They are overwritten before each use, so
	/// their values between frames do not matter.
	/// </summary>
	private float xCordPlayer;
	private float yCordPlayer;
	private float zCordPlayer;

    private float xCordEnemy1;
    private float yCordEnemy1;
    private float zCordEnemy1;

    private float xCordEnemy2;
    private float yCordEnemy2;
    private float zCordEnemy2;

    private float xCordEnemy3;
    private float yCordEnemy3;
    private float zCordEnemy3;

    private float xCordEnemy4;
    private float yCordEnemy4;
    private float zCordEnemy4;

    private float xCordFlag1;
    private float yCordFlag1;
    private float zCordFlag1;

    private float xCordFlag2;
    private float yCordFlag2;
    private float zCordFlag2;

    private float xCordFlag3;
    private float yCordFlag3;
    private float zCordFlag3;

    private float xCordFlag4;
    private float yCordFlag4;
    private float zCordFlag4;

    private float xCordFlag5;
    private float yCordFlag5;
    private float zCordFlag5;

    private float xCordFlag6;
    private float yCordFlag6;
    private float zCordFlag6;

    private float xCordFlag7;
    private float yCordFlag7;
    private float zCordFlag7;

    private float xCordFlag8;
    private float yCordFlag8;
    private float zCordFlag8;

    private float xCordFlag9;
    private float yCordFlag9;
    private float zCordFlag9;

    private float xCordFlag10;
    private float yCordFlag10;
    private float zCordFlag10;

    private float xCordFlag11;
    private float yCordFlag11;
    private float zCordFlag11;

    private float xCordFlag12;
    private float yCordFlag12;
    private float zCordFlag12;

    private float xCordFlag13;
    private float yCordFlag13;
    private float zCordFlag13;

    private float xCordFlag14;
    private float yCordFlag14;
    private float zCordFlag14;

    private float xCordFlag15;
    private float yCordFlag15;
    private float zCordFlag15;

    private float xCordFlag16;
    private float yCordFlag16;
    private float zCordFlag16;

    private float xCordFlag17;
    private float yCordFlag17;
    private float zCordFlag17;

    private float xCordFlag18;
    private float yCordFlag18;
    private float zCordFlag18;

    private float xCordFlag19;
    private float yCordFlag19;
    private float zCordFlag19;

    private float xCordFlag20;
    private float yCordFlag20;
    private float zCordFlag20;

	/// <summary>
	/// Vectors built field by field and then assigned to a marker's position. Every component is
	/// rewritten before that assignment, so the values Awake stores here never reach a marker.
	/// </summary>
	private Vector3 holdPlayer;
    private Vector3 holdEnemy1;
    private Vector3 holdEnemy2;
    private Vector3 holdEnemy3;
    private Vector3 holdEnemy4;

    private Vector3 holdFlag1;
    private Vector3 holdFlag2;
    private Vector3 holdFlag3;
    private Vector3 holdFlag4;
    private Vector3 holdFlag5;
    private Vector3 holdFlag6;
    private Vector3 holdFlag7;
    private Vector3 holdFlag8;
    private Vector3 holdFlag9;
    private Vector3 holdFlag10;
    private Vector3 holdFlag11;
    private Vector3 holdFlag12;
    private Vector3 holdFlag13;
    private Vector3 holdFlag14;
    private Vector3 holdFlag15;
    private Vector3 holdFlag16;
    private Vector3 holdFlag17;
    private Vector3 holdFlag18;
    private Vector3 holdFlag19;
    private Vector3 holdFlag20;

    /// <summary>
    /// Set on the first MapFlag call so that the flag block runs only once.
    /// </summary>
    private bool OneTime = true;

	/// <summary>
	/// Reads the position of every source transform, so all twenty-five must be assigned when the
	/// component wakes.
	/// </summary>
	void Awake() {
		holdPlayer = player.position;
        holdEnemy1 = enemy1.position;
        holdEnemy2 = enemy2.position;
        holdEnemy3 = enemy3.position;
        holdEnemy4 = enemy4.position;
        holdFlag1 = flag1.position;
        holdFlag2 = flag2.position;
        holdFlag3 = flag3.position;
        holdFlag4 = flag4.position;
        holdFlag5 = flag5.position;
        holdFlag6 = flag6.position;
        holdFlag7 = flag7.position;
        holdFlag8 = flag8.position;
        holdFlag9 = flag9.position;
        holdFlag10 = flag10.position;
        holdFlag11 = flag11.position;
        holdFlag12 = flag12.position;
        holdFlag13 = flag13.position;
        holdFlag14 = flag14.position;
        holdFlag15 = flag15.position;
        holdFlag16 = flag16.position;
        holdFlag17 = flag17.position;
        holdFlag18 = flag18.position;
        holdFlag19 = flag19.position;
        holdFlag20 = flag20.position;
	}
	
	/// <summary>
	/// Player first, then enemies, then flags. Each call handles its own objects only, so the order
	/// matters only for which marker moves first within a frame.
	/// </summary>
	void Update () {
          MapPlayer();
		  MapEnemy();
          MapFlag();
	}   

	/// <summary>
	/// Projects the player's world position onto the map plane. The marker is left where it was if
	/// the player is gone.
	/// </summary>
	void MapPlayer() {
		// After a crash the player is destroyed, and its marker stays where it was.
		if (player == null) {
			return;
		}

		// World y is discarded. The fixed 50.1 keeps every marker at the same height whatever the
		// object's altitude.
		xCordPlayer = player.position.x;
		yCordPlayer = 50.1f;
		zCordPlayer = player.position.z;
		
		// Scale 1:10. For example, a world position of (1000, 20, 500) becomes (100, 50.1, 50)
		// before the x shift.
		xCordPlayer = xCordPlayer/10;
		zCordPlayer = zCordPlayer/10;
		
		// Moves the map sideways by 3500 units. With the example above, x becomes 100 - 3500 =
		// -3400, giving a marker at (-3400, 50.1, 50). z is not shifted.
		xCordPlayer -= 3500;
		
		holdPlayer.x = xCordPlayer;
		holdPlayer.y = yCordPlayer;
		holdPlayer.z = zCordPlayer;
			
		// Assigning a whole Vector3 is needed because Transform.position returns a copy. Setting a
		// component such as mapPlayer.position.x would not compile.
		mapPlayer.position = holdPlayer;
	}

    /// <summary>
    /// Applies the same projection as MapPlayer to each of the four enemies in turn: divide x and z
    /// by 10, subtract 3500 from x, fix y at 50.1. Unlike MapPlayer, it checks none of them for
    /// null.
    /// </summary>
    void MapEnemy() {
        xCordEnemy1 = enemy1.position.x;
        yCordEnemy1 = 50.1f;
        zCordEnemy1 = enemy1.position.z;

        xCordEnemy1 = xCordEnemy1 / 10;
        zCordEnemy1 = zCordEnemy1 / 10;

        xCordEnemy1 -= 3500;

        holdEnemy1.x = xCordEnemy1;
        holdEnemy1.y = yCordEnemy1;
        holdEnemy1.z = zCordEnemy1;

        // Enemy 1's marker is placed before enemy 2 is read. Each block uses only its own fields,
        // so the blocks could be reordered safely.
        mapEnemy1.position = holdEnemy1;

        xCordEnemy2 = enemy2.position.x;
        yCordEnemy2 = 50.1f;
        zCordEnemy2 = enemy2.position.z;

        xCordEnemy2 = xCordEnemy2 / 10;
        zCordEnemy2 = zCordEnemy2 / 10;

        xCordEnemy2 -= 3500;

        holdEnemy2.x = xCordEnemy2;
        holdEnemy2.y = yCordEnemy2;
        holdEnemy2.z = zCordEnemy2;

        mapEnemy2.position = holdEnemy2;

        xCordEnemy3 = enemy3.position.x;
        yCordEnemy3 = 50.1f;
        zCordEnemy3 = enemy3.position.z;

        xCordEnemy3 = xCordEnemy3 / 10;
        zCordEnemy3 = zCordEnemy3 / 10;

        xCordEnemy3 -= 3500;

        holdEnemy3.x = xCordEnemy3;
        holdEnemy3.y = yCordEnemy3;
        holdEnemy3.z = zCordEnemy3;

        mapEnemy3.position = holdEnemy3;

        // An enemy at world (-2000, 0, 3000) lands at (-200 - 3500, 50.1, 300) = (-3700, 50.1,
        // 300).
        xCordEnemy4 = enemy4.position.x;
        yCordEnemy4 = 50.1f;
        zCordEnemy4 = enemy4.position.z;

        xCordEnemy4 = xCordEnemy4 / 10;
        zCordEnemy4 = zCordEnemy4 / 10;

        xCordEnemy4 -= 3500;

        holdEnemy4.x = xCordEnemy4;
        holdEnemy4.y = yCordEnemy4;
        holdEnemy4.z = zCordEnemy4;

        mapEnemy4.position = holdEnemy4;

    }

    /// <summary>
    /// Places the twenty flag markers with the same projection as the player and enemies. Because
    /// the work is guarded by OneTime, a flag that moves after the first frame keeps its marker at
    /// the old spot.
    /// </summary>
    void MapFlag() {
        if (OneTime) {
            // Cleared before any flag is read. If a flag transform is unassigned and throws
            // partway through, the remaining markers are never placed on later frames either.
            OneTime = false;

            // Each of the twenty blocks below repeats this pattern for its own flag and marker
            // number. A change to the scale or offset has to be made in all of them, and in
            // MapPlayer and MapEnemy as well.
            xCordFlag1 = flag1.position.x;
            yCordFlag1 = 50.1f;
            zCordFlag1 = flag1.position.z;

            xCordFlag1 = xCordFlag1 / 10;
            zCordFlag1 = zCordFlag1 / 10;

            xCordFlag1 -= 3500;

            holdFlag1.x = xCordFlag1;
            holdFlag1.y = yCordFlag1;
            holdFlag1.z = zCordFlag1;

            mapflag1.position = holdFlag1;

            xCordFlag2 = flag2.position.x;
            yCordFlag2 = 50.1f;
            zCordFlag2 = flag2.position.z;

            xCordFlag2 = xCordFlag2 / 10;
            zCordFlag2 = zCordFlag2 / 10;

            xCordFlag2 -= 3500;

            holdFlag2.x = xCordFlag2;
            holdFlag2.y = yCordFlag2;
            holdFlag2.z = zCordFlag2;

            mapflag2.position = holdFlag2;

            xCordFlag3 = flag3.position.x;
            yCordFlag3 = 50.1f;
            zCordFlag3 = flag3.position.z;

            xCordFlag3 = xCordFlag3 / 10;
            zCordFlag3 = zCordFlag3 / 10;

            xCordFlag3 -= 3500;

            holdFlag3.x = xCordFlag3;
            holdFlag3.y = yCordFlag3;
            holdFlag3.z = zCordFlag3;

            mapflag3.position = holdFlag3;

            xCordFlag4 = flag4.position.x;
            yCordFlag4 = 50.1f;
            zCordFlag4 = flag4.position.z;

            xCordFlag4 = xCordFlag4 / 10;
            zCordFlag4 = zCordFlag4 / 10;

            xCordFlag4 -= 3500;

            holdFlag4.x = xCordFlag4;
            holdFlag4.y = yCordFlag4;
            holdFlag4.z = zCordFlag4;

            mapflag4.position = holdFlag4;

            xCordFlag5 = flag5.position.x;
            yCordFlag5 = 50.1f;
            zCordFlag5 = flag5.position.z;

            xCordFlag5 = xCordFlag5 / 10;
            zCordFlag5 = zCordFlag5 / 10;

            xCordFlag5 -= 3500;

            holdFlag5.x = xCordFlag5;
            holdFlag5.y = yCordFlag5;
            holdFlag5.z = zCordFlag5;

            mapflag5.position = holdFlag5;

            xCordFlag6 = flag6.position.x;
            yCordFlag6 = 50.1f;
            zCordFlag6 = flag6.position.z;

            xCordFlag6 = xCordFlag6 / 10;
            zCordFlag6 = zCordFlag6 / 10;

            xCordFlag6 -= 3500;

            holdFlag6.x = xCordFlag6;
            holdFlag6.y = yCordFlag6;
            holdFlag6.z = zCordFlag6;

            mapflag6.position = holdFlag6;

            xCordFlag7 = flag7.position.x;
            yCordFlag7 = 50.1f;
            zCordFlag7 = flag7.position.z;

            xCordFlag7 = xCordFlag7 / 10;
            zCordFlag7 = zCordFlag7 / 10;

            xCordFlag7 -= 3500;

            holdFlag7.x = xCordFlag7;
            holdFlag7.y = yCordFlag7;
            holdFlag7.z = zCordFlag7;

            mapflag7.position = holdFlag7;

            xCordFlag8 = flag8.position.x;
            yCordFlag8 = 50.1f;
            zCordFlag8 = flag8.position.z;

            xCordFlag8 = xCordFlag8 / 10;
            zCordFlag8 = zCordFlag8 / 10;

            xCordFlag8 -= 3500;

            holdFlag8.x = xCordFlag8;
            holdFlag8.y = yCordFlag8;
            holdFlag8.z = zCordFlag8;

            mapflag8.position = holdFlag8;

            xCordFlag9 = flag9.position.x;
            yCordFlag9 = 50.1f;
            zCordFlag9 = flag9.position.z;

            xCordFlag9 = xCordFlag9 / 10;
            zCordFlag9 = zCordFlag9 / 10;

            xCordFlag9 -= 3500;

            holdFlag9.x = xCordFlag9;
            holdFlag9.y = yCordFlag9;
            holdFlag9.z = zCordFlag9;

            mapflag9.position = holdFlag9;

            xCordFlag10 = flag10.position.x;
            yCordFlag10 = 50.1f;
            zCordFlag10 = flag10.position.z;

            xCordFlag10 = xCordFlag10 / 10;
            zCordFlag10 = zCordFlag10 / 10;

            xCordFlag10 -= 3500;

            holdFlag10.x = xCordFlag10;
            holdFlag10.y = yCordFlag10;
            holdFlag10.z = zCordFlag10;

            mapflag10.position = holdFlag10;

            xCordFlag11 = flag11.position.x;
            yCordFlag11 = 50.1f;
            zCordFlag11 = flag11.position.z;

            xCordFlag11 = xCordFlag11 / 10;
            zCordFlag11 = zCordFlag11 / 10;

            xCordFlag11 -= 3500;

            holdFlag11.x = xCordFlag11;
            holdFlag11.y = yCordFlag11;
            holdFlag11.z = zCordFlag11;

            mapflag11.position = holdFlag11;

            xCordFlag12 = flag12.position.x;
            yCordFlag12 = 50.1f;
            zCordFlag12 = flag12.position.z;

            xCordFlag12 = xCordFlag12 / 10;
            zCordFlag12 = zCordFlag12 / 10;

            xCordFlag12 -= 3500;

            holdFlag12.x = xCordFlag12;
            holdFlag12.y = yCordFlag12;
            holdFlag12.z = zCordFlag12;

            mapflag12.position = holdFlag12;

            xCordFlag13 = flag13.position.x;
            yCordFlag13 = 50.1f;
            zCordFlag13 = flag13.position.z;

            xCordFlag13 = xCordFlag13 / 10;
            zCordFlag13 = zCordFlag13 / 10;

            xCordFlag13 -= 3500;

            holdFlag13.x = xCordFlag13;
            holdFlag13.y = yCordFlag13;
            holdFlag13.z = zCordFlag13;

            mapflag13.position = holdFlag13;

            xCordFlag14 = flag14.position.x;
            yCordFlag14 = 50.1f;
            zCordFlag14 = flag14.position.z;

            xCordFlag14 = xCordFlag14 / 10;
            zCordFlag14 = zCordFlag14 / 10;

            xCordFlag14 -= 3500;

            holdFlag14.x = xCordFlag14;
            holdFlag14.y = yCordFlag14;
            holdFlag14.z = zCordFlag14;

            mapflag14.position = holdFlag14;

            xCordFlag15 = flag15.position.x;
            yCordFlag15 = 50.1f;
            zCordFlag15 = flag15.position.z;

            xCordFlag15 = xCordFlag15 / 10;
            zCordFlag15 = zCordFlag15 / 10;

            xCordFlag15 -= 3500;

            holdFlag15.x = xCordFlag15;
            holdFlag15.y = yCordFlag15;
            holdFlag15.z = zCordFlag15;

            mapflag15.position = holdFlag15;

            xCordFlag16 = flag16.position.x;
            yCordFlag16 = 50.1f;
            zCordFlag16 = flag16.position.z;

            xCordFlag16 = xCordFlag16 / 10;
            zCordFlag16 = zCordFlag16 / 10;

            xCordFlag16 -= 3500;

            holdFlag16.x = xCordFlag16;
            holdFlag16.y = yCordFlag16;
            holdFlag16.z = zCordFlag16;

            mapflag16.position = holdFlag16;

            xCordFlag17 = flag17.position.x;
            yCordFlag17 = 50.1f;
            zCordFlag17 = flag17.position.z;

            xCordFlag17 = xCordFlag17 / 10;
            zCordFlag17 = zCordFlag17 / 10;

            xCordFlag17 -= 3500;

            holdFlag17.x = xCordFlag17;
            holdFlag17.y = yCordFlag17;
            holdFlag17.z = zCordFlag17;

            mapflag17.position = holdFlag17;

            xCordFlag18 = flag18.position.x;
            yCordFlag18 = 50.1f;
            zCordFlag18 = flag18.position.z;

            xCordFlag18 = xCordFlag18 / 10;
            zCordFlag18 = zCordFlag18 / 10;

            xCordFlag18 -= 3500;

            holdFlag18.x = xCordFlag18;
            holdFlag18.y = yCordFlag18;
            holdFlag18.z = zCordFlag18;

            mapflag18.position = holdFlag18;

            xCordFlag19 = flag19.position.x;
            yCordFlag19 = 50.1f;
            zCordFlag19 = flag19.position.z;

            xCordFlag19 = xCordFlag19 / 10;
            zCordFlag19 = zCordFlag19 / 10;

            xCordFlag19 -= 3500;

            holdFlag19.x = xCordFlag19;
            holdFlag19.y = yCordFlag19;
            holdFlag19.z = zCordFlag19;

            mapflag19.position = holdFlag19;

            xCordFlag20 = flag20.position.x;
            yCordFlag20 = 50.1f;
            zCordFlag20 = flag20.position.z;

            xCordFlag20 = xCordFlag20 / 10;
            zCordFlag20 = zCordFlag20 / 10;

            xCordFlag20 -= 3500;

            holdFlag20.x = xCordFlag20;
            holdFlag20.y = yCordFlag20;
            holdFlag20.z = zCordFlag20;

            // This is the last marker written. After this call, none of the flag fields are
            // touched again during the component's lifetime.
            mapflag20.position = holdFlag20;

        }

    }

}
