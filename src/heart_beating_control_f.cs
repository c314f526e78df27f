/*
 * Plays a flip-book heart animation and shows one of three explanation texts beside it. Start
 * loads three '#'-separated text resources. Update finds the frames named str followed by 0 to
 * no_of_frame-1, pulls the current one forward to z -2, pushes the rest back to z 1, and steps the
 * counter every timer frames. OnGUI first runs get_option so at most one toggle stays on, then
 * draws the text for that toggle. With str set to "tmp-" no animation runs, and the GUI shows only
 * a button that loads the circulation scene.
 */
using UnityEngine;

public class heart_beating_control_f : MonoBehaviour {

	int counter ;
	public int timer = 10;
	public string str;
	public float scale;
	int update_count;
	string [] heart_circulation;
	string [] cycles;
	string [] ecg;
	
	private Vector2 scrollViewVector = Vector2.zero;
	private bool [] display_option = {true,false,false} ;
	
	public int no_of_frame;
	int last_option;
	void Start () {
		heart_circulation = read_txt_file("circulation");
		cycles = read_txt_file("cycles");
		ecg = read_txt_file("ecg");
		last_option = 0;
	
	}
	
	void Update () {	
		if (str!="tmp-")
		{
			
			// The frames are looked up by name and rescaled on every update, so a change to scale
			// shows on the next frame.
			GameObject [] frames = new GameObject[no_of_frame];
			for (int i = 0; i < no_of_frame; i++) 
			{
				frames[i] = GameObject.Find (str+i);
				frames[i].transform.localScale = new Vector3(scale,scale,scale);
				
			}
			// counter only grows and the modulo wraps it: with 12 frames, counter 13 shows frame
			// 1.
			int current_frame = counter % no_of_frame;
			float frame_x = 0;
			float frame_y = 1;

	 		for (int i = 0; i < no_of_frame; i++) 
			{
				
				if (i==current_frame)
					frames[i].transform.position = new Vector3(frame_x,frame_y, -2f);
				else 
					frames[i].transform.position = new Vector3(frame_x,frame_y, 1f);
				
			}
			
			// The frame advances once every timer updates. With timer 0 or below, update_count never
			// equals it and the animation stops on one frame.
			update_count ++;
			if (update_count == timer)
			{
				counter ++;
				update_count = 0 ;
			}
		}
	}

	void OnGUI()
	{
		get_option();
		if (str=="tmp-")
		{
			if(GUI.Button(new Rect(Screen.width*0.275f, Screen.height*0.825f, 500, 40),"<color=white><size=18><b>Click Here to Start </b></size></color>",GUI.skin.label))
			{
				Application.LoadLevel("scene_circulation");
	
			}
		}
		else
		{
			// The assignment writes the toggle's new state back into display_option before the
			// test, so get_option sees the click on the next OnGUI call.
			if (display_option[0] = GUI.Toggle(new Rect(Screen.width*0.75f,Screen.height*0.8f, 100,25), display_option[0], "Blood Flow")) 
			{
				GUI.Label(new Rect(Screen.width*0.675f, Screen.height*0.275f -20 , Screen.width*0.315f, 20), "<color=red><b>Blood Flow</b></color>");
				// Only the first '#'-separated section of each text resource is shown.
				display_text(heart_circulation[0]);
				
			}
			if (display_option[1] = GUI.Toggle(new Rect(Screen.width*0.75f,Screen.height*0.825f, 200,25), display_option[1], "Electrocardiogram (ECG)")) 
			{
				GUI.Label(new Rect(Screen.width*0.675f, Screen.height*0.275f -20 , Screen.width*0.315f, 20), "<color=red><b>Electrocardiogram (ECG)</b></color>");
				display_text(ecg[0]);				
			}
			
			if (display_option[2] = GUI.Toggle(new Rect(Screen.width*0.75f,Screen.height*0.85f, 100,25), display_option[2], "Cardiac Cycle")) 
			{
								
				GUI.Label(new Rect(Screen.width*0.675f, Screen.height*0.275f -20 , Screen.width*0.315f, 20), "<color=red><b>Cardiac Cycle</b></color>");
				display_text(cycles[0]);
				
			}
		}
		
		
	}

	public string[] read_txt_file(string file_name)
	{ 
		var textAssets = (TextAsset) Resources.Load(file_name) ;

		// Split on '#' keeps empty sections, so two '#' in a row give an empty string in the
		// array.
		string text = textAssets.text ;
		char [] delimiterChars = {'#'};
		string [] datafield = text.Split (delimiterChars);
		return datafield;
	
	}
	
	void display_text( string innerText )
	{
		// The content rect is twice the screen height, so the view can scroll over text up to that
		// height.
		scrollViewVector = GUI.BeginScrollView( new Rect(Screen.width*0.675f, Screen.height*0.275f, Screen.width*0.315f, Screen.height*0.475f), scrollViewVector , new Rect( 0, 0, Screen.width*0.275f, Screen.height*2),false,false );
		GUI.backgroundColor = Color.white;
		GUI.TextArea(new Rect(0,0,  Screen.width*0.275f,  Screen.height*2),"<color=white>"+innerText+"</color>",GUI.skin.label);
		GUI.EndScrollView();
	}
	
	/// <summary>
	/// Keeps one option at most. Example: last_option 0 and the user ticks 2, so c is 2, option 0
	/// is cleared and 2 becomes last_option. A box ticked alone becomes last_option, so the box
	/// ticked next wins after everything was unticked too. Unticking everything leaves no text shown.
	/// </summary>
	void get_option()
	{
		int c = 0;
		for (int i=0; i<display_option.Length;i++)
		{
			if (display_option[i] == true)
				c ++;
				
		}
		if (c>1)
		{
			int new_opt = last_option;
			for (int i=0; i<display_option.Length;i++)
			{
				if ((display_option[i] == true )& (i!=last_option))
					new_opt = i;
		
			}
			display_option [last_option] = false;
			last_option = new_opt;
			display_option[new_opt] = true;
		}
		else if (c == 1)
			last_option = System.Array.IndexOf(display_option, true);
	}
}
