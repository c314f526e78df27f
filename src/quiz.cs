using System;
using UnityEngine;
public class quiz : MonoBehaviour 
{
	private int  clicked_object_no;
	private int  on_object_no; 
	private string on_obj = string.Empty;  // the object that we are over with the mouse cursor
	private string click_obj = string.Empty;  // the object that we are mouse click on
	
	private bool mouse_over;
	private bool mouse_click;
	
	private string [] txt_name;
	private Color original_color;
	
	private string [] all_object; // record all the object name
	private Vector3 [] all_original_pos; // record the position of all objects before they explode

	private float question_x = 0.675f * Screen.width;
	private float question_y = 0.225f * Screen.height;
	private float x_width = 150f;// GUI rectangle for the question
	private float y_height = 150f;// GUI rectangle for the question
	private float answer_height = 20f;// GUI rectangle for the answer
	Rect windowRect0;

	private bool is_in_question;  // is in the question answer mode	
	private string [] str_question;  // The full string would be displayed the the Unity GUI
	private string [] str_answer;
	private bool [] answer = new bool[4];  // One question has 4 optional answers
	private bool answer_confirmed; // answer submited to submitted, but the answer has not shown yet
	private int  [] correct_answer;
	private int selected_answer = -1; // One answer has been selected
	private int  submitted_answer = -1; // One answer has been selected and submitted
	private bool  [] been_answer; // record which answer has been answered correctly
	private int question_no; // record the question number, answer it by the student number
	private int  total_question_no; // This records the total questions that have been answered
	private int  right_answer; // This records the correct answer the student has given, can be used for reward and evaluation
	void Start () 
	{
		all_object = read_txt_file ("object_name");
		
		int  total_no =  all_object.Length;
		all_original_pos = new Vector3 [total_no]; // create the malloc for the all_original_pos
		for (int i = 0; i < total_no; i++)
		{
			// Every listed name must exist in the scene when Start runs, or Find returns null and
			// this line throws.
			all_original_pos[i] = GameObject.Find(all_object[i]).transform.position; //initialised all the original position of the objects
		}
		
		txt_name = read_txt_file ("part_name"); 
		
		str_question = read_txt_file ("questions"); // read question.txt into the string

		str_answer = read_txt_file ("answers");// read answer.txt into the string
		print("tr_question.Length is"+ str_answer.Length);
		// Questions are indexed by object number, so the questions file must list them in the same
		// order as object_name.
		correct_answer = new int[str_question.Length];
		been_answer = new bool [str_question.Length];
		for (int i = 0; i < str_question.Length; i++)
		{
			// Each question takes five '#'-separated entries in answers: four options then the
			// correct letter number, so question i's key is entry (i+1)*5-1, e.g. i=0 gives entry
			// 4, i=1 gives entry 9.
			string str= str_answer[(i+1)*5-1].Trim();
			print("correct_answer is "+str);
			// The key is stored 1-based in the file and turned 0-based here, so "3" becomes 2,
			// matching the toggle index of option C.
			correct_answer[i]=((int)char.GetNumericValue(str[0])-1);
			been_answer[i]= false; // initialise the answered status
		}
		windowRect0 = new Rect (Screen.width * 0.1f, Screen.height * 0.325f, 115, 145);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (!is_in_question)
		{
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit raycast_hit;
			
			// The ray is cast again for the click test so that hover and click are exclusive:
			// holding Fire1 turns hover off and click on.
			mouse_over = Physics.Raycast (ray, out raycast_hit) & !Input.GetButton ("Fire1");
			mouse_click = Physics.Raycast (ray, out raycast_hit) & Input.GetButton ("Fire1");
			if (mouse_over)
			{
				
				// An empty on_obj means nothing is highlighted yet, so the hit object's colour is
				// saved before it turns yellow.
				if (string.Equals(on_obj, string.Empty)) // initialisation
				{
					on_obj = raycast_hit.collider.name;
					
					original_color = GameObject.Find (raycast_hit.collider.name).renderer.material.color;
					GameObject.Find (raycast_hit.collider.name).renderer.material.color = Color.yellow;
					on_object_no = get_object_no (on_obj); // get the number of the mouse over object
					print ("mouse over no=  "+on_object_no);
				}
				else
				if (!string.Equals (on_obj, raycast_hit.collider.name)) // when another object is colliding
				{
					// The previous object gets back the colour saved when it was entered before
					// the new object's colour overwrites original_color.
					GameObject.Find (on_obj).renderer.material.color = original_color;  // make sure it returned to its default color
					
					on_obj = raycast_hit.collider.name;		
					original_color = GameObject.Find (raycast_hit.collider.name).renderer.material.color;
					GameObject.Find (raycast_hit.collider.name).renderer.material.color = Color.yellow;
					
					
					on_object_no = get_object_no (on_obj);// get the number of the mouse over object
					print ("mouse over no=  "+on_object_no);
				}
			}
			
			if (mouse_click)
			{
				click_obj = raycast_hit.collider.name;
				clicked_object_no = get_object_no (click_obj);
				print ("hit "+click_obj+"no=  "+clicked_object_no);
				
				// A part answered once is never asked again; clicking it leaves question mode off.
				if (!been_answer[clicked_object_no])
				{	
					is_in_question= true;// go to the question mode
					// The counter rises on every click that opens a question, so it counts
					// questions shown rather than questions answered.
					question_no ++;
				}	
			}
		}
			
	}

	
	void OnGUI()
	{
		if (!is_in_question & mouse_over)
		{
			GUI.Box (new Rect (Input.mousePosition.x, Input.mousePosition.y , 200, 40), "The highlighted part is " + txt_name[on_object_no]);
		}
		
		if (!is_in_question)
		{
			GUI.Label (new Rect (0.275f * Screen.width, 0.075f * Screen.height, Screen.width *0.375f, Screen.height* 0.2f),"<size=26><color=black>Click on a part of the hear to answer a question about it. There are 8 questions in total</color></size>");
		}
		
		GUI.Window (0, windowRect0, display_buttons_in_window, string.Empty);

		GUI.Label (new Rect (0.55f * Screen.width, 0.175f * Screen.height, Screen.width *0.375f, Screen.height* 0.2f),string.Empty);
		GUI.Label (new Rect (0.675f * Screen.width, 0.075f * Screen.height, Screen.width *0.375f, Screen.height* 0.2f),
			"<color=black>Current Question No.:</color> "+
"<color=black><b>"+question_no+"</b></color>" + "\n" +
"<color=black>Total Question Answered:</color> "+ 
"<color=black><b>"+total_question_no+"</b></color>"+"\n" +
"<color=black>No. of Questions Anwswered Correctly: </color>" +				
"<color=black><b>"+right_answer+"</b></color>"
		);
		
		if (is_in_question)
		{	
			set_question ();
			
			// get_answer runs every GUI event and keeps at most one toggle on, so the toggles
			// behave like radio buttons.
			selected_answer = get_answer();
			if (!answer_confirmed)
			{
				if (selected_answer != -1)
				{
					if (GUI.Button (new Rect (question_x, question_y + y_height + 6 * answer_height, x_width + 30, 30), "Click to submit the answer."))
					{
						answer_confirmed = true;
						submitted_answer = selected_answer;
						selected_answer = -1;
						// Marking the part answered at submit time, not on "next", stops a second
						// attempt even if the student leaves the scene's question view.
						been_answer[clicked_object_no] = true;
						total_question_no ++;
						// correct_answer is indexed by object number, the same index used for the
						// question text.
						if (submitted_answer == correct_answer[clicked_object_no])
						{
							right_answer  ++;
						}
					}
				}
				else
				{
					  GUI.Button (new Rect (question_x, question_y + y_height + 6 * answer_height, x_width + 30, 30), "Select the answer.");
				}
				
			}
			
			if (answer_confirmed )
			{
				if (GUI.Button (new Rect (question_x, question_y + y_height + 6 * answer_height, x_width + 30, 30), "Click to select next question"))
				{
					is_in_question = false;
					answer_confirmed = false;
					answer = new bool [4];
					
					// Restores the clicked object's colour; this is the colour saved when the
					// cursor first entered it, since hovering is off during a question.
					GameObject.Find (click_obj).renderer.material.color = original_color;
					click_obj = string.Empty;
					clicked_object_no = -1;
				}
			}
			
		}
		
		
	}
 
