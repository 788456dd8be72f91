/*
 * Moves the player in one of four world-axis directions, set by keys in Update or by on-screen
 * buttons in OnGUI, with a fixed step each frame in PlayerMotion. CheckPlayerCollision then casts
 * four axis rays. A wall pushes the player back and picks a new heading, using freezeInputs and
 * the wasOn flags to prefer the last chosen heading. An object tagged "flag" is collected for
 * points instead. Awake places ten of twenty flags at random, restores the saved level and ad
 * counter, and starts loading an interstitial. When flagsCount reaches zero, scores go to
 * PlayerPrefs and a coroutine shows the ad and loads the leaderboard scene.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;

/// <summary>
/// RequireComponent makes Unity add an AudioSource, which the audio property in
/// CheckPlayerCollision plays flag sounds through.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class PlayerMovement : MonoBehaviour 
{
	/// <summary>
	/// The starting position, copied from the transform and written only in Awake.
	/// </summary>
	public float xPosition;
	public float yPosition;
	public float zPosition;
	
	/// <summary>
	/// Every writer sets exactly one of the four to true, and PlayerMotion checks them in the order
	/// left, right, up, down.
	/// </summary>
	public bool leftStatus;
	public bool rightStatus;
	public bool upStatus;
	public bool downStatus;
	public bool pushPlayer;
	/// <summary>
	/// True while a direction was chosen in about the last ten frames. Collision turns then follow
	/// the last horizontal or vertical heading instead of a fixed default.
	/// </summary>
	public bool freezeInputs;
	/// <summary>
	/// PlayerMotion sets wasOnRight true when moving right and false when moving left, and wasOnUp
	/// true when moving up and false when moving down. wasOnLeft and wasOnDown are only reset in
	/// Awake.
	/// </summary>
	public bool wasOnRight;
	public bool wasOnLeft;
	public bool wasOnUp;
	public bool wasOnDown;
	public Vector3 holdPosition;
	
	private float delayTime = 0.5f;
	private float colliderRayLength;
	/// <summary>
	/// Awake sets these, so values from the Inspector are overwritten.
	/// </summary>
	public float playerSpeed;
	public float pushDistance;
	/// <summary>
	/// Frames left before freezeInputs clears. Every direction input sets it to 10, and Update
	/// counts it down once per frame.
	/// </summary>
	public int followDirectionTimer;
	public int keyValue;
	
	public GameObject flagObject;
	public GUIStyle leftcustomButton;
	public GUIStyle rightcustomButton;
	public GUIStyle upcustomButton;
	public GUIStyle downcustomButton;
	/// <summary>
	/// Twenty candidate flags: for each number N that RandomFlagsProducer picks, flagN moves to a
	/// fixed spot.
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
	// Points
	public AudioClip GetFlagsSound;
	public Font myFont;
	private GUIStyle myGUIStyleFont;
	/// <summary>
	/// Goes up by 100 for each flag collected and is written to PlayerPrefs each time.
	/// </summary>
	private int points = 0;
	private int glowTime;
	public GUIStyle scoreBackground;
	/// <summary>
	/// Starts at 10 to match the ten flags RandomFlagsProducer places, and reaching 0 ends the
	/// round in Update.
	/// </summary>
	private int flagsCount = 10;
	private int defaultLevel = 1;
	private int level = 1;
	
	InterstitialAd interstitial;
	/// <summary>
	/// Alternates between 1 and 2 across scene loads through PlayerPrefs; see Awake and OnDestroy.
	/// </summary>
	private int AdmobPlayerCounter = 1;
	private bool passedLeaderboardStarted = false;
	
	void OnGUI()
	{
		// Layout is set for an 800x480 screen and scaled, with integer division in the int terms.
		// For example, on a 1600x960 screen the level box starts at 800 - 75 = 725 and is 150 by
		// 90.
		GUI.Label(new Rect(Screen.width / 2 - 37.5f * Screen.width / 800, 10 * Screen.height / 480, 75 * Screen.width / 800, 45 * Screen.height / 480), "Level " + level, scoreBackground);
		
		GUI.Label(new Rect(0, 0, 150 * Screen.width / 800, 90 * Screen.height / 480), string.Empty, scoreBackground);
		// A new style is built on every OnGUI call, so the font size follows the current screen
		// height: 17 * 720 / 480 = 25 at 720 pixels high.
		myGUIStyleFont = new GUIStyle();
		myGUIStyleFont.font = myFont;
		myGUIStyleFont.fontSize = 17 * Screen.height / 480;
		myGUIStyleFont.normal.textColor = Color.yellow;
		GUI.Label(new Rect(15 * Screen.width / 800, 10 * Screen.height / 480, 0, 0), "FLAGS LEFT  " + flagsCount.ToString(), myGUIStyleFont);
		GUI.Label(new Rect(15 * Screen.width / 800, 30 * Screen.height / 480, 0, 0), "POINTS  " + points.ToString(), myGUIStyleFont);
		GUI.Label(new Rect(15 * Screen.width / 800, 50 * Screen.height / 480, 0, 0), "TIME  " + glowTime.ToString(), myGUIStyleFont);
		
		// The four buttons make a cross in the bottom-right corner. Each is a square with a side
		// of 80/480 of the screen height, and each press sets the same state as the matching key
		// in CheckInputKey.
		if(GUI.Button(new Rect(Screen.width - 240 * Screen.height / 480, Screen.height - 160 * Screen.height / 480, 80 * Screen.height / 480, 80 * Screen.height / 480), string.Empty, leftcustomButton))
		{
			followDirectionTimer = 10;
			freezeInputs = true;
			
			leftStatus = true;
			rightStatus = false;
			upStatus = false;
			downStatus = false;
		}
		
		if(GUI.Button(new Rect(Screen.width - 80 * Screen.height / 480, Screen.height - 160 * Screen.height / 480, 80 * Screen.height / 480, 80 * Screen.height / 480), string.Empty, rightcustomButton))
		{
			followDirectionTimer = 10;
			freezeInputs = true;
			
			leftStatus = false;
			rightStatus = true;
			upStatus = false;
			downStatus = false;
		}
		
		if(GUI.Button(new Rect(Screen.width - 160 * Screen.height / 480, Screen.height - 240 * Screen.height / 480, 80 * Screen.height / 480, 80 * Screen.height / 480), string.Empty, upcustomButton))
		{
			followDirectionTimer = 10;
			freezeInputs = true;
			
			leftStatus = false;
			rightStatus = false;
			upStatus = true;
			downStatus = false;
		}
		
		if(GUI.Button(new Rect(Screen.width - 160 * Screen.height / 480, Screen.height - 80 * Screen.height / 480, 80 * Screen.height / 480, 80 * Screen.height / 480), string.Empty, downcustomButton))
		{
			followDirectionTimer = 10;
			freezeInputs = true;
			
			leftStatus = false;
			rightStatus = false;
			upStatus = false;
			downStatus = true;
		}
	}
	
	void Awake()
	{
		// GetInt returns 0 when the key is missing, so any value other than 2 resets the counter
		// to 1.
		AdmobPlayerCounter = PlayerPrefs.GetInt("GlowAdmobPlayerCounterKey");
		if(AdmobPlayerCounter != 2)
		{
			AdmobPlayerCounter = 1;
		}
		// Loading starts here, so the ad has the whole round to get ready before
		// LoadPassedLeaderboard checks it.
		RequestInterstitial();
		
		// A missing key gives 0, so only a saved level above 1 replaces the default of 1. The
		// result is written back so the key exists afterwards.
		defaultLevel = PlayerPrefs.GetInt("GlowLevelKey");
		if(defaultLevel > 1)
		{
			level = defaultLevel;
		}
		PlayerPrefs.SetInt("GlowLevelKey", level);
		
		RandomFlagsProducer();
		
		leftStatus = false;
		rightStatus = false;
		// Every round starts moving up, along the +z axis.
		upStatus = true;
		downStatus = false;
		
		pushPlayer = false;
		freezeInputs = false;
		
		wasOnUp = false;
		wasOnRight = false;
		wasOnLeft = false;
		wasOnDown = false;
		
		// Set values: a step of 4 units per frame, a push-back of 10 units, and rays 15 units
		// long.
		playerSpeed = 4.0f;
		pushDistance = 10.0f;
		colliderRayLength = 15.0f;
		followDirectionTimer = 0;
		keyValue = 0;
		holdPosition = transform.position;
		xPosition = transform.position.x;
		yPosition = transform.position.y;
		zPosition = transform.position.z;
		glowTime = (int)Time.timeSinceLevelLoad;
	}
	
	void Start()
	{
	}
	
	void Update()
	{
		glowTime = (int)Time.timeSinceLevelLoad;
		
		// A press sets the timer to 10, the next ten Updates count it down to 0, and the eleventh
		// clears freezeInputs. Input is read after this check, so holding a key refreshes the
		// timer each frame and keeps freezeInputs on.
		if(followDirectionTimer <= 0)
		{
			freezeInputs = false;
		}
		else
		{
			followDirectionTimer--;
		}
		
		CheckInputKey();
		
		PlayerMotion();
		// Collisions are checked after the step, from the new position.
		CheckPlayerCollision();
		
		// PlayerPrefs are written on every frame of the two-second wait, not just once.
		if(flagsCount == 0)
		{
			glowTime = (int)Time.timeSinceLevelLoad;
			PlayerPrefs.SetInt("GlowPointsKey", points);
			PlayerPrefs.SetInt("GlowTimeKey", glowTime);
			PlayerPrefs.SetInt("GlowLevelKey", level);
			// flagsCount stays 0 through the wait, so the delayed scene change starts only once.
			if(!passedLeaderboardStarted)
			{
				passedLeaderboardStarted = true;
				StartCoroutine(LoadPassedLeaderboard());
			}
		}
	}
	
	/// <summary>
	/// Keys are checked in the order j, l, i, k, so when several are held the first one wins.
	/// </summary>
	void CheckInputKey()
	{
		if(Input.GetKey("j"))
		{
			followDirectionTimer = 10;
			freezeInputs = true;
			
			leftStatus = true;
			rightStatus = false;
			upStatus = false;
			downStatus = false;
		}
		else if(Input.GetKey("l"))
		{
			followDirectionTimer = 10;
			freezeInputs = true;
			
			leftStatus = false;
			rightStatus = true;
			upStatus = false;
			downStatus = false;
		}
		else if(Input.GetKey("i"))
		{
			followDirectionTimer = 10;
			freezeInputs = true;
			
			leftStatus = false;
			rightStatus = false;
			upStatus = true;
			downStatus = false;
		}
		else if(Input.GetKey("k"))
		{
			followDirectionTimer = 10;
			freezeInputs = true;
			
			leftStatus = false;
			rightStatus = false;
			upStatus = false;
			downStatus = true;
		}
	}
	
	void PlayerMotion()
	{
		if(leftStatus)
		{
			wasOnRight = false;
			// Steps happen once per Update call and aren't scaled by Time.deltaTime, so distance
			// per second follows the frame rate. The yaw turns the model to face its heading.
			transform.Translate(-playerSpeed, 0, 0, Space.World);
			transform.rotation = Quaternion.AngleAxis(-90, Vector3.up);
		}
		else if(rightStatus)
		{
			wasOnRight = true;
			transform.Translate(playerSpeed, 0, 0, Space.World);
			transform.rotation = Quaternion.AngleAxis(90, Vector3.up);
		}
		else if(upStatus)
		{
			wasOnUp = true;
			transform.Translate(0, 0, playerSpeed, Space.World);
			transform.rotation = Quaternion.AngleAxis(0, Vector3.up);
		}
		else if(downStatus)
		{
			wasOnUp = false;
			transform.Translate(0, 0, -playerSpeed, Space.World);
			transform.rotation = Quaternion.AngleAxis(180, Vector3.up);
		}
	}
	
	/// <summary>
	/// The four rays are cast one after another, and each reads transform.position when it is cast,
	/// so rays after a push-back start from the pushed position. A non-flag hit pushes the player
	/// 10 units away from that side and sets a new heading.
	/// </summary>
	void CheckPlayerCollision()
	{
		RaycastHit forwardHit;
		RaycastHit rightHit;
		RaycastHit leftHit;
		RaycastHit backwardHit;
		
		// Check forward collision
		if(Physics.Raycast(transform.position, Vector3.forward, out forwardHit, colliderRayLength))
		{
			if(forwardHit.collider.gameObject.tag != "flag")
			{
				// pushPlayer
				transform.Translate(0, 0, -pushDistance, Space.World);
				// For a wall ahead: if the player was recently steered, turn toward the last
				// horizontal heading, otherwise turn left. For example, moving right and then up
				// into a wall keeps wasOnRight true, so the player turns right.
				if(freezeInputs)
				{
					if(wasOnRight)
					{
						leftStatus = false;
			            rightStatus = true;
					}
					else
					{
						leftStatus = true;
			            rightStatus = false;
					}
					upStatus = false;
					downStatus = false;
				}
				else
				{
		            leftStatus = true;
					rightStatus = false;
					upStatus = false;
					downStatus = false;
				}
			}
			else
			{
				// Destroy takes effect at the end of the frame, while the count and score change
				// at once.
				audio.PlayOneShot(GetFlagsSound, 1f);
				Destroy(forwardHit.collider.gameObject);
				
				flagsCount--;
				points = points + 100;
				PlayerPrefs.SetInt("GlowPointsKey", points);
			}
		}
		
		// Check right collision
		if(Physics.Raycast(transform.position, Vector3.right, out rightHit, colliderRayLength))
		{
			if(rightHit.collider.gameObject.tag != "flag")
			{
				// pushPlayer
				transform.Translate(-pushDistance, 0, 0, Space.World);
				
				// For a wall on the right: if the player was recently steered, resume the last
				// vertical heading, otherwise go up. A wall on the left defaults to down, and one
				// behind defaults to right.
				if(freezeInputs)
				{
					if(wasOnUp)
					{
						upStatus = true;
						downStatus = false;
					}
					else
					{
						upStatus = false;
						downStatus = true;
					}
					leftStatus = false;
					rightStatus = false;
				}
				else
				{
		            leftStatus = false;
					rightStatus = false;
					upStatus = true;
					downStatus = false;
				}
			}
			else
			{
				audio.PlayOneShot(GetFlagsSound, 1f);
				Destroy(rightHit.collider.gameObject);
				
				flagsCount--;
				points = points + 100;
				PlayerPrefs.SetInt("GlowPointsKey", points);
			}
		}
		
		// Check left collision
		if(Physics.Raycast(transform.position, Vector3.left, out leftHit, colliderRayLength))
		{
			if(leftHit.collider.gameObject.tag != "flag")
			{
				// pushPlayer
				transform.Translate(pushDistance, 0, 0, Space.World);
				
				if(freezeInputs)
				{
					if(wasOnUp)
					{
						upStatus = true;
						downStatus = false;
					}
					else
					{
						upStatus = false;
						downStatus = true;
					}
					leftStatus = false;
					rightStatus = false;
				}
				else
				{
		            leftStatus = false;
					rightStatus = false;
					upStatus = false;
					downStatus = true;
				}
			}
			else
			{
				audio.PlayOneShot(GetFlagsSound, 1f);
				Destroy(leftHit.collider.gameObject);
				
				flagsCount--;
				points = points + 100;
				PlayerPrefs.SetInt("GlowPointsKey", points);
			}
		}
		
		// Check backward collision
		if(Physics.Raycast(transform.position, Vector3.back, out backwardHit, colliderRayLength))
		{
			if(backwardHit.collider.gameObject.tag != "flag")
			{
				//pushPlayer
				transform.Translate(0, 0, pushDistance, Space.World);
				
				if(freezeInputs)
				{
					if(wasOnRight)
					{
						leftStatus = false;
			            rightStatus = true;
					}
					else
					{
						leftStatus = true;
			            rightStatus = false;
					}
					upStatus = false;
					downStatus = false;
				}
				else
				{
					leftStatus = false;
					rightStatus = true;
					upStatus = false;
					downStatus = false;
				}
			}
			else
			{
				audio.PlayOneShot(GetFlagsSound, 1f);
				Destroy(backwardHit.collider.gameObject);
				
				flagsCount--;
				points = points + 100;
				PlayerPrefs.SetInt("GlowPointsKey", points);
			}
		}
	}
	
	/// <summary>
	/// Picks ten different numbers from 1 to 20, since Random.Range with ints leaves out the upper
	/// bound, and moves the matching flags. The other ten flags keep their scene positions.
	/// </summary>
	void RandomFlagsProducer()
	{
		int[] randomFlags = new int[10];
		bool repeatedValue = false;
		
		for(int i = 0; i < 10; i++)
		{
			int newRandomNumber = Random.Range(1, 21);
			randomFlags[i] = newRandomNumber;
			
			for(int j = 0; j < i; j++)
			{
				if(newRandomNumber == randomFlags[j])
				{
					repeatedValue = true;
					// A repeated number lowers i, so the loop's i++ redraws the same slot. For
					// example, draws of 7, 3, 7 repeat at j = 0, i drops to 1 and returns to 2,
					// and a new number is drawn.
					i--;
					break;
				}
			}
			if(repeatedValue)
			{
				repeatedValue = false;
				continue;
			}
			
			if(newRandomNumber == 1)
				flag1.position = new Vector3(750, 17, 775);
			else if(newRandomNumber == 2)
				flag2.position = new Vector3(1175, 17, 1225);
			else if(newRandomNumber == 3)
				flag3.position = new Vector3(375, 17, 1375);
			else if(newRandomNumber == 4)
				flag4.position = new Vector3(1225, 17, 275);
			else if(newRandomNumber == 5)
				flag5.position = new Vector3(275, 17, 325);
			else if(newRandomNumber == 6)
				flag6.position = new Vector3(-1300, 17, 575);
			else if(newRandomNumber == 7)
				flag7.position = new Vector3(-775, 17, 1225);
			else if(newRandomNumber == 8)
				flag8.position = new Vector3(-325, 17, 775);
			else if(newRandomNumber == 9)
				flag9.position = new Vector3(-650, 17, 175);
			else if(newRandomNumber == 10)
				flag10.position = new Vector3(-825, 17, 725);
			else if(newRandomNumber == 11)
				flag11.position = new Vector3(-925, 17, -325);
			else if(newRandomNumber == 12)
				flag12.position = new Vector3(-750, 17, -775);
			else if(newRandomNumber == 13)
				flag13.position = new Vector3(-925, 17, -1350);
			else if(newRandomNumber == 14)
				flag14.position = new Vector3(-1325, 17, -700);
			else if(newRandomNumber == 15)
				flag15.position = new Vector3(-850, 17, -975);
			else if(newRandomNumber == 16)
				flag16.position = new Vector3(1325, 17, -1225);
			else if(newRandomNumber == 17)
				flag17.position = new Vector3(1325, 17, -325);
			else if(newRandomNumber == 18)
				flag18.position = new Vector3(775, 17, -675);
			else if(newRandomNumber == 19)
				flag19.position = new Vector3(550, 17, -1325);
			else if(newRandomNumber == 20)
				flag20.position = new Vector3(525, 17, -275);
		}
	}
	
	/// <summary>
	/// Waits 2 seconds of scaled time and shows the interstitial only if it has finished loading.
	/// It then loads PassedLeaderboard without waiting for the ad to close.
	/// </summary>
	IEnumerator LoadPassedLeaderboard()
	{
		yield return new WaitForSeconds(2f);
		
		if(interstitial.IsLoaded())
		{
			interstitial.Show();
		}
		
		Application.LoadLevel("PassedLeaderboard");
	}
	
	/// <summary>
	/// Creates this round's interstitial and starts loading it with an empty request.
	/// LoadPassedLeaderboard checks whether it is ready through IsLoaded.
	/// </summary>
	void RequestInterstitial()
	{
		string adUnitId = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";

		// Initialize an InterstitialAd.
		interstitial = new InterstitialAd(adUnitId);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Load the interstitial with the request.
		interstitial.LoadAd(request);
	}
	
	/// <summary>
	/// Runs when this object is destroyed, such as on a scene change. It moves the counter from 1
	/// to 2 or from 2 to 1 (3 wraps to 1) and saves it, so the next Awake reads the other value.
	/// </summary>
	void OnDestroy()
	{
		AdmobPlayerCounter++;
		if(AdmobPlayerCounter == 3)
		{
			AdmobPlayerCounter = 1;
		}
		PlayerPrefs.SetInt("GlowAdmobPlayerCounterKey", AdmobPlayerCounter);
		// Each round requests its own interstitial, so this one is released with the scene.
		interstitial.Destroy();
	}
}
