/*
 * Builds the start screen entirely in immediate-mode GUI: Start restores the persisted music and
 * sound flags from PlayerPrefs, then every OnGUI pass redraws whichever view mainMenuShown selects
 * and reacts to clicks in that same pass. Level buttons unlock from PlayerPrefs keys written
 * elsewhere, and each unlocked button loads a scene by build index. Holding Escape on the main
 * view raises an exit overlay, drawn last so it sits over the view.
 */
using UnityEngine;

/// <summary>
/// Start screen with two views sharing OnGUI: the main menu and the level grid, switched by
/// mainMenuShown, with an exit dialog drawn over either.
/// </summary>
public class mainMenu : MonoBehaviour {

	public Texture2D Background;
	/// <summary>
	/// Styles 0 to 9 of this skin are used by index, and the exit overlay draws with styles 8 and 9
	/// even when the level view is showing.
	/// </summary>
	public GUISkin MainMenuGUI;

	/// <summary>
	/// Set only by the Escape check in the main view and cleared only by the overlay's first
	/// button.
	/// </summary>
	private bool Exitmenu;
	/// <summary>
	/// Mirrors the MusicONOFF preference and picks which of the two music toggle styles is drawn.
	/// </summary>
	private bool music;
	/// <summary>
	/// Mirrors SoundONOFF and picks style 6 or 7 for the sound toggle.
	/// </summary>
	private bool sound;

	//Level Menu
	public Texture2D Backgroundlevel;
	public Texture2D exitBackground;
	/// <summary>
	/// Styles 0 to 14 are the unlocked level buttons in order, 15 is the shared locked look and 16
	/// the back button.
	/// </summary>
	public GUISkin levelMenu;
	private bool mainMenuShown = true;

	void Start(){
		Exitmenu = false;

		// GetInt returns 0 for a missing key, so on a first run the music is paused and the flag
		// is false.
		if(PlayerPrefs.GetInt("MusicONOFF") == 0){
			audio.Pause();
			music = false;

		}
		if(PlayerPrefs.GetInt("MusicONOFF") == 1){
			audio.Play();
			music = true;
			
		}
		
		// Any stored value other than 0 or 1 leaves the flag at its false default.
		if(PlayerPrefs.GetInt("SoundONOFF") == 0){
			sound = false;
		}
		if(PlayerPrefs.GetInt("SoundONOFF") == 1){
			sound = true;
		}

	}
	
	void Update () {

	}

	/// <summary>
	/// Unity may call this several times per frame, so state changed by a click only shows on the
	/// next pass.
	/// </summary>
	void OnGUI(){

		if(mainMenuShown == true){
		
		GUI.skin = MainMenuGUI;

		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Background);
		
		// Rects are fractions of the screen so the layout scales: at 1280x720 this button sits at
		// x 896, y 151.2 and is 332.8 by 86.4 pixels.
		if(GUI.Button(new Rect(Screen.width * 0.7f, Screen.height * 0.21f, Screen.width * 0.26f, Screen.height * 0.12f), "",MainMenuGUI.customStyles[0])){
			mainMenuShown = false;
		}
		
		if(GUI.Button(new Rect(Screen.width * 0.7f, Screen.height * 0.41f, Screen.width * 0.26f, Screen.height * 0.12f), "",MainMenuGUI.customStyles[1])){
			print ("More :(");
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.sampleapp");
		}
		
		if(GUI.Button(new Rect(Screen.width * 0.7f, Screen.height * 0.61f, Screen.width * 0.26f, Screen.height * 0.12f), "",MainMenuGUI.customStyles[2])){
			print ("Rate Us:(");
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.sampleapp");
		}

		// Both branches draw at the same rect, so the toggle looks like one button that swaps
		// style; each click updates the audio, the preference and the flag together.
		if(music == true){
			if(GUI.Button(new Rect(Screen.width * 0.05f, Screen.height * 0.83f, Screen.width * 0.09f, Screen.height * 0.12f), "",MainMenuGUI.customStyles[4])){
				audio.Pause();
				PlayerPrefs.SetInt("MusicONOFF",0);
				music = false;

			}
		}
		else {
			if(GUI.Button(new Rect(Screen.width * 0.05f, Screen.height * 0.83f, Screen.width * 0.09f, Screen.height * 0.12f), "",MainMenuGUI.customStyles[5])){
				PlayerPrefs.SetInt("MusicONOFF",1);
				audio.Play();
				music = true;

			}
		}
		
		if(sound == true){
			if(GUI.Button(new Rect(Screen.width * 0.18f, Screen.height * 0.83f, Screen.width * 0.09f, Screen.height * 0.12f), "",MainMenuGUI.customStyles[6])){
				print("Sound:(");
				PlayerPrefs.SetInt("SoundONOFF",0);
				sound = false;
				
			}
		}
		else {
			if(GUI.Button(new Rect(Screen.width * 0.18f, Screen.height * 0.83f, Screen.width * 0.09f, Screen.height * 0.12f), "",MainMenuGUI.customStyles[7])){
				PlayerPrefs.SetInt("SoundONOFF",1);
				sound = true;
				
			}
		}

		 // GetKey stays true while the key is held, so the flag is set on every pass until
		 // release; it is only checked while the main view shows.
		 if (Input.GetKey(KeyCode.Escape)){
			Exitmenu = true;
		}

		}else{
			GUI.skin = levelMenu;

			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Backgroundlevel);

