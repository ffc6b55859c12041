// Does Unity's part for the scripts in src/: makes the global objects, registers the scenes with their
// scripts, and runs the player loop in real time in the console, printing each screen as it changes.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UnityEngine;

public static class Program {
	static string[] results = { "win", "lose", "timeout" };

	/// <summary>
	/// Makes the objects that live through every scene, registers the scenes, sets the platform to
	/// Android and shows Mainmenu.
	/// </summary>
	public static void Setup (){
		new GameObject("__SettingsGame").AddComponent<SettingsGame>();
		new GameObject("__SoundsGame").AddComponent<SoundsGame>().gameObject.AddComponent<AudioSource>();
		new GameObject("__MusicGame").AddComponent<MusicGame>().gameObject.AddComponent<AudioSource>();
		new GameObject("GoogleMobileAdsObj").AddComponent<GoogleMobileAds>();

		Scene<Mainmenu>("Mainmenu");
		Scene<SelectLevel>("SelectLevel");
		Scene<GameObjective>("Objectives");
		Scene<Loading>("Loading");
		Scene<GameOver>("GameOver");
		PlayerLoop.scenes["Gameplay"] = () => {
			EnemySpawner spawner = new GameObject("EnemySpawner").AddComponent<EnemySpawner>();
			spawner.edestination = new Transform[] { Point("WildSpawn1", 10, 40), Point("WildSpawn2", 30, 40), Point("WildSpawn3", 50, 40) };
			spawner.fdestination = new Transform[] { Point("FriendlySpawn1", 20, 10), Point("FriendlySpawn2", 40, 10) };
			spawner.Animals = new GameObject[] { Animal("Wolf", "Enemy"), Animal("Bear", "Enemy"), Animal("Boar", "Enemy"), Animal("Deer", "Untagged"), Animal("Rabbit", "Untagged") };
		};
		PlayerLoop.scenes["Information"] = () => {
			Information information = new GameObject("Information").AddComponent<Information>();
			information.textObj = new GameObject[] { new GameObject("Page 1"), new GameObject("Page 2") };
			information.textObj[1].SetActive(false);
		};

		Application.platform = RuntimePlatform.Android;
		Application.LoadLevel("Mainmenu");
		// The first frame loads Mainmenu, the second draws it.
		PlayerLoop.Frame();
		PlayerLoop.Frame();
	}

	static void Scene<T> (string name) where T : MonoBehaviour, new() {
		PlayerLoop.scenes[name] = () => new GameObject(name).AddComponent<T>();
	}

	static Transform Point (string name, float x, float z){
		Transform point = new GameObject(name).transform;
		point.position = new Vector3(x, 0, z);
		return point;
	}

	static GameObject Animal (string name, string tag){
		GameObject animal = new GameObject(name);
		animal.tag = tag;
		animal.SetActive(false);
		return animal;
	}

	/// <summary>
	/// A button's number clicks it; back presses the back key; at Gameplay, win, lose and timeout end
	/// the level as the hunt would; quit ends the program.
	/// </summary>
	public static void Command (string line){
		int number;
		List<GUI.Item> buttons = GUI.items.FindAll(item => item.button);
		int result = Array.IndexOf(results, line);
		if(int.TryParse(line, out number) && number >= 1 && number <= buttons.Count)
			PlayerLoop.Click(buttons[number - 1]);
		else if(line == "back")
			PlayerLoop.Press(KeyCode.Escape);
		else if(line == "quit")
			PlayerLoop.quit = true;
		else if(result >= 0 && Application.loadedLevelName == "Gameplay"){
			GameObject.Find("__SettingsGame").SendMessage("SetGameStatus", 4 + result);
			Application.LoadLevel("GameOver");
			PlayerLoop.Frame();
		}
		else
			Console.WriteLine("Type a button's number, back or quit" + (Application.loadedLevelName == "Gameplay" ? ", or win, lose or timeout" : ""));
	}

	static string Show (){
		StringBuilder screen = new StringBuilder("\n== " + Application.loadedLevelName + " ==\n");
		int number = 0;
		foreach(GUI.Item item in GUI.items)
			if(item.button)
				screen.Append("[" + ++number + "] " + item + "  ");
			else if(!string.IsNullOrEmpty(item.text))
				screen.Append(item.text.Trim() + "\n");
		screen.Append("\n");
		foreach(GameObject other in GameObject.all)
			if(other.activeSelf && other.GetComponent(typeof(MonoBehaviour)) == null)
				screen.Append(other.name + " at " + other.transform.position + "\n");
		return screen.ToString();
	}

	static void Main (){
		Setup();
		BlockingCollection<string> lines = new BlockingCollection<string>();
		new Thread(() => {
			string line;
			while((line = Console.ReadLine()) != null)
				lines.Add(line);
			lines.Add("quit");
		}) { IsBackground = true }.Start();
		string shown = null;
		while(!PlayerLoop.quit){
			string line;
			string level = Application.loadedLevelName;
			if(lines.TryTake(out line, (int)(PlayerLoop.frameTime * 1000)))
				Command(line.Trim());
			else
				PlayerLoop.Frame();
			// A scene loads at the end of a frame: one more frame draws it before it is shown.
			if(level != Application.loadedLevelName)
				PlayerLoop.Frame();
			string screen = Show();
			if(screen != shown)
				Console.Write(shown = screen);
		}
		Console.WriteLine("The game has quit.");
	}
}
