/*
 * Tests run the game without a player: each one begins from no saved settings and a fresh Setup,
 * and steers it as a user would. Buttons are found by the text the Item reports, and steps move in
 * whole frames of 0.1 s. The tests check the last frame's GUI.items, the loaded scene, the
 * settings and the captured console output. GameObject.all, PlayerLoop, Console and the
 * PlayerPrefs file are process-wide, so tests must run one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as example/Program.cs does, on Android with no saved settings, and
/// plays it through the scripts' own buttons and keys.
/// </summary>
public class GameTests : IDisposable {
	/// <summary>
	/// Collects every Console write (print, OpenURL, AudioSource) so tests can search it.
	/// </summary>
	StringWriter output = new StringWriter();
	TextWriter console = Console.Out;

	/// <summary>
	/// Reset must come before Setup, since GameObject.Find returns the first active match and would
	/// otherwise find the last test's objects. Console.SetOut comes before Setup so that Setup's
	/// own output is captured too.
	/// </summary>
	public GameTests (){
		File.Delete(PlayerPrefs.path);
		PlayerLoop.Reset();
		Time.timeScale = 1;
		Console.SetOut(output);
		Program.Setup();
	}

	public void Dispose (){
		Console.SetOut(console);
	}

	static SettingsGame Settings {
		get { return (SettingsGame)GameObject.Find("__SettingsGame").GetComponent(typeof(SettingsGame)); }
	}

	/// <summary>
	/// Includes empty label texts, which the Objective expectations rely on.
	/// </summary>
	static List<string> Labels {
		get { return GUI.items.Where(item => !item.button).Select(item => item.text).ToList(); }
	}

	/// <summary>
	/// For a button with empty text, ToString gives its style's field name, so names like btnExit
	/// match.
	/// </summary>
	static bool Shows (string button){
		return GUI.items.Exists(item => item.button && item.ToString() == button);
	}

	/// <summary>Clicks the button, then lets one more frame draw what it opened.</summary>
	static void Click (string button){
		// PlayerLoop.Click runs the frame whose click lands at the button's centre, and a scene it
		// asks for loads at that frame's end. The extra Frame then draws that scene. An unknown
		// button gives null here and the call throws.
		PlayerLoop.Click(GUI.items.Find(item => item.button && item.ToString() == button));
		PlayerLoop.Frame();
	}

	/// <summary>
	/// Advance(2) runs 20 frames.
	/// </summary>
	static void PlayToGameplay (int level){
		Settings.SetGameLevelUnlocked(level);
		Click("btnStart");
		Click(level.ToString());
		Click("btnStart");
		PlayerLoop.Advance(2);
	}

	[Fact]
	public void MainMenuOpensItsScreensAndAddressesAndQuitsOnAndroid (){
		Click("btnRateUs");
		Click("btnMoreGames");
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.huntinggame", output.ToString());
		Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Example+Studio", output.ToString());
		Click("btnExit");
		Assert.True(PlayerLoop.quit);
		// Cleared so that the Escape check below starts from false.
		PlayerLoop.quit = false;
		PlayerLoop.Press(KeyCode.Escape);
		Assert.True(PlayerLoop.quit);
		Click("btnHowToPlay");
		Assert.Equal("Information", Application.loadedLevelName);
		Click("btnBack");
		Click("btnStart");
		Assert.Equal("SelectLevel", Application.loadedLevelName);
	}

	[Fact]
	public void MainMenuHasNoExitElsewhereThanAndroid (){
		// Setup has already set Android, so it is switched back here, before the key press.
		Application.platform = RuntimePlatform.LinuxPlayer;
		PlayerLoop.Press(KeyCode.Escape);
		Assert.False(Shows("btnExit"));
		Assert.False(PlayerLoop.quit);
	}

	[Fact]
	public void SelectLevelOpensOnlyUnlockedLevels (){
		Settings.SetGameLevelUnlocked(3);
		Click("btnStart");
		// Takes the first locked button; with 3 unlocked, that is level 4.
		Click("levelSelectLocked");
		Assert.Equal("SelectLevel", Application.loadedLevelName);
		Assert.Contains("Locked Level clicked: 4", output.ToString());
		Click("3");
		Assert.Equal(3, Settings.GetGameLevel());
		Assert.Equal("Objectives", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(3, " -  Kill 4 wild animals!", "", null)]
	[InlineData(5, " -  Kill 5 wild animals!", "-  Find treasure map!", null)]
	[InlineData(16, " -  Kill 2 wild animals ! ", " -  Time 01:00 minute(s)", null)]
	[InlineData(30, " -  Kill 15 wild animals ! ", " -  Time 03:00 minute(s)", "Note: Do not kill friendly animals.")]
	public void ObjectiveShowsTheLevelsGoals (int level, string kill, string second, string note){
		Settings.SetGameLevelUnlocked(level);
		Click("btnStart");
		Click(level.ToString());
		List<string> expected = new List<string> { "Objective", kill, second };
		if(note != null)
			expected.Add(note);
		Assert.Equal(expected, Labels);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(0)]
	public void LoadingReachesGameplayAfterTwoSecondsEvenFromAPause (float timeScale){
		// With timeScale 0, Frame adds nothing to the clock that coroutine waits use. Both cases
		// expect the switch on the same frame.
		Time.timeScale = timeScale;
		Click("btnStart");
		Click("1");
		Click("btnStart");
		// The click's frame loads Loading; the frame after it is 0.1 s later.
		PlayerLoop.Advance(1.8f);
		// Loading has drawn 19 frames (1.9 s); the 20th frame loads Gameplay at its end.
		Assert.Equal("Loading", Application.loadedLevelName);
		PlayerLoop.Frame();
		Assert.Equal("Gameplay", Application.loadedLevelName);
	}

	[Fact]
	public void SpawnerPutsEveryAnimalOnASpawnPointOfItsKind (){
		// Runs ten times because placement may vary from run to run. Each LoadLevel drops the
		// previous scene's objects, and Start runs in the same Frame.
		for(int i = 0; i < 10; i++){
			Application.LoadLevel("Gameplay");
			PlayerLoop.Frame();
			EnemySpawner spawner = (EnemySpawner)GameObject.Find("EnemySpawner").GetComponent(typeof(EnemySpawner));
			foreach(GameObject animal in spawner.Animals){
				Transform[] points = animal.tag == "Enemy" ? spawner.edestination : spawner.fdestination;
				Assert.True(animal.activeSelf);
				Assert.Contains(points, point => point.position.Equals(animal.transform.position));
			}
			// As many animals of each kind as points: every point holds one.
			Assert.Equal(spawner.Animals.Length, spawner.Animals.Select(animal => animal.transform.position).Distinct().Count());
		}
	}

	[Fact]
	public void WinUnlocksTheNextLevelAndOffersIt (){
		PlayToGameplay(1);
		// "win" sets status 4 and loads GameOver within one frame, and the Frame below draws it.
		Program.Command("win");
		PlayerLoop.Frame();
		Assert.Equal(new List<string> { "Level Clear", "You won, wanna go next" }, Labels);
		// A new SettingsGame reads the PlayerPrefs file directly, which proves the unlock was
		// written to disk.
		Assert.Equal(2, new SettingsGame().GetGameLevelUnlocked());
		Assert.Equal(0, Settings.GetGameStatus());
		Click("btnNextLevel");
		Assert.Equal(2, Settings.GetGameLevel());
		Assert.Equal("Objectives", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("lose", "Level Failed", "You lost, wanna restart", "btnReplay", "Objectives")]
	[InlineData("timeout", "Time Out", "You are out of time, be quick next time", "btnLevelSelection", "SelectLevel")]
	public void LossOrTimeOutOffersTheLevelAgain (string result, string heading, string message, string button, string scene){
		PlayToGameplay(1);
		// "lose" sets status 5 and "timeout" sets status 6.
		Program.Command(result);
		PlayerLoop.Frame();
		Assert.Equal(new List<string> { heading, message }, Labels);
		Assert.False(Shows("btnNextLevel"));
		Assert.Equal(1, Settings.GetGameLevelUnlocked());
		Click(button);
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Equal(1, Settings.GetGameLevel());
	}

	[Fact]
	public void HowToPlayTurnsItsPagesWithArrowsOverTime (){
		Click("btnHowToPlay");
		// Held now, because Find skips inactive objects once the page is turned.
		GameObject page1 = GameObject.Find("Page 1");
		// 99 frames after Information loads (9.9 s), the arrow is not drawn yet. The frame at 10 s
		// draws it.
		PlayerLoop.Advance(9.8f);
		Assert.False(Shows("btnNext"));
		PlayerLoop.Frame();
		Click("btnNext");
		Assert.False(page1.activeSelf);
		// Find returns only active objects, so a match means Page 2 is now visible.
		Assert.NotNull(GameObject.Find("Page 2"));
		Assert.False(Shows("btnBk"));
		PlayerLoop.Advance(10);
		Click("btnBk");
		Assert.True(page1.activeSelf);
	}

	[Fact]
	public void BackKeyLeadsEachScreenBack (){
		string[,] screens = { { "SelectLevel", "Mainmenu" }, { "Objectives", "SelectLevel" }, { "Loading", "Mainmenu" }, { "GameOver", "Mainmenu" }, { "Information", "Mainmenu" } };
		for(int i = 0; i < screens.GetLength(0); i++){
			Application.LoadLevel(screens[i, 0]);
			PlayerLoop.Frame();
			// The Escape frame asks for the scene behind, and that scene loads at the end of the
			// same frame.
			PlayerLoop.Press(KeyCode.Escape);
			Assert.Equal(screens[i, 1], Application.loadedLevelName);
		}
	}

	[Fact]
	public void WinningAnEarlierLevelUnlocksNothing (){
		PlayToGameplay(3);
		// The level is set back to 1 after reaching Gameplay, while 3 stays unlocked.
		Settings.SetGameLevel(1);
		Program.Command("win");
		Assert.Equal(3, Settings.GetGameLevelUnlocked());
	}

	[Fact]
	public void SoundAndMusicPlayOnlyWhenOn (){
		Click("btnRateUs");
		Assert.Contains("__SoundsGame plays buttonClickSound", output.ToString());
		Assert.Contains("__MusicGame plays menuMusic on a loop", output.ToString());
		// Written straight to the file; the settings read PlayerPrefs on every call, so this takes
		// effect at once.
		PlayerPrefs.SetInt("SoundOn", 0);
		PlayerPrefs.SetInt("MusicOn", 0);
		output.GetStringBuilder().Clear();
		Click("btnStart");
		PlayerLoop.Press(KeyCode.Escape);
		Assert.DoesNotContain(" plays ", output.ToString());
	}
}
