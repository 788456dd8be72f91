/*
 * Draws a full-screen immediate-mode menu with quit, rate and play buttons. Each button plays a
 * click sound and then quits, opens a store page or loads the first level.
 */
using UnityEngine;

/// <summary>
/// Guarantees the AudioSource that the legacy audio property returns for PlayOneShot.
/// </summary>
[RequireComponent(typeof(AudioSource))]

public class Menu: MonoBehaviour {
	public GUIStyle playButton;
	public GUIStyle scoreButton;
	public GUIStyle rateButton;
	public GUIStyle quitButton;
	public GUIStyle backgroundTexture;
	private bool revmobAd;
	
	private bool showAd = true;

	public AudioClip buttonClickSound;

	void OnGUI(){

		GUI.Box(new Rect(0,0,Screen.width,Screen.height) ,"", backgroundTexture);

		// Button sizes use integer arithmetic scaled to a 480-pixel-high reference. For example,
		// at a height of 720, 80*720/480 gives a 120-pixel square in the top-right corner.
		if (GUI.Button(new Rect(Screen.width-80*Screen.height/480,0 ,80*Screen.height/480, 80*Screen.height/480),"", quitButton)){
				audio.PlayOneShot(buttonClickSound, 1.0f);
				Application.Quit();
		}
		
		if (GUI.Button(new Rect(Screen.width-80*Screen.height/480,Screen.height-80*Screen.height/480 ,80*Screen.height/480, 80*Screen.height/480),"", rateButton)){
				audio.PlayOneShot(buttonClickSound, 1.0f);
				Application.OpenURL("market://details?id=com.example.game");
		}
		
		if (GUI.Button(new Rect(Screen.width/15f,Screen.height/2+30*Screen.height/480 ,380*Screen.width/800, 90*Screen.height/480),"", playButton)){
				audio.PlayOneShot(buttonClickSound, 1.0f);
				Application.LoadLevel("LevelOne");
		}

	}
	
	// Use this for initialization
	void Start () {
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
