/*
 * Lets the user pick a heart part with the mouse and read about it. Start loads the object names,
 * display names and descriptions from '#'-separated text resources whose entries line up by index,
 * and records each object's starting position. Update casts a ray from the mouse. Hovering tints
 * the part yellow and remembers its old colour, and clicking moves every other part aside and
 * opens the clicked part's description. OnGUI draws the hover label, the description, a return
 * button that puts every part back, and a window of scene buttons.
 */
using UnityEngine;

public class mouse_on_anatomy : MonoBehaviour {
	
	string on_obj = string.Empty;
	string click_obj = string.Empty;
	int clicked_object_no;
	int on_object_no;
	bool mouse_over;
	bool mouse_click;
	
	string [] txt_full_description;
	string [] txt_name;
	bool display_restart;
	Color original_color;
	string [] all_object;
	Vector3 [] all_original_pos ;
	private Vector2 scrollViewVector = Vector2.zero;
	bool  display_information;
	private Rect windowRect0;
	
	// Use this for initialization
	void Start () {
	
		//read the name all object in the scene
		all_object = read_txt_file("object_name");
		int no_object = all_object.Length;
		// Positions are captured once here, so the return button restores the layout as it was at
		// start.
		all_original_pos = new Vector3[no_object];
	
		//keep all original position of the objects
		for (int i=0; i<no_object;i++)
			all_original_pos[i] = GameObject.Find(all_object[i]).transform.position;
	
	
		//display the object name if mouse over
		txt_name = read_txt_file("part_name");
		windowRect0 = new Rect((Screen.width*0.1f), (Screen.height*0.325f) , 115, 145);
		//read the description
		txt_full_description = read_txt_file("full_description");
		
	}
	
	// Update is called once per frame
	void Update () {
		 
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition );
		RaycastHit hitInfo;

		// The ray is cast twice. Hover needs the button up and click needs it down, and both are
		// off while a description is open, so clicks are ignored until the user returns.
		mouse_over = (Physics.Raycast(ray, out hitInfo)&(!Input.GetButton("Fire1")&!display_information));
		mouse_click = (Physics.Raycast(ray, out hitInfo)&(Input.GetButton("Fire1")&!display_information));

		if (mouse_over)
		{	
			// An empty on_obj means nothing has been highlighted yet, so there is no old colour to
			// restore.
			if (string.Equals(on_obj,string.Empty))
			{
				on_obj = hitInfo.collider.name;
				original_color = GameObject.Find(hitInfo.collider.name).renderer.material.color;
				GameObject.Find(hitInfo.collider.name).renderer.material.color = Color.yellow;
				on_object_no = get_object_no(on_obj);
				print("mouse over no=  "+on_object_no);	
			}
			else
				if (!string.Equals(on_obj,hitInfo.collider.name))
				{
					// The previous part gets its saved colour back before the new part's colour is
					// saved, since original_color holds only one value.
					GameObject.Find(on_obj).renderer.material.color = original_color;
					on_obj = hitInfo.collider.name;
					original_color = GameObject.Find(hitInfo.collider.name).renderer.material.color;
					GameObject.Find(hitInfo.collider.name).renderer.material.color = Color.yellow;
					on_object_no = get_object_no(on_obj);	
				print("mouse over no=  "+on_object_no);		
				}
		
		}

