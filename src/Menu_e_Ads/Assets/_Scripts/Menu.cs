/*
 * Draws four stacked full-width buttons on each GUI pass and loads the scene named by the pressed
 * button.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

	void OnGUI() {

		// Each button's top is 1.5 eighths of the height below the last one, leaving a gap of half
		// a button; on a 480-wide screen the margin is 12 and the width 456.
		if (GUI.Button(new Rect(Screen.width / 40f, Screen.height / 8f, Screen.width - 2 * Screen.width / 40, Screen.height / 8), "Game1"))
			Application.LoadLevel("Game1");
		if (GUI.Button(new Rect(Screen.width / 40f, 2.5f * Screen.height / 8, Screen.width - 2 * Screen.width / 40, Screen.height / 8), "Game2"))
			Application.LoadLevel("Game2");
		if (GUI.Button(new Rect(Screen.width / 40f, 4f * Screen.height / 8, Screen.width - 2 * Screen.width / 40, Screen.height / 8), "Game3"))
			Application.LoadLevel("Game3");
		if (GUI.Button(new Rect(Screen.width / 40f, 5.5f * Screen.height / 8, Screen.width - 2 * Screen.width / 40, Screen.height / 8), "Instructions"))
			Application.LoadLevel("Instructions");
	}
}
