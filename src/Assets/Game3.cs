/*
 * Runs a memory game: Play draws 10 distinct textures from 12 into a top grid, a timer driven from
 * Update hides them after the chosen seconds and deals them into a bottom grid, and the player
 * copies picked bottom textures into top slots before Check counts matches. The class members
 * carry state between these steps: Textures_to_remember is the top grid, btnTexture the bottom
 * grid, Copy_to_remember the answer saved at hide time, and texture_to_be_moved the current pick.
 * The best score and its memorizing time live in PlayerPrefs and are compared and updated on every
 * OnGUI pass.
 */
using UnityEngine;

public class Game3 : MonoBehaviour {

	public Texture texture_to_be_moved;
	public Texture[] btnTexture = new Texture[10];
	public Texture[] Textures = new Texture[12];
	/// <summary>
	/// Marks which of the 12 source textures were already drawn in the current raffle; cleared at
	/// the start of each raffle so draws never repeat within a round.
	/// </summary>
	public bool[] Textures_reserved = new bool[12];
	public Texture[] Textures_to_remember = new Texture[10];
	/// <summary>
	/// The correct answer, copied from the top grid just before it is blanked; check_result
	/// compares the player's top grid against it.
	/// </summary>
	public Texture[] Copy_to_remember = new Texture[10];
	public Texture empty_texture; 
	
	public int i; 
	public int result_counter;
	public int time_to_show = 3; 
	public bool hide; 
	public bool first=true; 
	private int game3_record; 
	private int game3_record_of;
	public bool reset_record;
	public bool new_record;
	/// <summary>
	/// False while the memorizing countdown runs; during that time top-grid clicks are ignored and
	/// Update keeps calling DoCountDown.
	/// </summary>
	public bool count_done = true;
	
	private float OnStartTime;
	private float OnTimeElapsed;
	/// <summary>
	/// The slider value frozen at Play, so moving the slider mid-round changes neither the running
	/// countdown nor the time saved with a record.
	/// </summary>
	private float TimeToShow; 

	public  GUISkin customSkin1;
	public GUIStyle labelStyle;
	 
	void Start() {
		hide=false; 
		count_done=true; 
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		
	}
	