			//level1
			if(GUI.Button(new Rect(Screen.width * 0.03f, Screen.height * 0.2f, Screen.width * 0.15f, Screen.height * 0.18f), "",levelMenu.customStyles[0])){
				// Level 1 is always open; level n loads scene index n + 1, so level 1 is scene 2.
				Application.LoadLevel(2);
			}
			//level2
			if(!PlayerPrefs.HasKey("level1")){
				// A locked slot draws with style 15 and ignores the click result, so pressing it
				// does nothing. The slot unlocks once the key for the level before it exists,
				// whatever value the key holds.
				GUI.Button(new Rect(Screen.width * 0.23f, Screen.height * 0.2f, Screen.width * 0.15f, Screen.height * 0.18f), "",levelMenu.customStyles[15]);
			}else{
				if(GUI.Button(new Rect(Screen.width * 0.23f, Screen.height * 0.2f, Screen.width * 0.15f, Screen.height * 0.18f), "",levelMenu.customStyles[1])){
					Application.LoadLevel(3);
				}
			}
			//level3
			if(!PlayerPrefs.HasKey("level2")){
				GUI.Button(new Rect(Screen.width * 0.43f, Screen.height * 0.2f, Screen.width * 0.15f, Screen.height * 0.18f), "",levelMenu.customStyles[15]);
			}else{
				if(GUI.Button(new Rect(Screen.width * 0.43f, Screen.height * 0.2f, Screen.width * 0.15f, Screen.height * 0.18f), "",levelMenu.customStyles[2])){
					Application.LoadLevel(4);
				}
			}
			//level4
			if(!PlayerPrefs.HasKey("level3")){
				GUI.Button(new Rect(Screen.width * 0.63f, Screen.height * 0.2f, Screen.width * 0.15f, Screen.height * 0.18f), "",levelMenu.customStyles[15]);
			}else{
				if(GUI.Button(new Rect(Screen.width * 0.63f, Screen.height * 0.2f, Screen.width * 0.15f, Screen.height * 0.18f), "",levelMenu.customStyles[3])){
					Application.LoadLevel(5);
				}
			}
			//level5
			if(!PlayerPrefs.HasKey("level4")){
				GUI.Button(new Rect(Screen.width * 0.83f, Screen.height * 0.2f, Screen.width * 0.15f, Screen.height * 0.18f), "",levelMenu.customStyles[15]);
			}else{
				if(GUI.Button(new Rect(Screen.width * 0.83f, Screen.height * 0.2f, Screen.width * 0.15f, Screen.height * 0.18f), "",levelMenu.customStyles[4])){
					Application.LoadLevel(6);
				}
			}

			//level6
			if(!PlayerPrefs.HasKey("level5")){
				// Row two starts here; the grid is five columns at x 0.03, 0.23, 0.43, 0.63 and
				// 0.83, with rows at y 0.2, 0.45 and 0.7.
				GUI.Button(new Rect(Screen.width * 0.03f, Screen.height * 0.45f, Screen.width * 0.15f, Screen.height * 0.18f), "",levelMenu.customStyles[15]);
			}else{
				if(GUI.Button(new Rect(Screen.width * 0.03f, Screen.height * 0.45f, Screen.width * 0.15f, Screen.height * 0.18f), "",levelMenu.customStyles[5])){
					Application.LoadLevel(7);
				}
			}
			//level7
			if(!PlayerPrefs.HasKey("level6")){
				GUI.Button(new Rect(Screen.width * 0.23f, Screen.height * 0.45f, Screen.width * 0.15f, Screen.height * 0.18f), "",levelMenu.customStyles[15]);
			}else{
				if(GUI.Button(new Rect(Screen.width * 0.23f, Screen.height * 0.45f, Screen.width * 0.15f, Screen.height * 0.18f), "",levelMenu.customStyles[6])){
					Application.LoadLevel(8);
				}
			}
			//level8
			if(!PlayerPrefs.HasKey("level7")){
				GUI.Button(new Rect(Screen.width * 0.43f, Screen.height * 0.45f, Screen.width * 0.15f, Screen.height * 0.18f), "",levelMenu.customStyles[15]);
			}else{
				if(GUI.Button(new Rect(Screen.width * 0.43f, Screen.height * 0.45f, Screen.width * 0.15f, Screen.height * 0.18f), "",levelMenu.customStyles[7])){
					Application.LoadLevel(9);
				}
			}
			//level9
			if(!PlayerPrefs.HasKey("level8")){
				GUI.Button(new Rect(Screen.width * 0.63f, Screen.height * 0.45f, Screen.width * 0.15f, Screen.height * 0.18f), "",levelMenu.customStyles[15]);
			}else{
				if(GUI.Button(new Rect(Screen.width * 0.63f, Screen.height * 0.45f, Screen.width * 0.15f, Screen.height * 0.18f), "",levelMenu.customStyles[8])){
					Application.LoadLevel(10);
				}
			}
			//level10
			if(!PlayerPrefs.HasKey("level9")){
				GUI.Button(new Rect(Screen.width * 0.83f, Screen.height * 0.45f, Screen.width * 0.15f, Screen.height * 0.18f), "",levelMenu.customStyles[15]);
			}else{
				if(GUI.Button(new Rect(Screen.width * 0.83f, Screen.height * 0.45f, Screen.width * 0.15f, Screen.height * 0.18f), "",levelMenu.customStyles[9])){
					Application.LoadLevel(11);
				}
			}

