/*
 * Shows the objective screen for the level stored in SettingsGame and starts that level on a
 * button press. Each frame, OnGUI reads the level and builds one or two objective lines from the
 * kill-count table. For levels 16 to 30 it adds a countdown taken from GameObjectiveCheck. It then
 * draws these lines with a start button that loads the Loading scene.
 */
using UnityEngine;

[System.Serializable]
public class GameObjective : MonoBehaviour {
	private SettingsGame settingsGO;
	/// <summary>
	/// Kill counts per level, indexed by level-1 for levels 1 to 15 and by level-16 for levels 16
	/// to 30, so level 16 asks for the same 2 kills as level 1.
	/// </summary>
	private int [] objective = {2, 3, 4, 5, 5, 6, 7, 7, 8, 8, 10, 12, 12, 14, 15};
	public static int [] objectiveTime = {60, 60, 90, 90, 90, 90, 120, 120, 150, 150, 180, 180, 180, 180, 180};
    private int [] objectiveSelected = {2, 2, 3, 3, 4, 4, 5, 5, 6, 6, 8, 8, 9, 10, 10};
    public GUIStyle btnStart;
	public GUIStyle lblText;
	public GUIStyle lblHeading;

	public string txtObject1 = string.Empty;
	public string txtObject2 = string.Empty;
	private int level = 1;
	 private string txtNote = "Note: Do not kill friendly animals.";
	
	void  Start (){
		settingsGO = (SettingsGame)GameObject.Find("__SettingsGame").GetComponent(typeof(SettingsGame));
		lblText.fontSize = Screen.width/36;
		lblHeading.fontSize = Screen.width/12;
        GameObject.Find("GoogleMobileAdsObj").SendMessage("ShowInterstitial");
	}
	
	 void  OnGUI(){
		// Read every frame so the text follows the current setting; this local hides the level
		// field.
		int level = settingsGO.GetGameLevel();
		if(level == 5)
			txtObject2 = "-  Find treasure map!";
		else if(level == 10)
			txtObject2 = "-  Find treasure key!";
		else if(level == 15)
			txtObject2 = "-  Find treasure!";
        else
            txtObject2 = string.Empty;

		// Levels above 30 match neither branch, so txtObject1 keeps its previous value, which
		// starts empty.
		if(level <= 15 )
			txtObject1 = " -  Kill " + objective[level -1] + " wild animals!";
        else if(level >= 16 && level <= 30)
        {
            float gameTimer = GameObjectiveCheck.GetObjectiveTime();
            // Rounds up to whole seconds before splitting: 95.2 becomes 96, shown as "01:36".
            int seconds = Mathf.CeilToInt(gameTimer);
            int secondsFormat = seconds % 60;
            int minutesFormat = seconds / 60;
            string timerText = string.Format("{0:00}:{1:00}", minutesFormat, secondsFormat);
            txtObject1 = " -  Kill " + objective[level - 16] + " wild animals ! ";
            txtObject2 = " -  Time " + timerText + " minute(s)";
		}
		GUI.Label(new Rect(Screen.width - Screen.width/1.8f, Screen.height/4.5f, Screen.width/10, Screen.width/16), "Objective", lblHeading);
		GUI.Label(new Rect(Screen.width - Screen.width/1.28f, Screen.height/3, Screen.width/10, Screen.width/16), txtObject1, lblText);
		GUI.Label(new Rect(Screen.width - Screen.width/1.30f, Screen.height/2.5f, Screen.width/10, Screen.width/16), txtObject2, lblText);
		if(level >= 30 && level <= 45)
			GUI.Label(new Rect(Screen.width - Screen.width/1.25f, Screen.height/1.6f, Screen.width/10, Screen.width/16), txtNote, lblText);

		if(GUI.Button( new Rect( Screen.width - Screen.width /3.5f , Screen.height/1.45f,
	                           Screen.width / 12, Screen.width / 12 ), "" , btnStart )){
			GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
			Application.LoadLevel("Loading");
		}
	}

	void  Update (){
		if(Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape)){
			GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
			Application.LoadLevel("SelectLevel");
		}
	}
}
