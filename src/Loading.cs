/*
 * Two-second pause between the objectives screen and gameplay; on Android, Escape returns to the
 * main menu instead.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Loading : MonoBehaviour {
	private SettingsGame settingsGO;
	public GUIStyle btnBack;

	IEnumerator Start (){
		settingsGO = (SettingsGame)GameObject.Find("__SettingsGame").GetComponent(typeof(SettingsGame));	
		// WaitForSeconds runs on scaled time, so a time scale of 0 would stall the wait; setting
		// it to 1 first lets the wait finish.
		Time.timeScale = 1;
		yield return new WaitForSeconds(2);	
		print("Loading complete - Level: " + settingsGO.GetGameLevel() + "      Status: " + settingsGO.GetGameStatus() );
		Application.LoadLevel("Gameplay");
	}

	void  Update (){

		if(Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape)){
			GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
			Application.LoadLevel("Mainmenu");
		}
	}
}