	void OnGUI(){

		GUI.skin = customSkin1;

		// Font size follows screen width, e.g. a 1200-pixel-wide screen gives 60-point button
		// text.
		customSkin1.button.fontSize=Screen.width/20; 
		GUI.Label(new Rect(Screen.width/24f,Screen.height/28f, 0.9f*Screen.width, (Screen.height/20)), "Record " + game3_record.ToString() + " / " + game3_record_of.ToString() + " s",labelStyle);
		GUI.Label(new Rect(Screen.width/24f,Screen.height/16, 0.9f*Screen.width, (Screen.height/20)), "Your score: " + result_counter.ToString() + " Memorizing time " + TimeToShow.ToString() + " s",labelStyle);

		textures_remember(); 
		GUI.Label(new Rect(Screen.width/24f,Screen.height/4+1.2f*(Screen.height/8), (Screen.width/8), (Screen.height/12)), "Time");
		// The cast truncates the slider's float, so 3.9 becomes 3 and the value stays a whole
		// number from 1 to 20.
		time_to_show = (int) GUI.HorizontalSlider(new Rect(Screen.width/6, Screen.height/4+1.3f*(Screen.height/8), 0.6f*Screen.width, (Screen.height/14)), time_to_show, 1.0f, 20.0f);
		
		GUI.Label(new Rect(0.8f*Screen.width, Screen.height/4+1.2f*(Screen.height/8), Screen.width/8f, Screen.height/12f), "("+time_to_show.ToString("f1")+") s");

		// Overrides the slider once, on the first GUI pass, so the starting value is 3 seconds.
		if(first){
			time_to_show = 3; 
			first = false;
		}

		// Starts a round: new raffle, emptied bottom grid and pick, timer start, and count_done
		// false hands control to DoCountDown; clearing reset_record re-enables record saving and
		// the score restarts at 0.
		if(GUI.Button(new Rect(Screen.width/24f, Screen.height/4+1.75f*(Screen.height/8), (Screen.width/2-4*Screen.width/24), (Screen.height/16)), "Play")) {
			raffle_textures(); 
			texture_to_be_moved = empty_texture;
			for (int i = 0; i < 10; i++) { 
				btnTexture[i] = empty_texture;  
			}
			OnStartTime=Time.time; 
			TimeToShow=time_to_show; 
			count_done=false; 
			reset_record=false; 
			result_counter=0; 
		}
		
		if(GUI.Button(new Rect(Screen.width/2+3*Screen.width/24, Screen.height/4+1.75f*(Screen.height/8), (Screen.width/2-4*Screen.width/24), (Screen.height/16)), "Check")) {
			check_result(); 
		}


		textures_move();

		if ((GUI.Button(new Rect(Screen.width/40f, 11f*Screen.height/15f + 1.8f*Screen.height/16, Screen.width-2*Screen.width/40 , (Screen.height/16)), "BACK"))) {
			Application.LoadLevel(Application.loadedLevel - 3); 
		}

		if ((GUI.Button(new Rect(Screen.width/40f, 11f*Screen.height/15f + 3*Screen.height/16, Screen.width-2*Screen.width/40 , (Screen.height/16)), "Reset Record"))) {
			PlayerPrefs.SetFloat("Game3 Record", 0);
			PlayerPrefs.SetFloat("Game3 RecordOf", 0);
			reset_record=true;
		}
		// Read back on every GUI pass so the header always shows the stored values, including
		// right after a reset.
		game3_record=PlayerPrefs.GetInt("Game3 Record");
		game3_record_of=PlayerPrefs.GetInt("Game3 RecordOf");

		// A higher score replaces both stored values; an equal score only replaces the time when
		// it is shorter or none is stored (0). Example: record 7 at 5 s, new score 7 at 3 s stores
		// 3 s. Skipped after Reset Record until the next Play, so the score still on screen does
		// not refill the record.
		if((!reset_record) && (result_counter >= game3_record)){
			if(result_counter == game3_record){
				if(TimeToShow<game3_record_of || game3_record_of == 0)
					PlayerPrefs.SetInt("Game3 RecordOf", (int)TimeToShow);
			}
			else{
				PlayerPrefs.SetInt("Game3 Record", result_counter);
				PlayerPrefs.SetInt("Game3 RecordOf", (int)TimeToShow); 
			}
		}
	}
	
	void Update () {
		// The countdown advances once per frame only while a round is memorizing; Escape loads the
		// scene three build indices back, the same as BACK.
		if(!count_done)
			DoCountDown();
		if (Input.GetKeyDown(KeyCode.Escape))
			Application.LoadLevel (Application.loadedLevel - 3);
	}


	/// <summary>
	/// Rejection sampling: a random index is retried until it is unreserved; since only 10 of the
	/// 12 are taken, a free index always remains and the loop ends.
	/// </summary>
	void raffle_textures(){ // Arpoo muistettavat tekstuurit
		int i; 
		int raffle_index; 
		bool space = false; 

		for(i=0; i<12; i++)
			Textures_reserved[i] = false; 

		for (i = 0; i < 10; i++) { // Montako tekstuuria näytetään
			while(!space){
				// The integer Random.Range excludes its upper bound, so indices run 0 to 11.
				raffle_index = Random.Range(0,12); 
				if(!Textures_reserved[raffle_index]){
					Textures_to_remember[i] = Textures[raffle_index]; 
					Textures_reserved[raffle_index] = true; 
					space = true; 
				}
			}
			space = false; 
		}
	}

