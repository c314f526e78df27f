/*
 * Counts frames in Update, and once more than five have passed, OnGUI draws a window whose buttons
 * load the anatomy, quiz or start-up scene or quit the application.
 */
using UnityEngine;

public class show_button_circulation : MonoBehaviour 
{
	private int  counter ;
	private int  timer = 5;
	Rect windowRect0 = new Rect (Screen.width * 0.25f, Screen.height * 0.325f, 115, 120);
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		counter ++;
	}
	
	void OnGUI()
	{
		// counter starts at 0 and rises once per Update, so the window first appears after six
		// Updates.
		if (counter > timer)
		{
			GUI.Window (0, windowRect0, display_buttons_in_window, string.Empty);
		}
	}
		
	void display_buttons_in_window (int windowID)
	{
		if (windowID == 0)
		{
			if (GUI.Button (new Rect (5, 20, 105, 20), "<color=white><b>ANATOMY </b></color>"))
			{
				Application.LoadLevel("scene_anatomy");
			}	
			
		    if (GUI.Button (new Rect (5, 45, 105, 20), "<color=white><b>QUIZ </b></color>"))
			{
				Application.LoadLevel("scene_quiz");
			}	
			if (GUI.Button (new Rect (5, 70, 105, 20), "<color=white><b>HOME </b></color>"))
			{
				Application.LoadLevel("scene_start_up");
			}
								
            if (GUI.Button (new Rect (5, 95, 105, 20), "<color=white><b>EXIT </b></color>"))
			{
				Application.Quit();
			}	
		}
	}	
}
