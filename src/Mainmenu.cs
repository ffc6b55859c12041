/*
 * Main menu: Start clears the game status and starts the music. OnGUI draws a column of image
 * buttons that open level selection, two store pages, the how-to-play scene and, on Android only,
 * an exit. Every button first asks the sound object to play its click sound.
 */
using UnityEngine;

[System.Serializable]
public class Mainmenu : MonoBehaviour {
	private SettingsGame settingsGO;
	public GUIStyle btnStart;
	public GUIStyle btnRateUs;
	public GUIStyle btnMoreGames;
	public GUIStyle btnExit;
	public GUIStyle btnHowToPlay;
	
	public bool isMusicOn = true;
	public bool isSoundOn = true;
	
	public float n1 = 2.0f;
	public float n2 = 4.0f;
	
	void Start (){
		settingsGO = (SettingsGame)GameObject.Find("__SettingsGame").GetComponent(typeof(SettingsGame));
        GameObject.Find("__SettingsGame").SendMessage("SetGameStatus", 0);
		GameObject.Find("__MusicGame").SendMessage("PlayMusic", 1);
		// Music counts as on only when the stored value is exactly 1, while sound counts as on for
		// any value other than 0.
		isMusicOn = settingsGO.GetMusicOn() == 1 ? true : false;
		isSoundOn = settingsGO.GetSoundOn() == 0 ? false : true;
		

	}
	
	void Update (){
		if(Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape)){
			GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
			// On Android the back key quits from this screen, whereas the other screens here use
			// it to return to a menu.
			Application.Quit();
		}
	}
	
	void OnGUI(){
		
		// Buttons sit in one column at a quarter of the screen width from the right edge, stacked
		// at 1/6, 1/3, 1/2, 2/3 and 5/6 of the height.
		if(GUI.Button( new Rect( Screen.width - Screen.width / 3.8f, Screen.height - Screen.height / 1.2f,
	                           Screen.width / 4.4f, Screen.height / 8 ), "", btnStart)){
			GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
			Application.LoadLevel("SelectLevel");
		}
		
		if(GUI.Button( new Rect( Screen.width - Screen.width / 3.8f, Screen.height - Screen.height / 1.5f,
	                           Screen.width / 4.4f, Screen.height / 8 ), "", btnRateUs	)){
			GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
			if(Application.platform == RuntimePlatform.Android)
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.huntinggame");
			else 
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.huntinggame");
		}
		
		if(GUI.Button( new Rect( Screen.width - Screen.width / 3.8f, Screen.height - Screen.height / 2,
	                           Screen.width / 4.4f, Screen.height / 8 ), "", btnMoreGames	)){
			GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
			if(Application.platform == RuntimePlatform.Android)
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
			else  
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");	
		}
		
		// The exit button is drawn only on Android, so on other platforms the slot at two thirds
		// of the height stays empty.
		if(Application.platform == RuntimePlatform.Android){
			if(GUI.Button( new Rect( Screen.width - Screen.width / 3.8f, Screen.height - Screen.height / 3,
		                           Screen.width / 4.4f, Screen.height / 8 ), "", btnExit	)){
				GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
				Application.Quit();
			}
		}
		
		if(GUI.Button( new Rect( Screen.width - Screen.width / 3.8f, Screen.height - Screen.height / 6,
	                           Screen.width / 4.4f, Screen.height / 8 ), "", btnHowToPlay	)){
			GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
			// Opens the Information scene, which returns here through its back button or Escape.
			Application.LoadLevel("Information");
		}
	}
}
