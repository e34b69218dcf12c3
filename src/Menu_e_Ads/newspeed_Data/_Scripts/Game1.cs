/*
 * Runs a colour-sequence memory game on four pads (0 red, 1 green, 2 blue, 3 yellow) drawn with
 * immediate-mode GUI. Play fills arrayOfInts with random colours. OnGUI then alternates between
 * showing one pad in its off texture for time_to_show seconds and a 0.5 s gap with every pad lit.
 * Update's two countdowns clear the counting flags that OnGUI waits on before taking the next
 * step. Once every colour has been shown and all timers are idle, Check_buttons turns the pads
 * into buttons and compares each press with the next stored colour. The best score, and the length
 * it was reached at, are kept in PlayerPrefs.
 */
using UnityEngine;

public class Game1 : MonoBehaviour {
	
	/// <summary>
	/// Time.time stamps for the lit interval and the gap; DoCountDown and DoOffCountDown compare
	/// the elapsed time against lightontime1.
	/// </summary>
	float OnStartTime;  
	float OnTimeElapsed;    
    float OffStartTime;  
    float OffTimeElapsed;              
    /// <summary>
    /// Set while the matching pad shows its off texture during playback. Only one is set at a time,
    /// because OnGUI sets one only when all four are clear, and DoCountDown clears all four
    /// together.
    /// </summary>
    public bool GreenisCounting;
	public bool BlueisCounting;
	public bool RedisCounting;
	public bool YellowisCounting;
	public bool IsCounting;
	/// <summary>
	/// Set during each gap and at Play; while true, OnGUI starts no new playback step and
	/// Check_buttons accepts no input.
	/// </summary>
	public bool FlashisCounting = true;
    float buttonHeight;
    float buttonWidth;



	/// <summary>
	/// Index of the next colour to show; once it reaches serie_length, playback stops.
	/// </summary>
	public int total_counter;
	public bool all_flashed;
    int game1_record;
    int game1_record_of;
    public string recordstring;
    int recordsingle;
    public bool failed;
	public bool reset_record;
    public bool new_record;
	public bool stop_counting;
	public bool checked_ok;
	public bool game_on;
	public string failed_string;

	public int colour;
    int flashed;
    /// <summary>
    /// Toggles between lighting a colour (false to true) and starting the gap after it (true to
    /// false). After the last colour the outer condition fails, so only the colours before it are
    /// followed by a gap.
    /// </summary>
    public bool col_flashed;    
	/// <summary>
	/// Number of correct presses so far; it is also the index of the colour the next press must
	/// match, and the score that is shown.
	/// </summary>
	public int check_counter;
	public int[ ] arrayOfInts;

	public Texture red_on;
	public Texture red_off;
	public Texture green_on;
	public Texture green_off;
	public Texture blue_on;
	public Texture blue_off;
	public Texture yellow_on;
	public Texture yellow_off;

	Rect redRect;
    Rect greenRect;
    Rect blueRect;
    Rect yellowRect;

    public bool reddown;
	public bool greendown;
	public bool bluedown;
	public bool yellowdown;

	public GUIStyle labelStyle;
	public GUIStyle labelStyle2;
	public GUIStyle RedButtonStyle, GreenButtonStyle, BlueButtonStyle, YellowButtonStyle, Scores, Settings;

	// Use this for initialization
	void Start () {
        Screen.orientation = ScreenOrientation.Portrait;
        // Integer division happens before the assignment: at 1080x1920 the pads are 360 wide and
        // 320 high.
        buttonHeight = Screen.height / 6;
        buttonWidth = Screen.width / 3;

        OffStartTime = Time.time;

        reddown = false;
        greendown = false;
        bluedown = false;
        yellowdown = false;

		stop_counting = false;
		all_flashed = false;
        col_flashed = false;
        FlashisCounting = true;
		first = true;
        failed = false;
        check_counter = 0;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
		failed_string = string.Empty;


        // The top half of the screen holds the score strip and the pads, the bottom half holds the
        // sliders and buttons.
        groupWidth = Screen.width;
        groupHeight = Screen.height / 2;
	}

    public float groupWidth = 0;
    public float groupHeight = 0;
	public float serielength;
	public int serie_length;
	public float time_to_show;
	/// <summary>
	/// Shared timeout for both countdowns: it is set to time_to_show when a colour lights, 0.5 when
	/// a gap starts and 3.5 at Play.
	/// </summary>
	float lightontime1 = 0.5f;
	public float length_slider;
	public float time_slider;
	public bool first = true;
	public GUISkin customSkin1;

