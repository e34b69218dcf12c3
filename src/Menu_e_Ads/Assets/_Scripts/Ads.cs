using UnityEngine;



public class Ads : MonoBehaviour {



	// Use this for initialization
	void Start () {


		// Keeps this object alive when the Menu scene replaces the current one.
		DontDestroyOnLoad(gameObject);

		// Only the AdInit scene forwards to Menu. In any other scene, nothing loads.
		if (Application.loadedLevelName == "AdInit") {
			Application.LoadLevel("Menu");}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void showAd(){
	}
	public void hideAd(){
	}
}
