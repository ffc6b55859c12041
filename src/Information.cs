/*
 * How-to-play screen that alternates between two text objects. A counter steps through states, and
 * EnableScript, run by Invoke ten seconds after Start or after a button press, moves it forward.
 * State 1 shows a Next button and state 2 a Back button. Each button swaps the visible text and
 * enters a waiting state until the timer fires again.
 */
using UnityEngine;

[System.Serializable]
public class Information : MonoBehaviour {
	public GUIStyle btnBack;
	public GUIStyle lblText;
	public GUIStyle btnNext;
	public GUIStyle btnBk;
	public GameObject[] textObj;
	/// <summary>
	/// 0 is the initial state, 1 shows Next, 2 shows Back, and 3 and 4 wait for the timer with no
	/// arrow button drawn.
	/// </summary>
	private int nowShowingText = 0;
	
	void  Start (){
		lblText.fontSize = Screen.width /12;
		print("Showing text 1");
		if(nowShowingText == 0)
			Invoke("EnableScript",10);
	}
	
	void  Update (){
		if(Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape)){
			GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
			Application.LoadLevel("Mainmenu");
		}
	}
	
	void  OnGUI(){
		GUI.Label( new Rect( Screen.width / 8.9f, Screen.height /20, Screen.width /1.3f, Screen.height /6) ,"How to Play" , lblText);

		if(GUI.Button( new Rect(0 , Screen.height/6,
	                           Screen.width / 8, Screen.width / 14 ), "", btnBack	)){
			GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
			Application.LoadLevel("Mainmenu");	
		}
		
		if(nowShowingText == 1){
			
			if(GUI.Button( new Rect(Screen.width - Screen.width/8.8f , Screen.height/2.05f, Screen.width / 16, Screen.width /16 ), "", btnNext	)){
				GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
				nowShowingText = 3;
				DisableObject(1);
				Invoke("EnableScript",10);
			}
		}
		
		if(nowShowingText == 2){
			if(GUI.Button( new Rect(Screen.width / 20 , Screen.height/2.05f, Screen.width / 16, Screen.width /16 ), "", btnBk)){
				GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
				nowShowingText = 4;
				DisableObject(2);
				Invoke("EnableScript",10);
			}
		}		
	}
	
	public void DisableObject(int num){
		if(num == 1){
			print("Showing text 2");
			textObj[0].SetActive(false);
			textObj[1].SetActive(true);
		}
		else {
			print("Showing text 1");
			textObj[0].SetActive(true);
			textObj[1].SetActive(false);
		}
		
	}
	
	/// <summary>
	/// Traced: 0 becomes 1; after Next, 3 is odd and becomes 2; after Back, 4 is even and becomes
	/// 1.
	/// </summary>
	public void EnableScript(){
		if(nowShowingText == 0)
			nowShowingText = 1;
		else if (nowShowingText == 1 ||  nowShowingText%2 == 1 )
			nowShowingText =2;
		else if (nowShowingText == 2 || nowShowingText % 2 == 0)
		   	nowShowingText = 1;
	}
}
