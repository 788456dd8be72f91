/*
 * Shows a level-failed screen with Unity's immediate-mode GUI. Awake reads the run's points, the
 * level and the stored high score from PlayerPrefs, raises the high score to the points when they
 * match or beat it, and saves it back. OnGUI then redraws the panel, the scores and three buttons
 * every frame, scaling sizes from an 800 by 480 layout. OnDestroy writes zero back to the points
 * key.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]

public class FailedLeaderboard : MonoBehaviour {
	
	/// <summary>
	/// The default of 1 is replaced in Awake, which reads 0 if the level key was never set.
	/// </summary>
	int level = 1;
	
	private int points;
	
	private int highScore;
	
	private int totalLevelPoints;
	
	private int BonusPoints;
	
	public GUIStyle backgroundTexture;

	public GUIStyle FailedTexture;
	
	public GUIStyle playAgainButton;
	
	public GUIStyle quitButton;
	
	public GUIStyle rateButton;
	
	public Font myFont;
	
	private GUIStyle scoresGUI;
	
	private GUIStyle highScoresGUI;
	
	private GUIStyle LevelStatementStyle;
	
	public AudioClip buttonClickSound;
	
	private void OnGUI ()
	{
		GUI.Box(new Rect(0,0,Screen.width, Screen.height), string.Empty, backgroundTexture);
		
		// Sizes scale by Screen.width/800 and Screen.height/480. On a 1600x960 screen the panel is
		// 1000x500, with its left edge at 800-500=300, so it is centred.
		GUI.Box(new Rect(Screen.width/2-250*Screen.width/800, Screen.height/2-125*Screen.height/480,500*Screen.width/800,250*Screen.height/480), string.Empty, FailedTexture);
				
		// The styles are rebuilt on every OnGUI call, so font sizes follow the current screen
		// height.
		scoresGUI = new GUIStyle();
		scoresGUI.font = myFont;
		scoresGUI.fontSize = 25*Screen.height/480;
		scoresGUI.normal.textColor = Color.yellow;
		
		LevelStatementStyle = new GUIStyle();
		LevelStatementStyle.font = myFont;
		LevelStatementStyle.fontSize = 25*Screen.height/480;
		LevelStatementStyle.normal.textColor = Color.red;
		
		highScoresGUI = new GUIStyle();
		highScoresGUI.font = myFont;
		highScoresGUI.fontSize = 20*Screen.height/480;
		highScoresGUI.normal.textColor = Color.cyan;
		
		GUI.Label(new Rect(1.15f*Screen.width/3, Screen.height/2-70*Screen.height/480,0,0), "HIGH SCORE   " + highScore.ToString(), highScoresGUI);
		
		GUI.Label(new Rect(1.05f*Screen.width/3, Screen.height/2-10*Screen.height/480,0,0), "FLAG POINTS", scoresGUI);
		
		GUI.Label(new Rect(1.15f*Screen.width/3, Screen.height/2+50*Screen.height/480,0,0), "LEVEL " + level.ToString() + " FAILED!", LevelStatementStyle);
				
		GUI.Label(new Rect(1.85f*Screen.width/3, Screen.height/2-10*Screen.height/480,0,0), points.ToString(), scoresGUI);
		
		// Buttons scale by height only, so they stay square. They are 100 units wide and sit at
		// -160, -50 and +60 units from the centre, which leaves 10-unit gaps between them.
		if(GUI.Button(new Rect(Screen.width/2 - 160*Screen.height/480, 3*(Screen.height/4), 100*Screen.height/480, 100*Screen.height/480), string.Empty, playAgainButton))
        {
			audio.PlayOneShot(buttonClickSound);
			Application.LoadLevel("LevelOne");
        }
		
		if(GUI.Button(new Rect(Screen.width/2 - 50*Screen.height/480, 3*(Screen.height/4), 100*Screen.height/480, 100*Screen.height/480), string.Empty, rateButton))
        {
			audio.PlayOneShot(buttonClickSound);
			Application.OpenURL("market://details?id=com.brimeza.glowracer");
        }
		
		if(GUI.Button(new Rect(Screen.width/2 + 60*Screen.height/480, 3*(Screen.height/4), 100*Screen.height/480, 100*Screen.height/480), string.Empty, quitButton))
        {
			audio.PlayOneShot(buttonClickSound);
			Application.Quit();
        }
	}
	
	void Awake () {
		points = PlayerPrefs.GetInt("GlowPointsKey");
		
		level = PlayerPrefs.GetInt("GlowLevelKey");
		
		highScore = PlayerPrefs.GetInt ("GlowHighScoreKey");
		
		totalLevelPoints = PlayerPrefs.GetInt("GlowPointsKey");
		if(totalLevelPoints >= highScore)
		{
			highScore = totalLevelPoints;
		}
		PlayerPrefs.SetInt ("GlowHighScoreKey", highScore);
	}
	
	void Update () {
		
	}
	
	void OnDestroy () {
		
		points = 0;
		
		totalLevelPoints = 0;
		
		// Only the points key is cleared. The level and the high score stay stored.
		PlayerPrefs.SetInt("GlowPointsKey", points);
	}
}
