/*
 * Draws a centered splash square sized by screen height (400 pixels at 480 high), and two seconds
 * after Awake a coroutine loads the MainMenu scene.
 */
using UnityEngine;
using System.Collections;

public class Splash : MonoBehaviour
{
	public GUIStyle splashGUI;
	
	void OnGUI()
	{
		GUI.Label(new Rect(Screen.width / 2 - 200 * Screen.height / 480, Screen.height / 2 - 200 * Screen.height / 480, 400 * Screen.height / 480, 400 * Screen.height / 480), string.Empty, splashGUI);
	}

	
	void Awake()
	{
		StartCoroutine(LoadMenu());
	}
	
	void Update()
	{
	}
	
	IEnumerator LoadMenu()
	{
		yield return new WaitForSeconds(2f);
		
		Application.LoadLevel("MainMenu");
	}
}
