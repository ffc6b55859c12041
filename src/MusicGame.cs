using UnityEngine;

/// <summary>
/// The music on "__MusicGame", played on a loop while music is on: track 1 is the menu screens' music.
/// </summary>
[System.Serializable]
public class MusicGame : MonoBehaviour {
	public AudioClip gameplayMusic;
	public AudioClip menuMusic;

	public void PlayMusic (int track){
		SettingsGame settingsGO = (SettingsGame)GameObject.Find("__SettingsGame").GetComponent(typeof(SettingsGame));
		if(settingsGO.GetMusicOn() != 1)
			return;
		AudioSource music = (AudioSource)gameObject.GetComponent(typeof(AudioSource));
		music.clip = track == 1 ? menuMusic : gameplayMusic;
		music.loop = true;
		music.Play();
	}
}
