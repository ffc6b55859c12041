using UnityEngine;

public class GameObjectiveCheck {
	/// <summary>
	/// The time limit in seconds of the current level, one of the timed levels 16-30.
	/// </summary>
	public static float GetObjectiveTime (){
		SettingsGame settingsGO = (SettingsGame)GameObject.Find("__SettingsGame").GetComponent(typeof(SettingsGame));
		return GameObjective.objectiveTime[settingsGO.GetGameLevel() - 16];
	}
}
