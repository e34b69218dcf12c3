/*
 * Shows help text for the three games as three stacked labels sized from the screen dimensions
 * captured in Start, with both a BACK button and the Escape key loading the scene four build
 * indices before this one.
 */
using UnityEngine;

public class Instructions : MonoBehaviour {
	public float ScreenH; 
	public float ScreenW; 
	public string textstring1; 
	public string textstring2; 
	public string textstring3; 
	public GUISkin customSkin3;
	void Start() {
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		// Screen size is cached once, so the labels and BACK button keep the layout of the size at
		// scene start.
		ScreenH=Screen.height; 
		ScreenW=Screen.width; 
		textstring1=" Game1:\n - Adjust the length of the serie with slider \n - Adjust the flash time with slider \n - Press Play \n - When buttons stop flashing reenter serie\n - Game ends when you press wrong button\n - Your scores appear in the upper part of display\n - Reset Record resets the record of the phone";
		textstring2=" Game2:\n - Adjust the length of the serie with slider \n - Adjust the time numbers are shown with slider \n - Press Play \n - When no more numbers reenter serie\n - Game ends when you enter wrong number\n - Your scores appear in the upper part of display\n - Reset Record resets the record of the phone";
		textstring3=" Game3:\n - Adjust the time patterns are shown with slider \n - Press Play \n - Memorize patterns\n - Move patterns to right places by tapping\n - You can correct selection by retapping\n - When you are ready press Check\n - Your scores appear in the upper part of display\n - Reset Record resets the record of the phone"; 
	}
	
	void Update() {
		if (Input.GetKeyDown(KeyCode.Escape))
			Application.LoadLevel (Application.loadedLevel - 4);
	}
	
	void OnGUI()  {

		GUI.skin = customSkin3;
		// Fonts scale with width, e.g. 1200 pixels gives 60-point buttons and 48-point labels.
		customSkin3.button.fontSize=Screen.width/20; 
		customSkin3.label.fontSize=Screen.width/25; 

		// Labels start at 0, 0.3 and 0.6 of the height, leaving the last tenth for BACK.
		GUI.Label(new Rect(0, 0, ScreenW, 0.3f*ScreenH), textstring1);
		GUI.Label(new Rect(0, 0.3f*ScreenH, ScreenW, 0.6f*ScreenH), textstring2);
		GUI.Label(new Rect(0, 0.6f*ScreenH, Screen.width, 0.9f*ScreenH), textstring3);  

		GUI.skin = customSkin3;
		if( GUI.Button(new Rect(0, 0.9f*ScreenH, ScreenW, ScreenH/10f),  "BACK" ) )
			Application.LoadLevel(Application.loadedLevel - 4);
	}
}
