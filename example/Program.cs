// The start: builds each screen's objects from the game's scripts on the engine stand-in, as the
// engine's scenes would, and plays the screens one after another with a player's keys.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

if (args.FirstOrDefault() == "AudioTestMenu")
{
	Screens.Open("AudioTestMenu");
	Input.PressKey(KeyCode.W);
	Console.WriteLine("Loaded: " + Screens.Run(1));
	return;
}

Screens.Open("LevelSelectMenu");
Engine.Frame(Screens.FrameTime);
Console.WriteLine("Shows: " + string.Join(", ", UnityEngine.Object.FindObjectOfType<LevelSelectMenu>().textLevel1Name.text,
	GameObject.Find("Level 2 Name").GetComponent<TextMesh>().text, GameObject.Find("Level 3 Name").GetComponent<TextMesh>().text));
Input.PressKey(KeyCode.UpArrow);
Engine.Frame(Screens.FrameTime);
Console.WriteLine("Picked: " + PlayerProgress.PLAYERPREF_LEVELNAMES[PlayerPrefs.GetInt(PlayerProgress.PLAYERPREF_CURRENT_LEVEL)]);
Input.PressKey(KeyCode.DownArrow);
Screens.Build(Screens.Run(5));

Input.PressKey(KeyCode.Alpha1);
Input.PressKey(KeyCode.Alpha2);
Engine.Frame(Screens.FrameTime);
Screens.Run(0.5f);
Console.WriteLine("Shows: " + GameObject.Find("Level Name").GetComponent<TextMesh>().text + "; marker A at " + GameObject.Find("Player A").transform.position);
Input.PressKey(KeyCode.UpArrow);
Screens.Build(Screens.Run(5));

Screens.Run(0.1f);
Console.WriteLine("Music: " + UnityEngine.Object.FindObjectOfType<AudioManager>().backgroundMusic.clip.name);
Transform player = GameObject.Find("Player 1").transform;
Vector3 from = player.position;
Input.SetAxis("L_YAxis_1", -1);
Screens.Run(0.5f);
Input.SetAxis("L_YAxis_1", 0);
Console.WriteLine("Player 1 moved from " + from + " to " + player.position);
Input.PressButton("A_1");
Engine.Frame(Screens.FrameTime);
Console.WriteLine("Kicked the crate: its velocity is " + GameObject.Find("Crate").GetComponent<Rigidbody>().velocity);
GameObject.Find("Obstacle Trigger").SendMessage("OnTriggerEnter", GameObject.Find("Raft").GetComponent<Collider>());
Screens.Run(1);
Transform spawned = GameObject.Find("SpawnedObjects").transform;
for (int i = 0; i < spawned.childCount; i++)
	Console.WriteLine("Spawned " + spawned.GetChild(i).name + " at " + spawned.GetChild(i).position);
Screens.Run(3);
GameObject finish = GameObject.Find("Finish");
finish.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
finish.SendMessage("OnTriggerEnter", GameObject.Find("Player 2").GetComponent<Collider>());
Screens.Build(Screens.Run(5));

public static class Screens
{
	public const float FrameTime = 0.02f;

	static readonly AudioClip menuMusic = new AudioClip { name = "Menu theme" };
	static readonly AudioClip levelMusic = new AudioClip { name = "River theme" };
	static readonly AudioClip loseMusic = new AudioClip { name = "Lose theme" };

	public static void Open(string sceneName)
	{
		SceneManager.LoadScene(sceneName);
		Build(sceneName);
	}

	// Builds the objects the scene's scripts look up; scenes with no scripts get none.
	public static void Build(string sceneName)
	{
		Console.WriteLine("== Scene " + sceneName);
		if (sceneName == "AudioTestMenu")
			Make("Audio Test Menu", new Vector3(0, 0, 0)).AddComponent<AudioMenuTest>();
		else if (sceneName == "LevelSelectMenu")
			LevelSelect();
		else if (sceneName == "PlayerSelectMenu")
			PlayerSelect();
		else if (sceneName.StartsWith("Level"))
			Level();
	}

	// Runs frames until another scene loads or the time is up, and gives the active scene's name.
	public static string Run(float seconds)
	{
		string scene = SceneManager.GetActiveScene().name;
		for (float t = 0; t < seconds && SceneManager.GetActiveScene().name == scene; t += FrameTime)
			Engine.Frame(FrameTime);
		return SceneManager.GetActiveScene().name;
	}

	static GameObject Make(string name, Vector3 position, string tag = "Untagged")
	{
		var go = new GameObject(name) { tag = tag };
		go.transform.position = position;
		return go;
	}

	static T Prefab<T>(string name) where T : Component, new()
	{
		GameObject prefab = Engine.Prefab(name);
		prefab.AddComponent<Rigidbody>();
		prefab.AddComponent<Collider>();
		return prefab.AddComponent<T>();
	}

	// The camera and the music every screen has.
	static void Common(AudioClip track)
	{
		Make("Main Camera", new Vector3(0, 10, -10), "MainCamera").AddComponent<Camera>();
		GameObject manager = Engine.Prefab("Audio Manager");
		AudioSource music = manager.AddComponent<AudioSource>();
		music.clip = menuMusic;
		music.Play();
		manager.AddComponent<AudioManager>().backgroundMusic = music;
		Make("Audio Manager Check", new Vector3(0, 0, 0)).AddComponent<AudioManagerCheck>().audioManager = manager;
		Make("Music", new Vector3(0, 0, 0)).AddComponent<SwitchOnLoad>().newTrack = track;
	}

