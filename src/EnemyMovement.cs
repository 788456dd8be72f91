/*
 * Moves an enemy toward the player each frame and ends the round on contact, with a Google Mobile
 * Ads interstitial shown between rounds. Awake reads the level and an ad counter from PlayerPrefs,
 * sets the speed and caches both transforms. Each Update refreshes the player-minus-enemy offset
 * before CheckEnemyCollision uses it, then moves forward. A hit by an object tagged "player"
 * destroys it and starts LoadAnotherLevel, which may show the interstitial before loading
 * "Leaderboard". OnDestroy saves the advanced counter and releases the ad.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System.Collections;

/// <summary>
/// An attribute with no state; applying it records only the Type passed in the attribute syntax.
/// </summary>
public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
	/// <summary>
	/// The argument is accepted and discarded, so any Type compiles and nothing is stored.
	/// </summary>
	public MonoPInvokeCallbackAttribute(System.Type type)
	{
	}
}

public class EnemyMovement : MonoBehaviour {

	/// <summary>
	/// Cached in Awake; playerCord compares equal to null once the player object is destroyed,
	/// which FindPlayerEnemyCoordinates checks.
	/// </summary>
	private Transform playerCord, enemyCord;
	private float moveSpeed;
	private float xCordPlayer, zCordPlayer;
	private float xCordEnemy, zCordEnemy;
	/// <summary>
	/// Player position minus enemy position on the ground plane; the signs choose a facing in
	/// CheckEnemyCollision, e.g. player (0,0) and enemy (5,-20) give x -5 and z 20.
	/// </summary>
	private float xCordDifference, zCordDifference;
	private int level = 1;
	private float colliderRayLength;
	/// <summary>
	/// Public, but Awake overwrites any Inspector value with 10.
	/// </summary>
	public float pushDistance;
	public GameObject boomObject;

	/// <summary>
	/// Seconds LoadAnotherLevel waits after the crash before the ad and the scene change.
	/// </summary>
	private float delayTime = 2.0f;

	private int points;

	/// <summary>
	/// Persisted through PlayerPrefs and cycles between 1 and 2 across destroyed enemies.
	/// </summary>
	private int AdmobEnemyCounter = 1;

	/// <summary>
	/// Unity only raises this when one of the two colliders is a trigger; the explosion uses the
	/// player's last cached x and z at a fixed height of 40.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "player") 
		{
			Instantiate(boomObject, new Vector3(xCordPlayer, 40.0f, zCordPlayer), Quaternion.identity);
			Destroy (other.gameObject);
			// The coroutine runs on this enemy, so destroying the enemy before delayTime passes
			// stops the scene change.
			StartCoroutine (LoadAnotherLevel ());
		}
	}

	InterstitialAd interstitial;
		
	void Awake () 
	{
		// A missing key reads as 0, and the check below turns 0 or any value other than 2 into 1.
		AdmobEnemyCounter = PlayerPrefs.GetInt ("GlowAdmobEnemyCounterKey");

		if (AdmobEnemyCounter != 2) 
		{
			AdmobEnemyCounter = 1;
		}

		RequestInterstitial ();

		// The chain maps levels to units moved per frame: level 1 gives 4.0, level 10 gives 5.8,
		// level 50 gives 14.0; a level outside 1 to 50, including 0 when the key is missing,
		// leaves moveSpeed at 0 and the enemy never advances.
		level = PlayerPrefs.GetInt ("GlowLevelKey");
		pushDistance = 10.0f;
		colliderRayLength = 15.0f;

		if (level == 1)
		{
			moveSpeed = 4.0f;
		}
		else if (level == 2)
		{
			moveSpeed = 4.2f;
		}	
		else if (level == 3) 
		{
			moveSpeed = 4.4f;
		}
		else if (level == 4)
		{
			moveSpeed = 4.6f;
		}
		else if (level == 5) 
		{
			moveSpeed = 4.8f;
		}
		else if (level == 6)
		{
			moveSpeed = 5.0f;
		}	
		else if (level == 7) 
		{
			moveSpeed = 5.2f;
		}
		else if (level == 8)
		{
			moveSpeed = 5.4f;
		}	
		else if (level == 9) 
		{
			moveSpeed = 5.6f;
		}
		else if (level == 10)
		{
			moveSpeed = 5.8f;
		}
		else if (level == 11)
		{
			moveSpeed = 6.0f;
		}	
		else if (level == 12) 
		{
			moveSpeed = 6.2f;
		}
		else if (level == 13)
		{
			moveSpeed = 6.4f;
		}	
		else if (level == 14) 
		{
			moveSpeed = 6.6f;
		}
		else if (level == 15)
		{
			moveSpeed = 6.8f;
		}
		else if (level == 16)
		{
			moveSpeed = 7.0f;
		}
		else if (level == 17)
		{
			moveSpeed = 7.2f;
		}
		else if (level == 18)
		{
			moveSpeed = 7.4f;
		}
		else if (level == 19)
		{
			moveSpeed = 7.6f;
		}
		else if (level == 20)
		{
			moveSpeed = 7.8f;
		}
		else if (level == 21)
		{
			moveSpeed = 8.0f;
		}
		else if (level == 22)
		{
			moveSpeed = 8.2f;
		}
		else if (level == 23)
		{
			moveSpeed = 8.4f;
		}
		else if (level == 24)
		{
			moveSpeed = 8.6f;
		}
		else if (level == 2)
		{
			moveSpeed = 8.8f;
		}
		else if (level == 25)
		{
			moveSpeed = 9.0f;
		}
		else if (level == 26)
		{
			moveSpeed = 9.2f;
		}
		else if (level == 27)
		{
			moveSpeed = 9.4f;
		}
		else if (level == 28)
		{
			moveSpeed = 9.6f;
		}
		else if (level == 29)
		{
			moveSpeed = 9.8f;
		}
		else if (level == 30)
		{
			moveSpeed = 10.0f;
		}
		else if (level == 31)
		{
			moveSpeed = 10.2f;
		}
		else if (level == 32)
		{
			moveSpeed = 10.4f;
		}
		else if (level == 33)
		{
			moveSpeed = 10.6f;
		}
		else if (level == 34)
		{
			moveSpeed = 10.8f;
		}
		else if (level == 35)
		{
			moveSpeed = 11.0f;
		}
		else if (level == 36)
		{
			moveSpeed = 11.2f;
		}
		else if (level == 37)
		{
			moveSpeed = 11.4f;
		}
		else if (level == 38)
		{
			moveSpeed = 11.6f;
		}
		else if (level == 39)
		{
			moveSpeed = 11.8f;
		}
		else if (level == 40)
		{
			moveSpeed = 12.0f;
		}
		else if (level == 41)
		{
			moveSpeed = 12.2f;
		}
		else if (level == 42)
		{
			moveSpeed = 12.4f;
		}
		else if (level == 43)
		{
			moveSpeed = 12.6f;
		}
		else if (level == 44)
		{
			moveSpeed = 12.8f;
		}
		else if (level == 45)
			{
				moveSpeed = 13.0f;
			}
		else if (level == 46)
			{
				moveSpeed = 13.2f;
			}
		else if (level == 47)
			{
				moveSpeed = 13.4f;
			}
		else if (level == 48)
			{
				moveSpeed = 13.6f;
			}
		else if (level == 49)
			{
				moveSpeed = 13.8f;
			}
		else if (level == 50)
			{
				moveSpeed = 14.0f;
			}
		enemyCord = GetComponent <Transform>();
		// FindWithTag returns null when no object has the "player" tag, so this line throws unless
		// the player exists before this Awake runs.
		playerCord = GameObject.FindWithTag ("player").GetComponent <Transform>();
		xCordPlayer = playerCord.position.x;
		zCordPlayer = playerCord.position.z;
		xCordEnemy = enemyCord.position.x;
		zCordEnemy = enemyCord.position.z;
		// Seeds the offsets so they hold values before the first Update.
		xCordDifference = xCordPlayer - xCordEnemy;
		zCordDifference = zCordPlayer - zCordEnemy;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Must run before CheckEnemyCollision, whose turns read the offsets computed here.
		FindPlayerEnemyCoordinates ();
		CheckEnemyCollision ();
		// Not scaled by Time.deltaTime, so speed depends on frame rate: at level 1 and 60 frames
		// per second the enemy covers 240 units a second along whatever facing the last rotation
		// set.
		transform.Translate (Vector3.forward * moveSpeed, Space.Self);
	}

	void FindPlayerEnemyCoordinates()
	{
		// After a crash the player is destroyed, and its last coordinates stand until the scene
		// changes.
		if (playerCord != null)
		{
			xCordPlayer = playerCord.position.x;
			zCordPlayer = playerCord.position.z;
		}
		xCordEnemy = enemyCord.position.x;
		zCordEnemy = enemyCord.position.z;
		xCordDifference = xCordPlayer - xCordEnemy;
		zCordDifference = zCordPlayer - zCordEnemy;
	}

	/// <summary>
	/// Facing is chosen only by which sign case matches: both offsets at least 0 faces +x (90
	/// degrees), x below 0 with z above 0 faces +z, both at most 0 faces -x, and x above 0 with z
	/// below 0 faces -z; when both offsets are 0 the first case wins.
	/// </summary>
	void CalculateQuadrant()
	{
		if (xCordDifference >= 0 && zCordDifference >= 0) 
		{
			if (Mathf.Abs (xCordDifference) > Mathf.Abs (zCordDifference)) 
			{
				transform.rotation = Quaternion.AngleAxis (90, Vector3.up);
			}

			else 
			{
				transform.rotation = Quaternion.AngleAxis (90, Vector3.up);
			}
		} 

		else if (xCordDifference < 0 && zCordDifference > 0) 
		{
			if (Mathf.Abs (xCordDifference) > Mathf.Abs (zCordDifference)) 
			{
				transform.rotation = Quaternion.AngleAxis (0, Vector3.up);
			}

			else 
			{
				transform.rotation = Quaternion.AngleAxis (0, Vector3.up);
			}
		}

		else if (xCordDifference <= 0 && zCordDifference <= 0) 
		{
			if (Mathf.Abs (xCordDifference) > Mathf.Abs (zCordDifference)) 
			{
				transform.rotation = Quaternion.AngleAxis (-90, Vector3.up);
			}

			else 
			{
				transform.rotation = Quaternion.AngleAxis (-90, Vector3.up);
			}
		}

		else if (xCordDifference > 0 && zCordDifference < 0) 
		{
			if (Mathf.Abs (xCordDifference) > Mathf.Abs (zCordDifference)) 
			{
				transform.rotation = Quaternion.AngleAxis (180, Vector3.up);
			}

			else 
			{
				transform.rotation = Quaternion.AngleAxis (180, Vector3.up);
			}
		}
	}

	/// <summary>
	/// Casts four rays of colliderRayLength (15) along world +z, +x, -x and -z, in that order. Each
	/// hit not tagged "flag" moves the enemy pushDistance (10) in world space away from the ray,
	/// then sets a rotation from the offset's sign case and the larger axis. Later rays start from
	/// the already moved position and can overwrite an earlier rotation, so one frame may push up
	/// to four times.
	/// </summary>
	void CheckEnemyCollision()
	{
			RaycastHit hit;
			if (Physics.Raycast (transform.position, Vector3.forward, out hit, colliderRayLength))
			{
				if (hit.collider.gameObject.tag != "flag") 
				{
				// Example: an obstacle within 15 units ahead on +z moves the enemy back 10 on z;
				// with x offset -5 and z offset 20 the second case turns it to -90 degrees, facing
				// -x.
				transform.Translate (0, 0, -pushDistance, Space.World);

					if (xCordDifference >= 0 && zCordDifference >= 0) 
					{
						if (Mathf.Abs (xCordDifference) > Mathf.Abs (zCordDifference)) 
						{
						transform.rotation = Quaternion.AngleAxis (90, Vector3.up);
						}

						else 
						{
						transform.rotation = Quaternion.AngleAxis (90, Vector3.up);
						}
					} 

					else if (xCordDifference < 0 && zCordDifference > 0) 
					{
						if (Mathf.Abs (xCordDifference) > Mathf.Abs (zCordDifference)) 
						{
						transform.rotation = Quaternion.AngleAxis (-90, Vector3.up);
						}

						else 
						{
						transform.rotation = Quaternion.AngleAxis (-90, Vector3.up);
						}
					}

					else if (xCordDifference <= 0 && zCordDifference <= 0) 
					{
						if (Mathf.Abs (xCordDifference) > Mathf.Abs (zCordDifference)) 
						{
						transform.rotation = Quaternion.AngleAxis (-90, Vector3.up);
						}

						else 
						{
						transform.rotation = Quaternion.AngleAxis (180, Vector3.up);
						}
					}

					else if (xCordDifference > 0 && zCordDifference < 0) 
					{
						if (Mathf.Abs (xCordDifference) > Mathf.Abs (zCordDifference)) 
						{
						transform.rotation = Quaternion.AngleAxis (90, Vector3.up);
						}

						else 
						{
						transform.rotation = Quaternion.AngleAxis (180, Vector3.up);
						}
					}
				}
			}

			// With x offset 0 and z offset 0 the first case matches, so this ray turns the enemy
			// to 0 degrees, facing +z.
			if (Physics.Raycast (transform.position, Vector3.right, out hit, colliderRayLength))
			{
				if (hit.collider.gameObject.tag != "flag") 
				{
				transform.Translate (-pushDistance, 0, 0, Space.World);

				if (xCordDifference >= 0 && zCordDifference >= 0) 
					{
						if (Mathf.Abs (xCordDifference) > Mathf.Abs (zCordDifference)) 
						{
						transform.rotation = Quaternion.AngleAxis (0, Vector3.up);
						}

						else 
						{
						transform.rotation = Quaternion.AngleAxis (0, Vector3.up);
						}
					} 

					else if (xCordDifference < 0 && zCordDifference > 0) 
					{
						if (Mathf.Abs (xCordDifference) > Mathf.Abs (zCordDifference)) 
						{
						transform.rotation = Quaternion.AngleAxis (-90, Vector3.up);
						}

						else 
						{
						transform.rotation = Quaternion.AngleAxis (0, Vector3.up);
						}
					}

					else if (xCordDifference <= 0 && zCordDifference <= 0) 
					{
						if (Mathf.Abs (xCordDifference) > Mathf.Abs (zCordDifference)) 
						{
						transform.rotation = Quaternion.AngleAxis (-90, Vector3.up);
						}

						else 
						{
						transform.rotation = Quaternion.AngleAxis (180, Vector3.up);
						}
					}

					else if (xCordDifference > 0 && zCordDifference < 0) 
					{
						if (Mathf.Abs (xCordDifference) > Mathf.Abs (zCordDifference)) 
						{
						transform.rotation = Quaternion.AngleAxis (180, Vector3.up);
						}

						else 
						{
						transform.rotation = Quaternion.AngleAxis (180, Vector3.up);
						}
				}
			}
		}

			// Offsets still hold this frame's values from before any push, since
			// FindPlayerEnemyCoordinates is not run again between rays.
			if (Physics.Raycast (transform.position, -Vector3.right, out hit, colliderRayLength))
			{
				if (hit.collider.gameObject.tag != "flag") 
				{
				transform.Translate (pushDistance, 0, 0, Space.World);

				if (xCordDifference >= 0 && zCordDifference >= 0) 
					{
						if (Mathf.Abs (xCordDifference) > Mathf.Abs (zCordDifference)) 
						{
						transform.rotation = Quaternion.AngleAxis (90, Vector3.up);
						}

						else 
						{
						transform.rotation = Quaternion.AngleAxis (0, Vector3.up);
						}
					} 

					else if (xCordDifference < 0 && zCordDifference > 0) 
					{
						if (Mathf.Abs (xCordDifference) > Mathf.Abs (zCordDifference)) 
						{
						transform.rotation = Quaternion.AngleAxis (0, Vector3.up);
						}

						else 
						{
						transform.rotation = Quaternion.AngleAxis (0, Vector3.up);
						}
					}

					else if (xCordDifference <= 0 && zCordDifference <= 0) 
					{
						if (Mathf.Abs (xCordDifference) > Mathf.Abs (zCordDifference)) 
						{
						transform.rotation = Quaternion.AngleAxis (180, Vector3.up);
						}

						else 
						{
						transform.rotation = Quaternion.AngleAxis (180, Vector3.up);
						}
					}

					else if (xCordDifference > 0 && zCordDifference < 0) 
					{
						if (Mathf.Abs (xCordDifference) > Mathf.Abs (zCordDifference)) 
						{
						transform.rotation = Quaternion.AngleAxis (90, Vector3.up);
						}

						else 
						{
						transform.rotation = Quaternion.AngleAxis (180, Vector3.up);
						}
					}
				}
			}

			// Last ray, so its rotation is the one Update's forward move uses when it hits.
			if (Physics.Raycast (transform.position, -Vector3.forward, out hit, colliderRayLength))
			{
				if (hit.collider.gameObject.tag != "flag") 
				{
				transform.Translate (0, 0, pushDistance, Space.World);

				if (xCordDifference >= 0 && zCordDifference >= 0) 
					{
						if (Mathf.Abs (xCordDifference) > Mathf.Abs (zCordDifference)) 
						{
						transform.rotation = Quaternion.AngleAxis (90, Vector3.up);
						}

						else 
						{
						transform.rotation = Quaternion.AngleAxis (0, Vector3.up);
						}
					} 

					else if (xCordDifference < 0 && zCordDifference > 0) 
					{
						if (Mathf.Abs (xCordDifference) > Mathf.Abs (zCordDifference)) 
						{
						transform.rotation = Quaternion.AngleAxis (-90, Vector3.up);
						}

						else 
						{
						transform.rotation = Quaternion.AngleAxis (0, Vector3.up);
						}
					}

					else if (xCordDifference <= 0 && zCordDifference <= 0) 
					{
						if (Mathf.Abs (xCordDifference) > Mathf.Abs (zCordDifference)) 
						{
						transform.rotation = Quaternion.AngleAxis (-90, Vector3.up);
						}

						else 
						{
						transform.rotation = Quaternion.AngleAxis (-90, Vector3.up);
						}
					}

					else if (xCordDifference > 0 && zCordDifference < 0) 
					{
						if (Mathf.Abs (xCordDifference) > Mathf.Abs (zCordDifference)) 
						{
						transform.rotation = Quaternion.AngleAxis (90, Vector3.up);
						}

						else 
						{
						transform.rotation = Quaternion.AngleAxis (90, Vector3.up);
						}
					}
				}
			}
	}

	IEnumerator LoadAnotherLevel()
	{
		// WaitForSeconds uses scaled time, so a time scale of 0 would hold the coroutine here.
		yield return new WaitForSeconds (delayTime);

		// The ad is shown only if it finished loading since Awake; otherwise the scene loads
		// without it.
		if (interstitial.IsLoaded()) 
		{
			interstitial.Show();
		}

		// Loads by name, so a scene named "Leaderboard" must be in the build's scene list.
		Application.LoadLevel ("Leaderboard");
	}

	/// <summary>
	/// Runs in Awake, so the interstitial field is set before LoadAnotherLevel or OnDestroy use it,
	/// and each enemy instance makes its own request.
	/// </summary>
	private void RequestInterstitial()
	{
		string adUnitId = "ca-app-pub-0000000000000000/0000000000";

		// Create an interstitial.
		interstitial = new InterstitialAd(adUnitId);

		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();

		// Load the interstitial with the request.
		interstitial.LoadAd(request);
	}

	void OnDestroy()
	{
		// Cycles 1 to 2 and 2 to 3, which resets to 1; the saved value is what the next Awake
		// reads.
		AdmobEnemyCounter++;

		if (AdmobEnemyCounter == 3) 
		{
			AdmobEnemyCounter = 1;
		}

		PlayerPrefs.SetInt ("GlowAdmobEnemyCounterKey", AdmobEnemyCounter);
		// Each round requests its own interstitial, so this one is released with the scene.
		interstitial.Destroy ();
	}
}
