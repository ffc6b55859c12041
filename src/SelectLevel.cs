/*
 * Level-select grid of 45 buttons. Start reads the highest unlocked level, scales the fonts and
 * spacing to the screen, and resets the game status. OnGUI lays the levels out in rows of ten,
 * ten, ten, ten and five, drawing unlocked levels with their number and locked ones blank.
 * Choosing an unlocked level stores it in SettingsGame, and ChangeScene then opens the Objectives
 * scene.
 */
using UnityEngine;

[System.Serializable]
public class SelectLevel : MonoBehaviour {
	private SettingsGame settingsGO;
	public GUIStyle levelSelect;
	public GUIStyle levelSelectLocked;
	public GUIStyle btnBack;
	public GUIStyle lblText;
	/// <summary>
	/// Levels 1 up to this value are playable; it is read once in Start, so it does not change
	/// while the screen is open.
	/// </summary>
	private int levelsUnlocked;
	
	private int incX;
	private int incY;
	private bool printed = false;
	
	void  Start () {
		settingsGO = (SettingsGame)GameObject.Find("__SettingsGame").GetComponent(typeof(SettingsGame));
		levelsUnlocked = settingsGO.GetGameLevelUnlocked();
		lblText.fontSize = Screen.width /12;
		levelSelect.fontSize = Screen.width/24;
		levelSelectLocked.fontSize = Screen.width/40;
		Vector2 offset = levelSelect.contentOffset;
		// Screen.height/32 is integer division, so the vertical text offset is a whole pixel
		// count; a height of 720 gives 22.
		offset.y = Screen.height/32;
		levelSelect.contentOffset = offset;
		Vector2 lockedOffset = levelSelectLocked.contentOffset;
		lockedOffset.y = Screen.height/32;
		levelSelectLocked.contentOffset = lockedOffset;
		// Horizontal step between columns. At 1050 pixels wide it is 100, and with the left margin
		// of 1050/36 = 29 the tenth column starts at 929 and ends near 1016, inside the screen.
		incX = (int)(Screen.width/10.5f);
		incY = (int)(Screen.width/10.5f);
		
		GameObject.Find("__SettingsGame").SendMessage("SetGameStatus", 0);
	}
	
	void  OnGUI(){
		GUI.Label( new Rect( Screen.width /2.8f, Screen.height /26, Screen.width/3, Screen.height /6) ,"Select Level" , lblText);
		// Each band of ten takes its row from a fixed fraction of the height and its column from i
		// minus the band's first level, so level 13 sits at column offset 2 of the second row.
		for (int i = 1; i <= 45; i++){
			
			if(i <= 10){
				if(i <= levelsUnlocked){
					if(
					GUI.Button( new Rect(Screen.width/36 + incX * (i-1),Screen.height/5.5f, Screen.width / 12, Screen.width / 14 ),
		                       i.ToString(), levelSelect)){
						settingsGO.SetGameLevel(i);
						print("Unlocked Level clicked: " + i);
						ChangeScene();
		}
		}
				else{
					if(
					GUI.Button( new Rect(Screen.width/36 + incX * (i-1),Screen.height/5.5f, Screen.width / 12, Screen.width / 14 ),
		                      "", levelSelectLocked)){
						// Locked levels still render as buttons, but a click on one only logs.
						print("Locked Level clicked: " + i);
					}
				}
	}
			
			
			else if (i > 10 && i < 21){
				if(i <= levelsUnlocked){
					if(
					GUI.Button( new Rect(Screen.width/36 + incX * (i-11),Screen.height/6.5f + Screen.height /6, Screen.width / 12, Screen.width / 14 ),
		                       i.ToString(), levelSelect)){
						settingsGO.SetGameLevel(i);
						print("Unlocked Level clicked: " + i);
						ChangeScene();
	}
		}
				else{
					if(
					GUI.Button( new Rect(Screen.width/36 + incX * (i-11),Screen.height/6.5f + Screen.height /6, Screen.width / 12, Screen.width / 14 ),
		                      "", levelSelectLocked)){
						print("Locked Level clicked: " + i);
	}
		}
	}
			
			else if (i > 20 && i < 31){
				if(i <= levelsUnlocked){
					if(
					GUI.Button( new Rect(Screen.width/36 + incX * (i-21),Screen.height/8 + Screen.height/3, Screen.width / 12, Screen.width / 14 ),
		                      i.ToString() ,levelSelect)){
						settingsGO.SetGameLevel(i);
						print("Unlocked Level clicked: " + i);
						ChangeScene();
	}
		}
				else{
					if(
					GUI.Button( new Rect(Screen.width/36 + incX * (i-21),Screen.height/8 + Screen.height/3, Screen.width / 12, Screen.width / 14 ), "" , levelSelectLocked)){
						print("Locked Level clicked: " + i);
	}
		}
	}
			
			else if ((i > 30) && (i < 41)){
				if(i <= levelsUnlocked){
					if(
					GUI.Button( new Rect(Screen.width/36 + incX * (i-31),Screen.height/10.5f + Screen.height /2, Screen.width / 12, Screen.width / 14 ),
		                      i.ToString(), levelSelect)){
						settingsGO.SetGameLevel(i);
						print("Unlocked Level clicked: " + i);
						ChangeScene();
	}
		}
				else{
					if(
					GUI.Button( new Rect(Screen.width/36 + incX * (i-31),Screen.height/10.5f + Screen.height /2, Screen.width / 12, Screen.width /14 ),
		                      "", levelSelectLocked)){
						print("Locked Level clicked: " + i);
	}
		}
	}
			
			else if (i > 40 && i < 46){
				// The last row holds only levels 41 to 45, so it fills about half the width.
				if(i <= levelsUnlocked){
					if(
					GUI.Button( new Rect(Screen.width/36 + incX * (i-41),Screen.height/4.3f + Screen.height /2, Screen.width / 12, Screen.width / 14 ), 
		                      i.ToString() , levelSelect)){
						settingsGO.SetGameLevel(i);
						print("Unlocked Level clicked: " + i);
						ChangeScene();
						}
					}
				else{
					if(GUI.Button( new Rect(Screen.width/36 + incX * (i-41),Screen.height/4.3f + Screen.height /2, Screen.width / 12, Screen.width / 14 ), 
		                      "" , levelSelectLocked)){
						print("Locked Level clicked: " + i);
						}
					}
		
	}
	}
	}
	
	/// <summary>
	/// Same sequence as GameOver.ChangeScene: reset the status, play the click sound, then load
	/// Objectives.
	/// </summary>
	public void ChangeScene(){
		GameObject.Find("__SettingsGame").SendMessage("SetGameStatus", 0);
		GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
		Application.LoadLevel("Objectives");
	}
	
	void  Update (){
		if(Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape)){
			GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
			Application.LoadLevel("Mainmenu");
		}
	}
}
