/*
 * Runs a digit-sequence memory game: Play fills arrayOfInts with random digits 0 to 9, which are
 * shown one at a time in a large label. OnGUI takes each step when neither timer is running,
 * showing a digit for time_to_show seconds and then a 1.5 s blank. Update advances the two
 * countdowns only while game_on is set. When the blank after the last digit ends, DoOffCountDown
 * clears game_on and sets check. That unlocks the ten-key pad, whose presses check_number compares
 * in order with the stored digits. The best score and its sequence length are kept in PlayerPrefs.
 */
using UnityEngine;

public class Game2 : MonoBehaviour {

	public GUIStyle labelStyle;
	public GUISkin customSkin1;

	int numbertoshow;

	string Number_to_show = string.Empty;
	


	
	
	public float serielength;
	public int serie_length;
	public float time_to_show;
	/// <summary>
	/// Time the current digit stays on screen; it is set to time_to_show each time a digit is
	/// shown.
	/// </summary>
	public float lightontime1 = 1f;
	public float lightofftime1 = 1f;
	public bool first = true;

	public int[ ] arrayOfInts;
	public int total_counter;

	public int check_counter;
	/// <summary>
	/// Alternates between showing a digit and starting the blank after it. The last digit is also
	/// followed by a blank, and the end of that blank starts the answer phase.
	/// </summary>
	public bool num_flashed;
	
	public bool failed;
	public bool reset_record;
	public bool new_record;
	
	public	bool game_on;
	
	public bool IsCounting;
	float OnStartTime;
	float OnTimeElapsed;

	public bool FlashisCounting;
	float OffTimeElapsed;
	float OffStartTime;

	public bool all_flashed;

	int game2_record;
	int game2_record_of;

	/// <summary>
	/// Set when playback ends; the number pad ignores presses until it is true.
	/// </summary>
	public bool check;



	// Use this for initialization
	void Start () {
		first = true;
		check = false;
	
		Screen.orientation = ScreenOrientation.Portrait;
	}
	
