/*
 * Result screen shown after a level ends. Start reads the level and the status code left in
 * SettingsGame, picks the heading and message, and plays the matching result sound. On a clear it
 * unlocks the next level, then it resets the status to 0. OnGUI draws the messages and a row of
 * buttons that depends on that result, and replay and next both go through ChangeScene to the
 * Objectives scene.
 */
using UnityEngine;

[System.Serializable]
public class GameOver : MonoBehaviour {
	private SettingsGame settingsGO;
	public GUIStyle btnBack;
	public GUIStyle btnLevelSelection;
	public GUIStyle btnNextLevel;
	public GUIStyle btnReplay;
	
	public GUIStyle lblText;
	public GUIStyle lblHeading;
	public GUIStyle lblGameOverMsg;

	private string lblTextMsg;
	private string gameOverMsg;
	/// <summary>
	/// Status code read once in Start: 6 means time out, 5 failed, 4 cleared; any other value
	/// leaves the heading and message empty.
	/// </summary>
	private int gameResult = 0;
	private int gameLevel = 0;
	
	void Start (){
		settingsGO = (SettingsGame)GameObject.Find("__SettingsGame").GetComponent(typeof(SettingsGame));
		btnBack.fontSize = Screen.width/32;
		lblText.fontSize = Screen.width/12;
		lblGameOverMsg.fontSize = Screen.width/28;
		lblHeading.fontSize = Screen.width/14;
		
		gameLevel = settingsGO.GetGameLevel();
		gameResult = settingsGO.GetGameStatus();
		
		if(gameResult == 6){
			lblTextMsg = "Time Out";
			// gameOverMsg starts null, and C# string concatenation treats null as empty, so +=
			// yields just this text.
			gameOverMsg += "You are out of time, be quick next time";
			GameObject.Find("__SoundsGame").SendMessage("ResultSound", 0);
		}
		
		else if(gameResult == 5){
			lblTextMsg = "Level Failed";
			gameOverMsg = "You lost, wanna restart";
			GameObject.Find("__SoundsGame").SendMessage("ResultSound", 0);
		}
		
		else if(gameResult == 4){
			lblTextMsg = "Level Clear";
            gameOverMsg += "You won, wanna go next";
			GameObject.Find("__SoundsGame").SendMessage("ResultSound", 1);
			
			// Only clearing the highest unlocked level raises the limit: with 7 unlocked, clearing
			// 7 unlocks 8, while clearing 3 leaves it at 7.
			if(settingsGO.GetGameLevelUnlocked() == settingsGO.GetGameLevel())
				settingsGO.SetGameLevelUnlocked(settingsGO.GetGameLevelUnlocked() + 1);
		}
		
		// The reset comes after gameResult has been copied, because the field, not the setting,
		// drives the buttons in OnGUI.
		GameObject.Find("__SettingsGame").SendMessage("SetGameStatus", 0);
		GameObject.Find("__MusicGame").SendMessage("PlayMusic", 1);
        GameObject.Find("GoogleMobileAdsObj").SendMessage("ShowInterstitial");
    }

		void Update (){
		if(Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape)){
			GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
			Application.LoadLevel("Mainmenu");
		}
	}
	
	void OnGUI(){
		
		
		GUI.Label( new Rect( Screen.width - Screen.width/1.32f, Screen.height/6, 
		                     Screen.width/1.8f, Screen.height/4 ), lblTextMsg , lblText);
		GUI.Label( new Rect( Screen.width - Screen.width/1.32f, Screen.height/2.4f,
		                     Screen.width/1.8f, Screen.height/8 ), gameOverMsg , lblGameOverMsg);
		
		if(GUI.Button( new Rect( Screen.width /3 , Screen.height/1.5f,
	                           Screen.width / 10, Screen.width / 10 ), "" , btnBack)){
			Application.LoadLevel("Mainmenu");		
		}
	
		// A cleared level below 45 offers replay and next; a failure, a time out or the last level
		// offers level select and replay instead.
		if(gameResult == 4 && gameLevel < 45){	
			if(GUI.RepeatButton( new Rect( Screen.width /2.2f , Screen.height/1.5f,
		                           Screen.width / 10, Screen.width / 10 ), "" , btnReplay))
				ChangeScene();
	
			if(GUI.Button( new Rect( Screen.width/1.75f , Screen.height/1.5f,
		                           Screen.width / 10, Screen.width / 10 ), "", btnNextLevel	)){
				settingsGO.SetGameLevel(settingsGO.GetGameLevel() + 1); 	
				ChangeScene();					
			}
	}
		
		else{
			if(GUI.Button( new Rect( Screen.width /2.2f , Screen.height/1.5f,
		                           Screen.width / 10, Screen.width / 10 ), "" , btnLevelSelection))
				Application.LoadLevel("SelectLevel");	
	
			if(GUI.RepeatButton( new Rect( Screen.width/1.75f , Screen.height/1.5f,
		                           Screen.width / 10, Screen.width / 10 ), "", btnReplay	))
				ChangeScene();	 
		}
	}
	
	public  void ChangeScene (){
		GameObject.Find("__SettingsGame").SendMessage("SetGameStatus", 0);
		GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
		Application.LoadLevel("Objectives");
	}
}