	public float lengthMax = 50f;
	public float timeMax = 20f;


	void OnGUI()
	{
		float padx;
		padx = 0;

		float y = Screen.height /2;

		GUI.skin = customSkin1;
		customSkin1.button.fontSize = Screen.width / 20;
		GUI.BeginGroup(new Rect(padx, 0, groupWidth, groupHeight / 5));
		GUI.Box(new Rect(0 , 0, groupWidth, groupHeight / 5), "Scores");
		GUI.Label (new Rect (Screen.width / 40f , groupHeight / 10, Screen.width / 4, groupHeight / 10), "Record "+ game1_record.ToString() + "/"+ game1_record_of.ToString());
		GUI.Label (new Rect ( Screen.width/2f, groupHeight / 10, Screen.width / 4,  groupHeight / 10), "Your score: " + check_counter.ToString());
		GUI.Label (new Rect (3 * (Screen.width / 4) , groupHeight / 10, Screen.width / 4, groupHeight / 10), " out of  " + serie_length.ToString());
		GUI.EndGroup ();
	
		GUI.BeginGroup(new Rect(padx, groupHeight / 5, groupWidth, y));

		// Pad rects are rebuilt every frame as a two-by-two grid, and the same coordinates are
		// repeated in Check_buttons, so both must change together. At 1080x1920, red sits at (120,
		// 53) and green at (600, 53) inside the group.
		redRect = new Rect (Screen.width / 9, Screen.height / 9 - groupHeight / 6, buttonWidth, buttonHeight);
        greenRect = new Rect (2 * Screen.width / 9 + buttonWidth, Screen.height / 9 - groupHeight / 6, buttonWidth, buttonHeight);
        blueRect = new Rect (Screen.width / 9, Screen.height / 9 + buttonHeight + Screen.height / 20 - groupHeight / 5, buttonWidth, buttonHeight);
		yellowRect = new Rect(2 * Screen.width / 9 + buttonWidth, Screen.height / 9 + buttonHeight + Screen.height / 20 - groupHeight / 5, buttonWidth, buttonHeight);
		
		DrawTextures();

		// Takes the next playback step only when the sequence is unfinished and no colour or gap
		// timer is running. Before the first Play both counters are zero, so this is skipped and
		// arrayOfInts is not read.
		if (total_counter != serie_length && !stop_counting && !RedisCounting && !GreenisCounting && !BlueisCounting && !YellowisCounting && !FlashisCounting)
		{
			if (!col_flashed)
			{
				flashed++;
				col_flashed = true;
				// The chosen pad is drawn with its off texture over the one DrawTextures just
				// drew, and its flag keeps it that way in later frames until DoCountDown clears
				// it.
				colour =  arrayOfInts[total_counter];
				total_counter++;
				lightontime1= time_to_show;
				

				if (colour == 0)
				{
					GUI.DrawTexture(redRect, red_off);
					OnStartTime = Time.time;
					RedisCounting = true;
				}
				
				else if (colour == 1)
				{
					GUI.DrawTexture(greenRect, green_off);
					OnStartTime = Time.time;
					GreenisCounting = true;
				}
				
				else if (colour == 2)
				{
					GUI.DrawTexture(blueRect, blue_off);
					OnStartTime = Time.time;
					BlueisCounting = true;
				}
				
				else if (colour == 3)
				{
					GUI.DrawTexture(yellowRect, yellow_off);
					OnStartTime = Time.time;
					YellowisCounting = true;
				}
			}

			else if (col_flashed)
			{
				// Gap step: every pad is drawn lit and the 0.5 s gap timer starts. The
				// on-countdown also compares against this new lightontime1.
				col_flashed = false;
				GUI.DrawTexture(redRect, red_on);
				GUI.DrawTexture(greenRect, green_on);
				GUI.DrawTexture(blueRect, blue_on);
				GUI.DrawTexture(yellowRect, yellow_on);
				lightontime1 =0.5f;
				OffStartTime = Time.time;
				FlashisCounting = true;
				
			}
		}



		// failed_string becomes the label of all four answer buttons, so after a wrong press every
		// pad reads "Failed!".
		if (failed)
		{
			failed_string = "Failed!";
		}
		else
		{
			failed_string = string.Empty;
		}

		Check_buttons();

		 recordsingle = check_counter;
		 recordstring = recordsingle.ToString();

		GUI.EndGroup();


		GUI.BeginGroup(new Rect(padx, y, groupWidth, groupHeight));
		GUI.Label (new Rect (Screen.width / 40f , groupHeight / 10, Screen.width / 8, groupHeight / 12), "Length"  );
		// The cast to int makes the length slider move in whole steps between 1 and lengthMax.
		serielength=(int) GUI.HorizontalSlider (new Rect (Screen.width / 6f , groupHeight / 8, 0.65f * Screen.width, groupHeight / 10), serielength,  1f, lengthMax);
		GUI.Label (new Rect (0.85f * Screen.width , groupHeight / 10, Screen.width / 8f, groupHeight / 12), "(" + serielength.ToString("f0") + ")"  );

		GUI.Label (new Rect (Screen.width / 40f , groupHeight / 4, Screen.width / 8, groupHeight / 12), "Time"  );
		time_to_show= GUI.HorizontalSlider (new Rect (Screen.width / 6 , groupHeight /3.5f , 0.65f * Screen.width, groupHeight / 10), time_to_show,  0.1f, 1f);
		GUI.Label (new Rect (0.85f * Screen.width , groupHeight / 4, Screen.width / 8f, groupHeight / 12), "(" + time_to_show.ToString("f1")+ ")" + " s"  );

		// On the first GUI pass this replaces whatever the sliders just returned with a length of
		// 4 and 0.2 s.
		if (first)
		{
			serielength=4f;
			time_to_show = 0.2f;
			first = false;
			
			
		}


		if(GUI.Button(new Rect(Screen.width / 40f, groupHeight / 3 + groupHeight / 8, Screen.width - 2 * Screen.width / 40 , groupHeight / 8), "Play"))
		{
			// Builds a new sequence of serie_length random colours, then rewinds total_counter so
			// playback starts at the first one.
			recordsingle = (int)serielength;
			 serie_length = (int)serielength;
			 arrayOfInts = new int [serie_length];
			 total_counter = 0;
			while (total_counter < serie_length)
			{
				
				colour = GetColour();
				arrayOfInts[total_counter] = colour;
				total_counter ++;
			}
			total_counter = 0;
			check_counter = 0;
			// Together with lightontime1 = 3.5, this delays the first colour. The delay is
			// measured from the OffStartTime left by Start or by the last gap, because Play does
			// not set it.
			FlashisCounting = true;
			failed = false;
			all_flashed = false;
			reset_record = false;
			lightontime1 = 3.5f;
			game_on = true;


		}

		if(GUI.Button(new Rect(Screen.width / 40f, groupHeight / 3  + 2.5f * groupHeight / 8, Screen.width - 2 * Screen.width / 40 , groupHeight / 8), "BACK"))
		{
			// Loads the scene whose build index is one below this one; Escape in Update does the
			// same.
			Application.LoadLevel(Application.loadedLevel - 1);
		}
		
		
		
		if(GUI.Button(new Rect(Screen.width / 40f, groupHeight / 3 + 4 * groupHeight / 8, Screen.width - 2 * Screen.width / 40 , groupHeight / 8), "Reset Record"))
		{
			PlayerPrefs.SetInt("Game1 Record", 0);
			PlayerPrefs.SetInt("Game1 RecordOf", 0);
			// Stops the record check below from saving the current score again right away; Play
			// clears the flag.
			reset_record = true;
		}


		GUI.EndGroup();

		if (failed || check_counter == serie_length)
		{
			game_on = false;
		}

   
        // Reads the stored record every frame. Whenever the live score passes it, the record is
        // overwritten together with the length being played.
        game1_record = PlayerPrefs.GetInt("Game1 Record");
        game1_record_of = PlayerPrefs.GetInt("Game1 RecordOf");
        if (!reset_record && check_counter > game1_record)
        {
            PlayerPrefs.SetInt("Game1 Record", check_counter);
            PlayerPrefs.SetInt("Game1 RecordOf", serie_length);
        }





	}
    // Update is called once per frame
    void Update()
    {
		DoCountDown();
        DoOffCountDown();

		 if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel(Application.loadedLevel - 1);
		}
    }


	/// <summary>
	/// Random.Range with int bounds excludes the upper bound, so the value is 0 to 3, which the
	/// chain returns unchanged.
	/// </summary>
	int GetColour()
	{
		Debug.Log ("GetColour");
		
		int colour1 = Random.Range(0, 4);

		if (colour1 == 0)
		{
			return 0;
		}
		if (colour1 == 1)
		{
			return 1;
		}
		if (colour1 == 2)
		{
			return 2;
		}
		if (colour1 == 3)
		{
			return 3;
		}

		else
		{
			return 0;
		}
	}
    void DoCountDown()
	{
		// Runs every frame from Update. Once lightontime1 has passed since OnStartTime, all four
		// colour flags clear. After the last colour, all_flashed is set, which lets Check_buttons
		// take input.
		OnTimeElapsed = (Time.time - OnStartTime);
		if (OnTimeElapsed > lightontime1)
		{
			
			
			
			RedisCounting = false;
			GreenisCounting = false;
			BlueisCounting = false;
			YellowisCounting = false;
			if (total_counter == serie_length)
			{
				all_flashed = true;
			}
		}
		
    }


	/// <summary>
	/// Ends the gap, or the delay after Play, once lightontime1 has passed since OffStartTime.
	/// </summary>
	void DoOffCountDown()
	{
		OffTimeElapsed = (Time.time - OffStartTime);
		if (OffTimeElapsed > lightontime1)
		{
			
		
			
			FlashisCounting = false;
			
		}
		
	}

	/// <summary>
	/// Draws every pad lit except the one whose counting flag is set. After playback ends it draws
	/// nothing, leaving only the styled buttons from Check_buttons.
	/// </summary>
	void DrawTextures()
	{
		if (!all_flashed)
		{
			
			if (!RedisCounting)
			{
				GUI.DrawTexture(redRect, red_on);
			}
			else if (RedisCounting)  
			{
				GUI.DrawTexture(redRect, red_off); 
				
			}
			
			// Is the GreenTime up?
			if (!GreenisCounting)
			{
				GUI.DrawTexture(greenRect, green_on);
			}
			else if (GreenisCounting)  
			{
				GUI.DrawTexture(greenRect, green_off); 
				
			}
			
			// Is the BlueTime up?
			if (!BlueisCounting)
			{
				GUI.DrawTexture(blueRect, blue_on);
			}
			else if (BlueisCounting)  
			{
				GUI.DrawTexture(blueRect, blue_off); 
				
			}
			
			// Is the YellowTime up?
			if (!YellowisCounting)
			{
				GUI.DrawTexture(yellowRect, yellow_on);
			}
			else if (YellowisCounting)  
			{
				GUI.DrawTexture(yellowRect, yellow_off); 
				
			}
		}
	}

	void Check_buttons()
	{

		// Input is accepted only after every colour has been shown and all timers are idle.
		if (total_counter == serie_length && all_flashed && !RedisCounting && !GreenisCounting && !BlueisCounting && !YellowisCounting && !FlashisCounting)
		{
			// GUI.Button is evaluated first, so every pad button is drawn; a press counts only
			// before a failure and while colours remain. Red expects 0, green 1, blue 2 and yellow
			// 3. For example, with sequence 2,0, a blue press raises check_counter to 1; a green
			// press next sets failed and the score stays at 1.
			if (GUI.Button (new Rect (Screen.width / 9, Screen.height / 9 - groupHeight / 6, buttonWidth, buttonHeight), failed_string, RedButtonStyle) && !failed && check_counter < serie_length)
			{
				if (arrayOfInts [check_counter] != 0)
				{
					failed = true;
				}
				else
				{
					check_counter ++;
				}
			}
			
			
			
			if (GUI.Button (new Rect (2 * Screen.width / 9 + buttonWidth, Screen.height / 9 - groupHeight / 6, buttonWidth, buttonHeight), failed_string, GreenButtonStyle) && !failed && check_counter < serie_length)
			{
				
				if (arrayOfInts [check_counter] != 1)
				{
					failed = true;
					
					
				}
				else
				{
					check_counter ++;
				}
			}
			
			
			
			if (GUI.Button (new Rect (Screen.width / 9, Screen.height / 9 + buttonHeight + Screen.height / 20 - groupHeight / 5, buttonWidth, buttonHeight), failed_string, BlueButtonStyle) && !failed && check_counter < serie_length)
			{
				
				if (arrayOfInts [check_counter] != 2)
				{
					failed = true;
					
				}
				else
				{
					check_counter ++;
				}
				
				
				
			}
			
			
			
			if (GUI.Button (new Rect (2 * Screen.width / 9 + buttonWidth, Screen.height / 9 + buttonHeight + Screen.height / 20 - groupHeight / 5, buttonWidth, buttonHeight), failed_string, YellowButtonStyle) && !failed && check_counter < serie_length)
			{
				
				if (arrayOfInts [check_counter] != 3)
				{
					failed = true;
					
				}
				else
				{
					check_counter ++;
				}
				
				
				
			}
			
		}
	}



}
