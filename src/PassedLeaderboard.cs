/*
 * Shows the results screen for a finished level. Awake reads the flag points, elapsed time and
 * level number from PlayerPrefs, turns any time under 100 into a bonus, and saves the total as the
 * high score when it matches or beats the stored one. OnGUI redraws the panel from these cached
 * fields on every GUI event and offers buttons to replay, rate, quit or advance. OnDestroy clears
 * the stored points and time.
 */
using UnityEngine;

[ RequireComponent( typeof( AudioSource ) ) ]
public class PassedLeaderboard : MonoBehaviour {
	
	private int level = 1;
	
	public GUIStyle backgroundTexture;
	public GUIStyle PassedTexture;
	public GUIStyle playAgainButton;
	public GUIStyle quitButton;
	public GUIStyle rateButton;
	
	private int points;
	private int levelTime;
	private int highScore;
	private int totalLevelPoints;
	private int BonusPoints;
	
	public Font myFont;
	private GUIStyle scoresGUI;
	private GUIStyle highScoresGUI;
	
	private GUIStyle LevelStatementStyle;
	private bool showLevelLater = false;
	
	public GUIStyle nextLevelButton;
	
	private int timeBonus;
	private int timeDifference;
	
	
	public AudioClip buttonClickSound;
	
	void OnGUI()
	{
		GUI.Box(new Rect(0,0,Screen.width,Screen.height),string.Empty,backgroundTexture);
			
		// Positions scale an 800x480 reference layout by the current width and height, so the
		// 500x250 panel stays centred at any resolution.
		GUI.Box(new Rect(Screen.width/2-250*Screen.width/800,Screen.height/2-125*Screen.height/480,500*Screen.width/800,250*Screen.height/480),string.Empty,PassedTexture);
		
		// Styles are rebuilt on every GUI call so the font size follows the screen height, e.g. 20
		// at 480 pixels and 40 at 960.
		scoresGUI=new GUIStyle();
		scoresGUI.font=myFont;
		scoresGUI.fontSize=20*Screen.height/480;
		scoresGUI.normal.textColor=Color.yellow;
		
		
		LevelStatementStyle=new GUIStyle();
		LevelStatementStyle.font=myFont;
		LevelStatementStyle.fontSize=20*Screen.height/480;
		LevelStatementStyle.normal.textColor=Color.green;
		
		highScoresGUI=new GUIStyle();
		highScoresGUI.font=myFont;
		highScoresGUI.fontSize=20*Screen.height/480;
		highScoresGUI.normal.textColor=Color.cyan;
		GUI.Label(new Rect(1.15f*Screen.width/3f,Screen.height/2-70   *Screen.height/480,0,0),"HIGH SCORE   "+highScore,highScoresGUI);
		
		GUI.Label(new Rect(Screen.width/3f,Screen.height/2-30   *Screen.height/480,0,0),"FLAG POINTS",scoresGUI);
		GUI.Label(new Rect(Screen.width/3f,Screen.height/2-0   *Screen.height/480,0,0),"TIME BONUS",scoresGUI);
		GUI.Label(new Rect(Screen.width/3f,Screen.height/2+30   *Screen.height/480,0,0),"TOTAL POINTS",scoresGUI);
		// Once Next is pressed the level field is already one higher, so the else branch subtracts
		// one to keep naming the finished level until the scene reloads.
		if(!showLevelLater)
			GUI.Label(new Rect(1.15f*Screen.width/3f,Screen.height/2+70   *Screen.height/480,0,0),"LEVEL "+(level)+" COMPLETED!",LevelStatementStyle);
		else
			GUI.Label(new Rect(1.15f*Screen.width/3f,Screen.height/2+70   *Screen.height/480,0,0),"LEVEL "+(level-1)+" COMPLETED!",LevelStatementStyle);
		
		GUI.Label(new Rect(1.85f*Screen.width/3f,Screen.height/2-30   *Screen.height/480,0,0),points.ToString(),scoresGUI);
		GUI.Label(new Rect(1.85f*Screen.width/3f,Screen.height/2-0  *Screen.height/480,0,0),""+timeDifference+"x10 = "+
			timeBonus,scoresGUI);
		
		GUI.Label(new Rect(1.85f*Screen.width/3f,Screen.height/2+30   *Screen.height/480,0,0),totalLevelPoints.ToString(),scoresGUI);
		
		
		// The four buttons are squares sized and spaced by height only, placed side by side at
		// three quarters of the screen height.
		if(GUI.Button(new Rect(Screen.width/2-215*Screen.height/480,3*(Screen.height/4),100*Screen.height/480,100*Screen.height/480),string.Empty,playAgainButton))
		{
			audio.PlayOneShot(buttonClickSound,1);
			Application.LoadLevel("LevelOne");
		}
		
		
		if(GUI.Button(new Rect(Screen.width/2-105*Screen.height/480,3*(Screen.height/4),100*Screen.height/480,100*Screen.height/480),string.Empty,rateButton))
		{
			audio.PlayOneShot(buttonClickSound,1);
			Application.OpenURL("market://details?id=com.brimeza.glowracer");
		}
		
		
		if(GUI.Button(new Rect(Screen.width/2+5*Screen.height/480,3*(Screen.height/4),100*Screen.height/480,100*Screen.height/480),string.Empty,quitButton))
		{
			audio.PlayOneShot(buttonClickSound,1);
			Application.Quit();
		}

		
		if(GUI.Button(new Rect(Screen.width/2+115   *Screen.height/480,3*(Screen.height/4),100*Screen.height/480,100*Screen.height/480),string.Empty,nextLevelButton))
		{
			audio.PlayOneShot(buttonClickSound,1);
			level++;
			showLevelLater = true;
			
			// Saving the incremented level lets the reloaded scene read it. The replay button
			// loads the same scene without touching this key.
			PlayerPrefs.SetInt("GlowLevelKey",level);
			
			Application.LoadLevel("LevelOne");
		}
		
	}
	
	void Awake()
	{
		points=PlayerPrefs.GetInt("GlowPointsKey");
		levelTime=PlayerPrefs.GetInt("GlowTimeKey");
		level=PlayerPrefs.GetInt("GlowLevelKey");
		// For a time of 73, the difference is 27 and the bonus is 270, so the total is 270 plus
		// the flag points. A time of 100 or more earns no bonus.
		if(levelTime<100)
		{
			timeDifference=100-levelTime;
			timeBonus=(100-levelTime)*10;
			totalLevelPoints=(100-levelTime)*10+points;
			
		}
		else
		{
			timeDifference=0;
			timeBonus=0;
			totalLevelPoints=points;
		}

		highScore=PlayerPrefs.GetInt("GlowHighScoreKey");
		// A tie also replaces the high score, and the key is written back whether or not it
		// changed.
		if(totalLevelPoints>=highScore)
		{
			highScore=totalLevelPoints;
		}
		PlayerPrefs.SetInt("GlowHighScoreKey",highScore);
	
	}

	void OnDestroy()
	{
		// Only the points and time keys are reset in storage, so the level and high score keys
		// keep their values.
		points=0;
		levelTime=0;
		timeBonus=0;
		timeDifference=0;
		totalLevelPoints=0;
		
		PlayerPrefs.SetInt("GlowPointsKey",points);
		PlayerPrefs.SetInt("GlowTimeKey",levelTime);
	}

}