			//level11
			if(!PlayerPrefs.HasKey("level10")){
				// Row three starts here; style index for an unlocked level is its number minus
				// one, so level 11 uses style 10.
				GUI.Button(new Rect(Screen.width * 0.03f, Screen.height * 0.7f, Screen.width * 0.15f, Screen.height * 0.18f), "",levelMenu.customStyles[15]);
			}else{
				if(GUI.Button(new Rect(Screen.width * 0.03f, Screen.height * 0.7f, Screen.width * 0.15f, Screen.height * 0.18f), "",levelMenu.customStyles[10])){
					Application.LoadLevel(12);
				}
			}
			//level12
			if(!PlayerPrefs.HasKey("level11")){
				GUI.Button(new Rect(Screen.width * 0.23f, Screen.height * 0.7f, Screen.width * 0.15f, Screen.height * 0.18f), "",levelMenu.customStyles[15]);
			}else{
				if(GUI.Button(new Rect(Screen.width * 0.23f, Screen.height * 0.7f, Screen.width * 0.15f, Screen.height * 0.18f), "",levelMenu.customStyles[11])){
					Application.LoadLevel(13);
				}
			}
			//level13
			if(!PlayerPrefs.HasKey("level12")){
				GUI.Button(new Rect(Screen.width * 0.43f, Screen.height * 0.7f, Screen.width * 0.15f, Screen.height * 0.18f), "",levelMenu.customStyles[15]);
			}else{
				if(GUI.Button(new Rect(Screen.width * 0.43f, Screen.height * 0.7f, Screen.width * 0.15f, Screen.height * 0.18f), "",levelMenu.customStyles[12])){
					Application.LoadLevel(14);
				}
			}
			//level14
			if(!PlayerPrefs.HasKey("level13")){
				GUI.Button(new Rect(Screen.width * 0.63f, Screen.height * 0.7f, Screen.width * 0.15f, Screen.height * 0.18f), "",levelMenu.customStyles[15]);
			}else{
				if(GUI.Button(new Rect(Screen.width * 0.63f, Screen.height * 0.7f, Screen.width * 0.15f, Screen.height * 0.18f), "",levelMenu.customStyles[13])){
					Application.LoadLevel(15);
				}
			}
			//level15
			if(!PlayerPrefs.HasKey("level14")){
				GUI.Button(new Rect(Screen.width * 0.83f, Screen.height * 0.7f, Screen.width * 0.15f, Screen.height * 0.18f), "",levelMenu.customStyles[15]);
			}else{
				if(GUI.Button(new Rect(Screen.width * 0.83f, Screen.height * 0.7f, Screen.width * 0.15f, Screen.height * 0.18f), "",levelMenu.customStyles[14])){
					Application.LoadLevel(16);
				}
			}
			// Back button; flipping the flag shows the main view on the next pass.
			if(GUI.Button(new Rect(Screen.width * 0.05f, Screen.height * 0.05f, Screen.width * 0.09f, Screen.height * 0.09f), "",levelMenu.customStyles[16])){
				mainMenuShown = true;
			}

		}
		
		// Checked after both views so the panel draws on top of whichever one is current.
		if(Exitmenu == true){
			GUI.DrawTexture(new Rect(Screen.width * 0.22f, Screen.height * 0.22f, Screen.width * 0.56f, Screen.height * 0.46f), exitBackground);
			// Closes the overlay and forces the main view.
			if(GUI.Button(new Rect(Screen.width * 0.54f, Screen.height * 0.58f, Screen.width * 0.14f, Screen.height * 0.16f), "",MainMenuGUI.customStyles[8])){
				print(Application.loadedLevel);
				mainMenuShown = true;
				Exitmenu = false;
			}
			
			// Quits the application from the overlay's left-hand button.
			if(GUI.Button(new Rect(Screen.width * 0.34f, Screen.height * 0.58f, Screen.width * 0.14f, Screen.height * 0.16f), "",MainMenuGUI.customStyles[9])){
				print ("Mainmenu :(");
				Application.Quit();
			}
		}
		
		
	}
	
}
