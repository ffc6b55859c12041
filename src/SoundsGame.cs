using UnityEngine;

/// <summary>
/// The sound effects on "__SoundsGame", played through its AudioSource while sound is on.
/// </summary>
[System.Serializable]
public class SoundsGame : MonoBehaviour {
	public AudioClip buttonClickSound;
	public AudioClip levelLostSound;
	public AudioClip levelClearSound;

	public void PlayButtonClickSound (){
		PlaySound(buttonClickSound);
	}

	/// <summary>
	/// 0 for a level lost or out of time, 1 for a level won.
	/// </summary>
	public void ResultSound (int result){
		PlaySound(result == 1 ? levelClearSound : levelLostSound);
	}

	void PlaySound (AudioClip clip){
		SettingsGame settingsGO = (SettingsGame)GameObject.Find("__SettingsGame").GetComponent(typeof(SettingsGame));
		if(settingsGO.GetSoundOn() != 0)
			((AudioSource)gameObject.GetComponent(typeof(AudioSource))).PlayOneShot(clip);
	}
}