	void OnGUI () {


		GUI.skin = customSkin1;
		customSkin1.button.fontSize = Screen.width / 20;


		
		// The same labelStyle is resized twice per pass: small for the score line and large for
		// the digit display.
		labelStyle.fontSize = Screen.height / 35;
		GUI.Label(new Rect(0, Screen.height / 20f, Screen.width / 3, Screen.height / 16), "Record "+ game2_record.ToString() + "/" + game2_record_of.ToString(),  labelStyle);
		GUI.Label (new Rect (Screen.width / 3 , Screen.height / 20, 2 * Screen.width / 3, Screen.height / 16), "Your score: " + check_counter.ToString() + " out of  " + serie_length.ToString(), labelStyle);

		
		labelStyle.fontSize = Screen.height / 10;
		// Drawn as a button only to display Number_to_show; its return value is ignored.
		GUI.Button(new Rect(2 * Screen.width / 5, Screen.height / 8, Screen.width / 5, Screen.height / 6), Number_to_show, labelStyle);
	


		button_check ();


		GUI.Label (new Rect (Screen.width / 40f , 1.875f * Screen.height/3, Screen.width / 8, Screen.height / 12), "Length"  );
		serielength=(int) GUI.HorizontalSlider (new Rect (Screen.width / 6f , 1.92f * Screen.height/3, 0.6f * Screen.width, Screen.height / 14f), serielength,  1f, 50f);
		GUI.Label (new Rect (0.8f * Screen.width , 1.875f * Screen.height/3, Screen.width / 8f, Screen.height / 12f), "(" + serielength.ToString("f0") + ")"  );
		
		GUI.Label (new Rect (Screen.width / 40f , 2.075f * Screen.height/3, Screen.width / 8, Screen.height / 12), "Time"  );
		time_to_show= GUI.HorizontalSlider (new Rect (Screen.width / 6 , 2.12f * Screen.height/3, 0.6f * Screen.width, Screen.height / 14), time_to_show,  0.1f, 1f);
		GUI.Label (new Rect (0.8f * Screen.width , 2.075f * (Screen.height/3), Screen.width / 8f, Screen.height / 12f), "(" + time_to_show.ToString("f1")+ ")" + " s"  );
		
		if (first)
		{
			serielength=4f;
			time_to_show = 0.2f;
			
			first = false;
			
			
		}

		if(GUI.Button(new Rect(Screen.width / 40f, 11f * Screen.height / 15f + 0.6f * (Screen.height / 16), Screen.width - 2 * Screen.width / 40 , Screen.height / 16), "Play"))
		{
			
			
			
			
			// Builds serie_length random digits and resets the counters. With num_flashed false,
			// the next OnGUI pass shows the first digit.
			serie_length = (int)serielength;
			arrayOfInts = new int [serie_length];
			total_counter = 0;
			
			while (total_counter < serielength)
			{
				
				arrayOfInts[total_counter] = GetNumber();
				
				total_counter ++;
			}
			total_counter = 0;
			check_counter = 0;
			failed = false;
			reset_record = false;
			lightontime1 = 3.5f;
			game_on = true;
			check = false;
			num_flashed = false;
		}
		
		if(GUI.Button(new Rect(Screen.width / 40f, 11f * Screen.height / 15f + 1.8f * Screen.height / 16f, Screen.width - 2 * Screen.width / 40 , Screen.height / 16), "BACK"))
		{
			// Loads the scene two build indices below this one, as Escape does in Update.
			Application.LoadLevel(Application.loadedLevel - 2);
		}
		
		
		
		if(GUI.Button(new Rect(Screen.width / 40f, 11f * Screen.height / 15f + 3f * Screen.height / 16f, Screen.width - 2 * Screen.width / 40 , Screen.height / 16), "Reset Record"))
		{
			PlayerPrefs.SetFloat("Game2 Record", 0f);
			PlayerPrefs.SetFloat("Game2 RecordOf", 0f);
			// Stops the record check below from saving the current score again before the next
			// Play.
			reset_record = true;
		}
		


		game2_record = PlayerPrefs.GetInt("Game2 Record");
		game2_record_of = PlayerPrefs.GetInt("Game2 RecordOf");
		
		
		// Checked every frame: whenever the live score exceeds the stored record, both the score
		// and its sequence length are written.
		if (!reset_record && check_counter > game2_record)
		{
			PlayerPrefs.SetInt("Game2 Record", check_counter);
			PlayerPrefs.SetInt("Game2 RecordOf", serie_length);
			
			
		}

		// For example, with length 3 and time 0.2 the display runs digit for 0.2 s, then blank for
		// 1.5 s, three times over, after which DoOffCountDown opens the pad.
		if (game_on && !IsCounting && !FlashisCounting)
		{
			if (!num_flashed)
			{
				numbertoshow = arrayOfInts[total_counter];
				Number_to_show = numbertoshow.ToString();
				
				total_counter ++;
				lightontime1= time_to_show;
				OnStartTime = Time.time;
				IsCounting = true;
				num_flashed = true;
				
			}
			
			else 
			{
				Number_to_show = string.Empty;
				
				num_flashed = false;
				lightofftime1 = 1.5f; 
				OffStartTime = Time.time;
				FlashisCounting = true;
			}
		}
		
	}
	
	
	// Update is called once per frame
	void Update () {

	// Timers advance only during playback, so once game_on clears, IsCounting and FlashisCounting
	// keep their last values.
	if (game_on)
		{
			if (IsCounting)
			{
				
				DoCountDown();

			}
			
			if (FlashisCounting)
			{
				DoOffCountDown();
			}
		}

		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel(Application.loadedLevel - 2);
		}
	}


	int GetNumber()
	{
		// The upper bound is exclusive, giving a digit from 0 to 9.
		return Random.Range(0, 10);
	}
	
	void DoCountDown()
	{
		OnTimeElapsed = (Time.time - OnStartTime);
		if (OnTimeElapsed > lightontime1)
		{
			Debug.Log ("total_counter " +total_counter);
			
			IsCounting = false;
			// all_flashed is set here, but input is gated by check, which DoOffCountDown sets.
			if (total_counter == serielength)
			{

				all_flashed = true;
				Number_to_show = string.Empty;
				
			}
		}
		
	}
	
	void DoOffCountDown()
	{
		OffTimeElapsed = (Time.time - OffStartTime);
		if (OffTimeElapsed > lightofftime1)
		{
			FlashisCounting = false;

			// Ends playback after the blank that follows the last digit: total_counter rewinds and
			// check unlocks the pad.
			if (game_on && total_counter == serie_length)
			{
				game_on = false;
				total_counter = 0;
				check = true;
				Number_to_show = string.Empty;
			}
		}
		
	}

	void button_check()
	{
		// Keys 1 to 5 and 6, 7, 8, 9, 0 form two rows of five, each key width/6 wide with width/48
		// spacing after a width/24 margin, so at 1080 wide a row spans 45 to 1035. GUI.Button
		// comes first in each condition, so the keys are drawn even while locked.
		if (GUI.Button(new Rect(Screen.width / 24f, 0.95f * Screen.height / 3, Screen.width / 6, Screen.height / 8), "1") && check && !failed)
		{
			check_number (1);
		}
		if (GUI.Button(new Rect(Screen.width / 24f + Screen.width / 6 + Screen.width / 48f, 0.95f * Screen.height / 3, Screen.width / 6, Screen.height / 8), "2") && check && !failed)
		{

			check_number (2);
		}
		if (GUI.Button(new Rect(Screen.width / 24f + 2 * Screen.width / 6 + 2f * Screen.width / 48f, 0.95f * Screen.height / 3, Screen.width / 6, Screen.height / 8), "3") && check && !failed)
		{
			check_number (3);
		}
		if (GUI.Button(new Rect(Screen.width / 24f + 3 * Screen.width / 6 + 3f * Screen.width / 48f, 0.95f * Screen.height / 3, Screen.width / 6, Screen.height / 8), "4") && check && !failed)
		{
			check_number (4);
		}
		if (GUI.Button(new Rect(Screen.width / 24f + 4 * Screen.width / 6 + 4f * Screen.width / 48f, 0.95f * Screen.height / 3, Screen.width / 6, Screen.height / 8), "5") && check && !failed)
		{
			check_number (5);
		}
		
		if (GUI.Button(new Rect(Screen.width / 24f, 0.9f * Screen.height / 3 + Screen.height/8 + Screen.height/24, Screen.width / 6, Screen.height / 8), "6") && check && !failed)
		{
			check_number (6);
		}
		if (GUI.Button(new Rect(Screen.width / 24f + (Screen.width / 6 + Screen.width / 48f), 0.9f * Screen.height / 3 + Screen.height/8 + Screen.height/24, Screen.width / 6, Screen.height / 8), "7") && check && !failed)
		{
			check_number (7);
		}
		if (GUI.Button(new Rect(Screen.width / 24f + 2 * Screen.width / 6 + 2f * Screen.width / 48f, 0.9f * Screen.height / 3+ Screen.height/8 + Screen.height/24, Screen.width / 6, Screen.height / 8), "8") && check && !failed)
		{
			check_number (8);
		}
		if (GUI.Button(new Rect(Screen.width / 24f + 3 * Screen.width / 6 + 3f * Screen.width / 48f, 0.9f * Screen.height / 3+ Screen.height/8 + Screen.height/24, Screen.width / 6, Screen.height / 8), "9") && check && !failed)
		{
			check_number (9);
		}
		if (GUI.Button(new Rect(Screen.width / 24f + 4 * Screen.width / 6 + 4f * Screen.width / 48f, 0.9f * Screen.height / 3 + Screen.height/8 + Screen.height/24, Screen.width / 6, Screen.height / 8), "0") && check && !failed)
		{
			check_number (0);
		}
		
	}


	/// <summary>
	/// Echoes the pressed digit on the display while answers remain, then compares it with the
	/// digit at check_counter. A mismatch sets failed, which locks the pad; a match advances the
	/// score. Presses after the last digit change nothing. For example, with sequence 7,3, pressing
	/// 7 then 4 leaves the score at 1 with failed set.
	/// </summary>
	void check_number(int x)
	{
		if (!failed && check_counter < serie_length)
		{
			Number_to_show = x.ToString();
		}

		if (check_counter >= serie_length)
		{
			return;
		}

		if (arrayOfInts [check_counter] != x)
		{
			failed = true;
		}
		
		else 
		{
			check_counter ++;
		}
	}

}