		if (mouse_click)
		{
			display_restart = mouse_click;
			click_obj = hitInfo.collider.name;
			clicked_object_no = get_object_no(click_obj);		
			print("hit "+click_obj + "no=  "+clicked_object_no);
			set_object_position(clicked_object_no);
			display_information = true;	
		}
	}
	
	void OnGUI()
	{
		if (!display_information)
			GUI.Label(new Rect(Screen.width*0.325f, Screen.height*0.125f, 200, 80), "<size=20><color=black><b>Click on a part of the heart to learn more about it.</b></color></size>");
		
		GUI.Window (0, windowRect0, display_buttons_in_window,string.Empty);
	
		if (mouse_over)
		{
			GUI.Box (new Rect(Input.mousePosition.x,Input.mousePosition.y,200,40), "The highlighted part is "+txt_name[on_object_no]);
		}
		
		if (display_restart) 
		if (GUI.Button ( new Rect(Screen.width*0.325f,Screen.height*0.125f+50,250,60), "<size=20><color=blue><b>Click here to return to whole heart. </b></color></size>",GUI.skin.label))
		{
				
			// Every part goes back to its saved start position and the highlighted part gets its
			// saved colour back, which ends the description view.
			for (int i = 0; i<all_object.Length;i++)
			{
				GameObject.Find(all_object[i]).transform.position = all_original_pos[i];
				
			}
			// Toggling here is the same as clearing, since this branch runs only while
			// display_restart is true.
			display_restart = !display_restart;
		display_information = false;
		GameObject.Find(on_obj).renderer.material.color = original_color;
		}
		
		if (display_information)
		{
			GUI.Box(new Rect(Screen.width*0.675f, Screen.height*0.375f-40 , Screen.width*0.225f, 40), "<color=red><b>"+txt_name[clicked_object_no]+"</b></color>");
			display_text(txt_full_description[clicked_object_no]);
		}

		
		
		
		
	}
	
	
	public string[] read_txt_file(string file_name)
	{ 
		var textAssets = (TextAsset) Resources.Load(file_name) ;

		string text = textAssets.text ;
		char [] delimiterChars = {'#'};
		string [] datafield = text.Split (delimiterChars);
		return datafield;
	}
	
	int get_object_no(string hit_obj_name)
	{
		// A name not in the list returns 0, and a repeated name returns its last index.
		int no = 0;
		for(int i = 0; i<all_object.Length;i++)
		{
			if (string.Equals(all_object[i], hit_obj_name))
			no = i;
		}
		return no;
	}
	
	/// <summary>
	/// Keeps obj_no at its start position and moves each other part to x -100, z 5 with its own y.
	/// For example, with obj_no 2 of 4 parts, parts 0, 1 and 3 move.
	/// </summary>
	void set_object_position( int obj_no )
	{
		for (int i = 0; i<all_object.Length;i++)
		{
			float x = all_original_pos[i].x;
			float y = all_original_pos[i].y;
			float z = all_original_pos[i].z;
			//move all object again
			if (i!=obj_no)
			{
				
				GameObject.Find(all_object[i]).transform.position = new Vector3(-100,y,5);
			}
			else
				GameObject.Find(all_object[i]).transform.position = new Vector3(x,y,z);
			
		}

	}
	
	void display_text( string innerText )
	{
		scrollViewVector = GUI.BeginScrollView( new Rect(Screen.width*0.675f, Screen.height*0.375f, Screen.width*0.245f, Screen.height*0.325f), scrollViewVector , new Rect( 0, 0, Screen.width*0.2f, Screen.height*2  ),false,false );
		GUI.TextArea(new Rect(0,0, Screen.width*0.2f,  Screen.height*2),"<color=black>"+innerText+"</color>",GUI.skin.label);
		GUI.EndScrollView();
	}
	
	void display_buttons_in_window(int windowID)
	{
		// OnGUI draws only window 0, so this check passes for the one window it opens.
		if (windowID == 0)
		{
			if( GUI.Button(new Rect(5,20,105,20), "<color=white><b>QUIZ </b></color>")) {
			Application.LoadLevel("scene_quiz");
			}
			
			if( GUI.Button(new Rect(5,45,105,20), "<color=white><b>HOME </b></color>")) {
			Application.LoadLevel("scene_start_up");
			}
			if( GUI.Button(new Rect(5,70,105,40), "<color=white><b>HEART\nCIRCULATION</b></color>")) {
			Application.LoadLevel("scene_circulation");
			}
			if( GUI.Button(new Rect(5,115,105,20), "<color=white><b>EXIT</b></color>")) {
			Application.Quit();
			}
		}
	}
}
