using UnityEngine;

public class display_ecg : MonoBehaviour {

	Vector3 start_point = new Vector3(-5f, 5f, -1f);
	float [] ecg;
	GameObject [] obj_pnt;
	int no_in_buffer;
	int buffer_size;
	Vector3 last_point;
	Vector3 current_point;
	GameObject cursor;
	int counter_ecg;
	int timer_ecg;
	bool start_plot;
	// Use this for initialization
	void Start () {
		// get_ecg fills exactly indices 0–899, so the buffer size must stay 900 unless the
		// waveform ranges change with it.
		buffer_size = 900;
		ecg = new float [buffer_size];
		get_ecg ();
		cursor = GameObject.Find ("point_cube");
		cursor.renderer.material.color = Color.cyan;
		counter_ecg = 0;
		timer_ecg = 5;
	
		start_plot = true;
		no_in_buffer = 0;
		// Twice the buffer so two beats are drawn, the second by repeating samples through i %
		// buffer_size. Slot 0 is taken from the scene and the rest are created.
		obj_pnt = new GameObject [buffer_size *2 ];
		obj_pnt [0] = GameObject.Find ("obj_pnt_0");
		obj_pnt [0].renderer.material.color = Color.cyan; 
		
		float uni_scale = 0.75f / 2f;
		for (int i = 1; i < buffer_size*2; i++) 
		{
			obj_pnt[i] = GameObject.CreatePrimitive(PrimitiveType.Sphere); 
			obj_pnt[i].transform.localScale = new Vector3 (uni_scale/5f,uni_scale/5f,uni_scale/5f);
			obj_pnt[i].renderer.material.color = Color.white;
			obj_pnt[i].layer = 3;//make the graphic invisible to normal camera
			// Each sample steps 0.2*0.03 = 0.006 in x, so the 1800 points span about 10.8 units
			// from x = -5. Height is ecg/4 + 4.25.
			obj_pnt[i].transform.position = new Vector3 (start_point.x + (i-1)*0.2f*0.03f, ecg[i % buffer_size]/4f - 4.5f + 8.75f,0 );
			Screen.SetResolution(1024,768,false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		int no_to_move = 4 ;
		float current_y, current_x;
		
		// The cursor moves 4 samples per frame, so its speed follows the frame rate. The modulo
		// wraps it to the start after 1800 samples.
		current_y = obj_pnt [counter_ecg % (buffer_size*2)].transform.position.y ;
		current_x = obj_pnt [counter_ecg % (buffer_size*2)].transform.position.x ;
		// A z of -0.1 sets the cursor apart from the trace, which sits at z 0.
		cursor.transform.position = new Vector3(current_x,current_y,-0.1f);
		
		counter_ecg += no_to_move;
	}
	
	void OnGUI()
	{
		//display the name of each part of ECG 
		GUI.Label(new Rect(Screen.width*0.085f, Screen.height*0.15f, 200, 50), "<color=white><b>Electrocardiogram (ECG)</b></color> ");
		GUI.Box(new Rect(Screen.width*0.1275f, Screen.height*0.175f, 200, 50), "<color=white><b>P</b></color> ");
		GUI.Box(new Rect(Screen.width*0.1875f, Screen.height*0.245f, 200, 50), "<color=white><b>Q</b></color> ");
		GUI.Box(new Rect(Screen.width*0.195f, Screen.height*0.0125f, 200, 50), "<color=white><b>R</b></color> ");
		GUI.Box(new Rect(Screen.width*0.21f, Screen.height*0.245f, 200, 50), "<color=white><b>S</b></color> ");
		GUI.Box(new Rect(Screen.width*0.32f, Screen.height*0.1725f, 200, 50), "<color=white><b>T</b></color> ");
	}
	
	void get_ecg()
	{
		//generate the all point and store into array
		//create a plane
		
		for(int i=0; i<=59; i++)
		{
			ecg[i]=0;		
		}
		
		//circle graph P
		for(int i=60; i<=189; i++)
		{
			// Half circle centred at 124.5 with radius 64.5 (sqrt 4160.25) over 60–189, divided by
			// 80, so the peak is about 0.81. Abs keeps the root real at the ends, where the
			// difference is near zero.
			ecg[i]=Mathf.Sqrt(Mathf.Abs( 41602500*0.0001f - ((i-124.5f)*(i-124.5f)) ))/80.0f;
		}
		
		for(int i=190; i<=249; i++)
		{
			ecg[i]=0;
		}
		
		//linear thin graph Q down
		for(int i=250; i<=279; i++)
		{
			// The straight segments meet end to end: Q runs from 0 to -1.2, R up to about 8, S
			// down to about -1, then back to about 0 at 369.
			ecg[i]=-0.04138f*i+10.345f;
		}
		
		//linear thin graph R up
		for(int i=280; i<=309; i++)
		{
			ecg[i]=0.3172f*i-90.03f;
		}
		
		//linear thin graph S down
		for(int i=310; i<=339; i++)
		{
			ecg[i]=-0.324f*i+108.807f;
		}
		
		//linear thin graph T up
		for(int i=340; i<=369; i++)
		{
			ecg[i]=0.0483f*i-17.814f;
		}
		
		
		for(int i=370; i<=549; i++)
		{
			ecg[i]=0;
		}
			
		//circle graph T
		for(int i=550; i<=699; i++)
		{
			// Half circle centred at 624.5 with radius 74.5 (sqrt 5550.25) over 550–699, divided
			// by 75, so the peak is about 0.99. Abs keeps the root real at the ends, where the
			// difference is near zero.
			ecg[i]=Mathf.Sqrt(Mathf.Abs( 55502500*0.0001f - ((i-624.5f)*(i-624.5f)) ))/75.0f;
		}
		
			
		for(int i=700; i<=899; i++)
		{
			ecg[i]=0;
		}
	
	}
}
