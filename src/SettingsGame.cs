using UnityEngine;

/// <summary>
/// The game's settings on "__SettingsGame". The level being played and its status (4 won, 5 lost,
/// 6 time out, 0 none) last for the run; the unlocked level, music and sound are kept in PlayerPrefs.
/// </summary>
[System.Serializable]
public class SettingsGame : MonoBehaviour {
	private int gameLevel = 1;
	private int gameStatus = 0;

	public int GetGameLevel (){
		return gameLevel;
	}

	public void SetGameLevel (int level){
		gameLevel = level;
	}

	public int GetGameStatus (){
		return gameStatus;
	}

	public void SetGameStatus (int status){
		gameStatus = status;
	}

	public int GetGameLevelUnlocked (){
		return PlayerPrefs.GetInt("GameLevelUnlocked", 1);
	}

	public void SetGameLevelUnlocked (int level){
		PlayerPrefs.SetInt("GameLevelUnlocked", level);
	}

	public int GetMusicOn (){
		return PlayerPrefs.GetInt("MusicOn", 1);
	}

	public int GetSoundOn (){
		return PlayerPrefs.GetInt("SoundOn", 1);
	}
}