	static void LevelSelect()
	{
		Common(menuMusic);
		LevelSelectMenu menu = Make("Level Select Menu", new Vector3(0, 0, 0)).AddComponent<LevelSelectMenu>();
		menu.playerObject = Make("Level Marker", new Vector3(0, -3, 0));
		menu.player1 = Make("Level 1", new Vector3(-4, 0, 0));
		menu.player2 = Make("Level 2", new Vector3(0, 0, 0));
		menu.player3 = Make("Level 3", new Vector3(4, 0, 0));
		menu.textLevel1Name = Make("Level 1 Name", new Vector3(-4, 1, 0)).AddComponent<TextMesh>();
		menu.textLevel2Name = Make("Level 2 Name", new Vector3(0, 1, 0)).AddComponent<TextMesh>();
		menu.textLevel3Name = Make("Level 3 Name", new Vector3(4, 1, 0)).AddComponent<TextMesh>();
	}

	static void PlayerSelect()
	{
		Common(menuMusic);
		MainMenu menu = Make("Player Select Menu", new Vector3(0, 0, 0)).AddComponent<MainMenu>();
		MoveToPosition[] markers = "ABCD".Select((letter, i) =>
		{
			MoveToPosition marker = Make("Player " + letter, new Vector3(i * 2, -5, 0)).AddComponent<MoveToPosition>();
			marker.targetObject = Make("Target " + letter, new Vector3(i * 2, 0, 0));
			return marker;
		}).ToArray();
		(menu.playerA, menu.playerB, menu.playerC, menu.playerD) = (markers[0], markers[1], markers[2], markers[3]);
		menu.textLevelName = Make("Level Name", new Vector3(0, 2, 0)).AddComponent<TextMesh>();
	}

	static void Level()
	{
		Common(levelMusic);
		Make("Game Controller", new Vector3(0, 0, 0)).AddComponent<GameController>().musicLose = loseMusic;
		Make("SpawnedObjects", new Vector3(0, 0, 0));
		Make("Water", new Vector3(0, -2, 0), "Water").AddComponent<Collider>();
		Make("Finish", new Vector3(0, 0, 40)).AddComponent<Collider>().gameObject.AddComponent<Finish>();

		GameObject raft = Make("Raft", new Vector3(0, 0, 0), "Raft");
		raft.AddComponent<Rigidbody>();
		raft.AddComponent<Collider>();
		GameObject alarm = Make("Alarm", new Vector3(0, 1, 0));
		alarm.AddComponent<Renderer>();
		alarm.transform.parent = raft.transform;
		raft.AddComponent<RaftController>().alarmModel = alarm;
		GameObject thruster = Make("Thruster", new Vector3(0, -1, 0));
		thruster.AddComponent<ParticleSystem>();
		thruster.AddComponent<particleTruster>();
		thruster.transform.parent = raft.transform;

		GameObject drown = Engine.Prefab("Drown Controller");
		drown.AddComponent<AudioSource>();
		drown.AddComponent<Drown>();
		for (int n = 1; n <= 4; n++)
		{
			// Built inactive, so that Awake finds the fields set, as a scene's objects do.
			GameObject player = Make("Player " + n, new Vector3(3 * n - 7.5f, 1, 0));
			player.SetActive(false);
			player.AddComponent<Rigidbody>();
			player.AddComponent<Collider>();
			PlayerMovement movement = player.AddComponent<PlayerMovement>();
			movement.drownController = drown;
			GameObject kick = Make("Kick Particles", player.transform.position);
			kick.transform.parent = player.transform;
			movement.kickParticleSys = kick.AddComponent<ParticleSystem>();
			player.SetActive(true);
		}
		Rigidbody crate = Make("Crate", new Vector3(-4.5f, 1, 3)).AddComponent<Rigidbody>();
		crate.mass = 500;
		crate.gameObject.AddComponent<Collider>();

		TriggerStartObject trigger = Make("Obstacle Trigger", new Vector3(0, 0, 20)).AddComponent<TriggerStartObject>();
		trigger.obstacleToAdd = Prefab<MovingObject>("Rock").gameObject;
		trigger.startPositionOffset = new Vector3(10, 0, 0);
		trigger.objectsDirection = new Vector3(-2, 0, 0);
		trigger.spawnCount = 3;
		MovingObjectRepeat shore = Make("Shore", new Vector3(0, 0, 30)).AddComponent<MovingObjectRepeat>();
		shore.direction = new Vector3(-1, 0, 0);
		shore.speed = 4;
		SpawnerBase spawner = Make("Spawner", new Vector3(-20, 0, 10)).AddComponent<SpawnerBase>();
		spawner.spawnPoints = new[] { spawner.transform };
		ThrowingObject barrel = Prefab<ThrowingObject>("Barrel");
		barrel.direction = new Vector3(0, 1, 0);
		barrel.speed = 50;
		spawner.prefabSpawnable = barrel.gameObject;
	}
}
