/*
 * Drives the level select, player select, audio test and music manager scenes through the GameTest
 * helpers. Each test opens a scene, simulates keys or pad buttons, and advances time with Frame or
 * Screens.Run. It then checks found objects, PlayerPrefs or the scene name that Screens.Run
 * returns. The chosen level passes between menus through the current-level PlayerPrefs key.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void LevelSelectCyclesTheLevelsAndConfirmsIntoPlayerSelect()
	{
		Screens.Open("LevelSelectMenu");
		Frame();
		Assert.Equal(" Stand by me", Find("Level 1 Name").GetComponent<TextMesh>().text);
		Assert.Equal("Over the top", Find("Level 3 Name").GetComponent<TextMesh>().text);
		int[] picked = new int[4];
		for (int i = 0; i < 4; i++)
		{
			Input.PressButton("A_1");
			Frame();
			picked[i] = PlayerPrefs.GetInt(PlayerProgress.PLAYERPREF_CURRENT_LEVEL);
		}
		// Four presses of A_1 give 1, 2, 3, 1: the choice wraps from level 3 back to level 1.
		Assert.Equal(new[] { 1, 2, 3, 1 }, picked);
		Assert.Equal(Find("Level 1").transform.position.x, Find("Level Marker").transform.position.x);

		Transform camera = Camera.main.transform;
		Input.PressKey(KeyCode.DownArrow);
		// The camera is still at x 0 after 0.98 s but has moved left by 1.18 s.
		Screens.Run(0.98f);
		Assert.Equal(0, camera.position.x);
		Screens.Run(0.2f);
		Assert.True(camera.position.x < 0);
		Assert.Equal("PlayerSelectMenu", Screens.Run(2));
	}

	[Fact]
	public void ConfirmingWithNoLevelPickedDoesNothing()
	{
		Screens.Open("LevelSelectMenu");
		Input.PressButton("B_1");
		// Pressing B_1 with no earlier A press still leaves the scene unchanged after 4 s.
		Assert.Equal("LevelSelectMenu", Screens.Run(4));
	}

	[Fact]
	public void PlayerSelectJoinsPlayersOnceAndLoadsTheStoredLevel()
	{
		PlayerPrefs.SetInt(PlayerProgress.PLAYERPREF_CURRENT_LEVEL, 2);
		Screens.Open("PlayerSelectMenu");
		Input.PressKey(KeyCode.Alpha1);
		Input.PressButton("A_3");
		Frame();
		Screens.Run(0.5f);
		Assert.Equal(Find("Target A").transform.position.y, Find("Player A").transform.position.y);
		// Player B never joined, so it stays at y -5.
		Assert.Equal(-5, Find("Player B").transform.position.y);
		Assert.Equal("Level Die Hard", Find("Level Name").GetComponent<TextMesh>().text);

		Transform camera = Camera.main.transform;
		Input.PressKey(KeyCode.W);
		Frame();
		Assert.Equal("LevelEvrinex", Screens.Run(3));
		Assert.True(camera.position.x < 0);
		Assert.Equal(new[] { 1, 0, 1, 0 }, new[] { 1, 2, 3, 4 }.Select(n => PlayerPrefs.GetInt("PLAYER_" + n + "_SELECTED")));
	}

	[Fact]
	public void PlayerSelectStartsOnlyWithSomeoneJoinedAndAStoredLevel()
	{
		Screens.Open("PlayerSelectMenu");
		Input.PressKey(KeyCode.UpArrow);
		Assert.Equal("PlayerSelectMenu", Screens.Run(4));

		Input.PressButton("A_2");
		Frame();
		Input.PressKey(KeyCode.UpArrow);
		// Player 2 has joined but no level is stored, so the start attempt only logs a message.
		string log = Logged(() => Screens.Run(4));
		Assert.Contains("BARFF cannot select level", log);
		Assert.Equal("PlayerSelectMenu", Scene);
	}

	[Fact]
	public void MusicManagerIsMadeOnceAndSurvivesLoadsWhileSwitchOnLoadChangesTrack()
	{
		Screens.Open("LevelSelectMenu");
		Screens.Run(0.1f);
		AudioManager manager = Object.FindObjectOfType<AudioManager>();
		Assert.True(manager.backgroundMusic.isPlaying);
		Assert.Equal(1, manager.backgroundMusic.volume);

		Level(1);
		// The same instance survives loading level 1 while the track and volume change.
		Assert.Same(manager, Object.FindObjectOfType<AudioManager>());
		Assert.Equal("River theme", manager.backgroundMusic.clip.name);
		Assert.Equal(0.3f, manager.backgroundMusic.volume);
		Assert.True(manager.backgroundMusic.isPlaying);
		Object.Destroy(manager.gameObject);
		Assert.Null(Object.FindObjectOfType<AudioManager>());
	}

	[Fact]
	public void AudioTestMenuLoadsAudioTestOnAnyKey()
	{
		Screens.Open("AudioTestMenu");
		Frame();
		Input.PressKey(KeyCode.Alpha4);
		Frame();
		Assert.Equal("AudioTest", Scene);
	}
}