	/// <summary>
	/// Saves the answer, clears the bottom grid, then fills each bottom button by picking random
	/// top slots whose entry is not null, overwriting each picked top slot with empty_texture so
	/// the top grid shows blanks.
	/// </summary>
	void empty_and_move() { // Isot tekstuurinäytöt poistaa ja Siirron alla oleviin tuo tekstuurit satunnaisessa järjestyksessä
		int i;
		int raffle_index; 
		bool space = false; 
		
		for(i=0; i< 10; i++){
			Copy_to_remember[i] = Textures_to_remember[i]; 
			btnTexture[i] = null;
		}
		
		for (i = 0; i < 10; i++) {
			while(!space){
				// Indices 0 to 9, the ten top slots.
				raffle_index =  Random.Range(0,10); 
				if(Textures_to_remember[raffle_index] != null){
					btnTexture[i] = Textures_to_remember[raffle_index]; 
					Textures_to_remember[raffle_index] = empty_texture; 
					space = true; 
				}
			}
			space = false; 
		}
		hide=false;
	}
	/// <summary>
	/// The score is the number of positions whose current top texture equals the saved answer at
	/// that position, from 0 to 10; null answer slots never count, so before any round the score
	/// stays 0.
	/// </summary>
	void check_result(){
		int i; 
		result_counter=0;  
		for(i=0; i< 10; i++)
			if(Copy_to_remember[i] != null && Copy_to_remember[i] == Textures_to_remember[i])
				result_counter++;
	}
	