	/// <summary>
	/// Splits a Resources text asset on '#', so every entry keeps its surrounding whitespace and
	/// callers Trim it.
	/// </summary>
	public string[]  read_txt_file (string file_name)
	{
		TextAsset text_asset = Resources.Load (file_name) as TextAsset;
		string str = text_asset.text;
		char[] delimiterChars = {'#'};
		string[] arr_str = str.Split (delimiterChars);
		return arr_str;
	}
	
	/// <summary>
	/// Returns the last matching index, or 0 when the name is not listed, so an unknown object
	/// behaves as the first one.
	/// </summary>
	private int get_object_no (string hit_obj_name)
	{
		int no = 0;
		for (int i = 0; i < all_object.Length; i++)
		{
			if (string.Equals (all_object[i], hit_obj_name))
			{
				no = i;
			}
												 
		}
		return no;
	}

	private void set_question ()
	{
		if (!answer_confirmed)
		{
			GUI.Label (new Rect (question_x, question_y, x_width, y_height), "<color=black>QUESTION:\n" + str_question[clicked_object_no].Trim() + "</color>");
			for (int i = 0; i < 4; i++) // each answer
			{
				GUI.contentColor = Color.black;
				if (answer[i])
				{
					GUI.contentColor = Color.red;
				}
				// Options for a question sit at entries clicked_object_no*5 to +3; entry +4 is the
				// key and is skipped.
				answer [i] = GUI.Toggle (new Rect (question_x, question_y + y_height + (i + 1) * answer_height, x_width, answer_height), answer [i], " " + (char)(65 + i) + ". " + str_answer [clicked_object_no * 5 + i].Trim ());		
				GUI.contentColor = Color.black;
			}
		}
			
		if (answer_confirmed)
		{
			GUI.contentColor = Color.black;
			GUI.Label (new Rect (question_x, question_y, x_width, y_height), str_question[clicked_object_no].Trim() + "\n<color=blue><b>blue</b></color> is the correct answer " + "\n<color=red><b>red</b></color> is the submitted answer");
			
			for (int i = 0; i < 4; i++) // each answer
			{
				if (i == submitted_answer)
				{
					GUI.contentColor = Color.red;
				}
				// Checked after the submitted answer, so a correct submission shows blue, not red.
				if (i == correct_answer[clicked_object_no])
				{
					GUI.contentColor = Color.blue;
				}
				GUI.Toggle (new Rect (question_x, question_y + y_height + (i + 1) * answer_height, x_width, answer_height), answer [i], "  " + (char)(65 + i) + ". " + str_answer [clicked_object_no * 5 + i].Trim ());				GUI.contentColor = Color.black;
			}
		}
		
	}
	// work out which answer is selected
	private int  get_answer ()
	{
		// With nothing chosen yet, the last ticked toggle becomes the selection.
		int  selection = selected_answer;
		
		if (selected_answer == -1)
		{
			for (int i = 0; i < 4; i++) // each answer
			{
				if (answer [i])
				{
					selection = i;
				}
			}
		}
		else 
		{
			// Starts at one so the count includes the existing selection; a result of one means
			// every toggle is now off.
			int  how_many_answer =1;// at least one
			for (int i = 0; i < 4; i++) 
			{
				if (answer [i])
				{
					how_many_answer  ++;
				}
			}
			if (how_many_answer > 1)
			{
				for (int i = 0; i < 4; i++) // each answer
				{
					// When a second toggle is on, the newly ticked one replaces the old selection.
					if (answer [i] && !(selected_answer == i))
					{
						selection = i;
					}
				}	
			}
			
            Debug.Log("seleted is " + selection);
            answer[selected_answer ] = false;
			answer [selection] = true;
			
			// The student unticked the selected answer, so the selection is cleared and the submit
			// button reverts to its prompt.
			if (how_many_answer == 1)
			{
				answer[selected_answer ] = false; 
				selection = -1;
			}
		}

		return selection;
	}
	
	
	void display_buttons_in_window (int windowID)
	{
		// Window id 0 is the only window this script opens.
		if (windowID == 0)
		{
			if (GUI.Button (new Rect (5, 20, 105, 20), "<color=white><b>ANATOMY</b></color>"))
			{
				Application.LoadLevel("scene_anatomy");
			}
			if (GUI.Button (new Rect (5, 45, 105, 20), "<color=white><b>HOME </b></color>"))
			{
				Application.LoadLevel("scene_start_up");
			}
			if (GUI.Button (new Rect (5, 70, 105, 40), "<color=white><b>HEART\nCIRCULATION</b></color>"))
			{
				Application.LoadLevel("scene_circulation");
			}		
			if (GUI.Button (new Rect (5, 115, 105, 20), "<color=white><b>EXIT</b></color>"))
			{
				Application.Quit();
			}	
		}
	}
}