	/// <summary>
	/// Compares elapsed time with TimeToShow using a strict greater-than: Play at 12.0 s with 3 s
	/// fires on the first frame after 15.0 s. Setting count_done stops further calls, so
	/// empty_and_move runs once per round.
	/// </summary>
	void DoCountDown() {
		OnTimeElapsed=Time.time-OnStartTime;
		if (OnTimeElapsed>TimeToShow) {
			hide=true;
			count_done=true; 
			empty_and_move();
		}
	}
	/// <summary>
	/// Two rows of five buttons at x = W/24 + k*(W/6 + W/48); for W = 1200 that gives 50, 275, 500,
	/// 725 and 950. The button is evaluated before count_done, so it is drawn while memorizing but
	/// clicks then do nothing; afterwards a click writes the current pick, so retapping with
	/// another pick overwrites the slot.
	/// </summary>
	void textures_remember() {	
		if(GUI.Button(new Rect(Screen.width/24f, (Screen.height/8), (Screen.width/6), (Screen.height/8)), (Textures_to_remember[0]) ) && count_done) 
			Textures_to_remember[0] = texture_to_be_moved; 
		if(GUI.Button(new Rect(Screen.width/24f+ Screen.width/6 + Screen.width/48f, (Screen.height/8), (Screen.width/6), (Screen.height/8)), (Textures_to_remember[1]) ) && count_done) 
			Textures_to_remember[1] = texture_to_be_moved; 
		if(GUI.Button(new Rect(Screen.width/24f+ 2*Screen.width/6 + 2*Screen.width/48f, (Screen.height/8), (Screen.width/6), (Screen.height/8)), (Textures_to_remember[2]) ) && count_done) 
			Textures_to_remember[2] = texture_to_be_moved; 
		if(GUI.Button(new Rect(Screen.width/24f+ 3*Screen.width/6 + 3*Screen.width/48f, (Screen.height/8), (Screen.width/6), (Screen.height/8)), (Textures_to_remember[3]) ) && count_done) 
			Textures_to_remember[3] = texture_to_be_moved; 
		if(GUI.Button(new Rect(Screen.width/24f+ 4*Screen.width/6 + 4*Screen.width/48f, (Screen.height/8), (Screen.width/6), (Screen.height/8)), (Textures_to_remember[4]) ) && count_done) 
			Textures_to_remember[4] = texture_to_be_moved; 
		// The second row sits 1.1 button heights (H/8 each) below the first.
		if(GUI.Button(new Rect(Screen.width/24f, (Screen.height/8)+1.1f*(Screen.height/8), (Screen.width/6), (Screen.height/8)), (Textures_to_remember[5]) ) && count_done) 
			Textures_to_remember[5] = texture_to_be_moved; 
		if(GUI.Button(new Rect(Screen.width/24f+ Screen.width/6 + Screen.width/48f, (Screen.height/8)+1.1f*(Screen.height/8), (Screen.width/6), (Screen.height/8)), (Textures_to_remember[6]) ) && count_done) 
			Textures_to_remember[6] = texture_to_be_moved; 
		if(GUI.Button(new Rect(Screen.width/24f+ 2*Screen.width/6 + 2*Screen.width/48f, (Screen.height/8)+1.1f*(Screen.height/8), (Screen.width/6), (Screen.height/8)), (Textures_to_remember[7]) ) && count_done) 
			Textures_to_remember[7] = texture_to_be_moved; 
		if(GUI.Button(new Rect(Screen.width/24f+ 3*Screen.width/6 + 3*Screen.width/48f, (Screen.height/8)+1.1f*(Screen.height/8), (Screen.width/6), (Screen.height/8)), (Textures_to_remember[8]) ) && count_done) 
			Textures_to_remember[8] = texture_to_be_moved; 
		if(GUI.Button(new Rect(Screen.width/24f+ 4*Screen.width/6 + 4*Screen.width/48f, (Screen.height/8)+1.1f*(Screen.height/8), (Screen.width/6), (Screen.height/8)), (Textures_to_remember[9]) ) && count_done) 
			Textures_to_remember[9] = texture_to_be_moved; 
	}
	/// <summary>
	/// Same five-column layout lower on screen; any click makes that bottom texture the current
	/// pick regardless of count_done, and the texture stays in place, so one pick can be placed
	/// into several top slots.
	/// </summary>
	void textures_move() {

		if(GUI.Button(new Rect(Screen.width/24f, (1.1f*Screen.height/2), (Screen.width/6), (Screen.height/8)), (btnTexture[0]) )) 
			texture_to_be_moved= btnTexture[0]; 
		
		if(GUI.Button(new Rect(Screen.width/24f+ Screen.width/6 + Screen.width/48f, 1.1f*Screen.height/2, (Screen.width/6), (Screen.height/8)), (btnTexture[1]) )) 
			texture_to_be_moved= btnTexture[1]; 
		
		if(GUI.Button(new Rect(Screen.width/24f+ 2*Screen.width/6 + 2*Screen.width/48f, 1.1f*Screen.height/2, (Screen.width/6), (Screen.height/8)), (btnTexture[2]) )) 
			texture_to_be_moved= btnTexture[2]; 
		
		if(GUI.Button(new Rect(Screen.width/24f+ 3*Screen.width/6 + 3*Screen.width/48f, 1.1f*Screen.height/2, (Screen.width/6), (Screen.height/8)), (btnTexture[3]) )) 
			texture_to_be_moved= btnTexture[3]; 
		
		if(GUI.Button(new Rect(Screen.width/24f+ 4*Screen.width/6 + 4*Screen.width/48f, 1.1f*Screen.height/2, (Screen.width/6), (Screen.height/8)), (btnTexture[4]) )) 
			texture_to_be_moved= btnTexture[4]; 

		// The second bottom row sits 1.2 button heights below the first.
		if(GUI.Button(new Rect(Screen.width/24f, (1.1f*Screen.height/2)+1.2f*(Screen.height/8), (Screen.width/6), (Screen.height/8)), (btnTexture[5]) )) 
			texture_to_be_moved= btnTexture[5]; 
		
		if(GUI.Button(new Rect(Screen.width/24f+ Screen.width/6 + Screen.width/48f, (1.1f*Screen.height/2)+1.2f*(Screen.height/8), (Screen.width/6), (Screen.height/8)), (btnTexture[6]) )) 
			texture_to_be_moved= btnTexture[6]; 
		
		if(GUI.Button(new Rect(Screen.width/24f+ 2*Screen.width/6 + 2*Screen.width/48f, (1.1f*Screen.height/2)+1.2f*(Screen.height/8), (Screen.width/6), (Screen.height/8)), (btnTexture[7]) )) 
			texture_to_be_moved= btnTexture[7]; 

		if(GUI.Button(new Rect(Screen.width/24f+ 3*Screen.width/6 + 3*Screen.width/48f, (1.1f*Screen.height/2)+1.2f*(Screen.height/8), (Screen.width/6), (Screen.height/8)), (btnTexture[8]) )) 
			texture_to_be_moved= btnTexture[8]; 
		
		if(GUI.Button(new Rect(Screen.width/24f+ 4*Screen.width/6 + 4*Screen.width/48f, (1.1f*Screen.height/2)+1.2f*(Screen.height/8), (Screen.width/6), (Screen.height/8)), (btnTexture[9]) )) 
			texture_to_be_moved= btnTexture[9]; 
	}
}
