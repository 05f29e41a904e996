using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	static void Send(string target, string message, object value) => Find(target).SendMessage(message, value);

	static Collider ColliderOf(string name) => Find(name).GetComponent<Collider>();

	[Fact]
	public void StickMovesThePlayerRelativeToTheCameraWithCapAndGravity()
	{
		GameController controller = Level(1, 2);
		Assert.False(controller.playersDrowned[0]);
		GameObject player = Find("Player 1");
		Assert.Same(player.GetComponent<PlayerMovement>(), Find("Drown Controller").GetComponent<Drown>().GetComponentInParent<PlayerMovement>());

		Camera.main.transform.rotation = Quaternion.AngleAxis(90, Vector3.up);
		Rigidbody body = player.GetComponent<Rigidbody>();
		body.velocity = new Vector3(0, 5, 0);
		Input.SetAxis("L_XAxis_1", 1);
		Screens.Run(0.5f);
		Assert.Equal(-4.5f, player.transform.position.x, 3);
		Assert.True(player.transform.position.z < -1);
		Assert.Equal(-1, (player.transform.rotation * new Vector3(0, 0, 1)).z, 3);
		Assert.Equal(0.25f, body.velocity.y);
		Assert.InRange(-body.velocity.z, 2.5f, 10f / 3 - 0.01f);

		Send("Player 1", "OnCollisionExit", new Collision(Find("Raft")));
		Frame();
		Assert.True(body.velocity.y < 0);
		Send("Player 1", "OnCollisionEnter", new Collision(Find("Raft")));
		Assert.False(player.GetComponent<PlayerMovement>().isAirborne);
	}

	[Fact]
	public void PlayersNotJoinedAreDisabledAndCountedDrowned()
	{
		GameController controller = Level(1);
		Assert.Null(Find("Player 2"));
		Assert.Equal(new[] { false, true, true, true }, controller.playersDrowned);
	}

	[Fact]
	public void KickPushesRigidbodiesAheadUpAndAway()
	{
		Level(1);
		Transform player = Find("Player 1").transform;
		Rigidbody crate = Find("Crate").GetComponent<Rigidbody>();
		crate.transform.position = player.position + new Vector3(1.5f, 0, 0);
		Input.PressButton("RB_1");
		Frame();
		Vector3 expected = new Vector3(1.5f, 1, 0).normalized * 10000 / 500;
		Assert.Equal(expected.x, crate.velocity.x, 3);
		Assert.Equal(expected.y, crate.velocity.y, 3);
		Assert.Equal(1, Find("Kick Particles").GetComponent<ParticleSystem>().particleCount);

		// A trigger held down kicks once, as a button press does.
		crate.velocity = new Vector3(0, 0, 0);
		crate.transform.position = player.position + new Vector3(1.5f, 0, 0);
		Input.SetAxis("TriggersR_1", 1);
		Frame();
		Frame();
		Assert.Equal(expected.x, crate.velocity.x, 3);
	}

	[Fact]
	public void KickSkipsTheRaftAndTheKicker()
	{
		Level(1);
		Transform player = Find("Player 1").transform;
		Find("Raft").transform.position = player.position + new Vector3(1, 0, 0);
		Input.SetAxis("TriggersL_1", 1);
		Frame();
		Assert.Equal(0, Find("Raft").GetComponent<Rigidbody>().velocity.magnitude);
		Assert.True(player.GetComponent<Rigidbody>().velocity.magnitude < 1);
	}

	[Fact]
	public void DrowningMarksThePlayerAndAllDrownedEndsTheGame()
	{
		GameController controller = Level(1);
		Transform drown = Find("Drown Controller").transform;
		drown.gameObject.SendMessage("OnTriggerEnter", ColliderOf("Water"));
		Assert.True(controller.playersDrowned[0]);
		Assert.True(drown.GetComponent<AudioSource>().isPlaying);

		Assert.Equal("LevelRenvevik", Screens.Run(2.9f));
		AudioSource music = Object.FindObjectOfType<AudioManager>().backgroundMusic;
		Assert.Equal("Lose theme", music.clip.name);
		Assert.Equal(0.75f, music.volume);
		Assert.Equal("GameOver", Screens.Run(0.2f));
	}

	[Fact]
	public void DrowningWithNoControllerLogs()
	{
		GameController controller = Level(1);
		Object.Destroy(controller.gameObject);
		string log = Logged(() => Send("Drown Controller", "OnTriggerEnter", ColliderOf("Water")));
		Assert.Contains("Add game controller to player down", log);
	}

	[Fact]
	public void RaftSinkingEndsTheGameAfterTheFullDelay()
	{
		GameController controller = Level(1, 2);
		controller.raftSinks = true;
		Assert.Equal("LevelRenvevik", Screens.Run(2.9f));
		Assert.Equal("GameOver", Screens.Run(0.2f));
	}

	[Fact]
	public void RestartSameLevelReloadsTheActiveLevel()
	{
		GameController controller = Level(1, 2);
		int index = UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex;
		controller.restartSameLevel = true;
		controller.raftSinks = true;
		Screens.Run(3.1f);
		Assert.False(controller);
		Assert.Equal(index, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
		Assert.Equal("LevelRenvevik", Scene);
	}

	[Fact]
	public void RaftTiltShowsTheAlarmAndPastTheLimitSinks()
	{
		GameController controller = Level(1, 2);
		Transform raft = Find("Raft").transform;
		raft.rotation = Quaternion.AngleAxis(15, Vector3.right);
		Frame();
		Color alarm = Find("Alarm").GetComponent<Renderer>().material.color;
		Assert.Equal(0.35f, alarm.a, 3);
		Assert.Equal(1, alarm.r);
		Assert.False(controller.raftSinks);

		raft.rotation = Quaternion.AngleAxis(40, Vector3.right);
		Frame();
		Assert.True(controller.raftSinks);
		Assert.Equal(RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ, raft.GetComponent<Rigidbody>().constraints);
	}

	[Fact]
	public void FinishWithBothPlayersPansAndLoadsLevelSelect()
	{
		Level(1, 2);
		Send("Finish", "OnTriggerEnter", ColliderOf("Player 1"));
		Send("Finish", "OnTriggerEnter", ColliderOf("Player 2"));
		Transform camera = Camera.main.transform;
		Vector3 start = camera.position;
		Screens.Run(0.98f);
		Assert.Equal(start.x, camera.position.x);
		Screens.Run(1);
		Assert.True(camera.position.x < start.x && camera.position.y > start.y);
		Assert.Equal("LevelSelectMenu", Screens.Run(1.1f));
	}

	[Fact]
	public void FinishCountsOnlyPlayerOneAndTwo()
	{
		Level(1, 2, 3);
		Send("Finish", "OnTriggerEnter", ColliderOf("Player 1"));
		Send("Finish", "OnTriggerEnter", ColliderOf("Player 3"));
		Assert.Equal("LevelRenvevik", Screens.Run(4));
	}

	[Fact]
	public void RaftEnteringTheTriggerSpawnsMovingObstacles()
	{
		Level(1, 2);
		Send("Obstacle Trigger", "OnTriggerEnter", ColliderOf("Raft"));
		Transform spawned = Find("SpawnedObjects").transform;
		Assert.Equal(new Vector3(10, 0, 20).ToString(), spawned.GetChild(0).position.ToString());
		Screens.Run(1);
		Assert.Equal(3, spawned.childCount);
		MovingObject rock = spawned.GetChild(0).GetComponent<MovingObject>();
		Assert.Equal(new Vector3(-1, 0, 0).ToString(), rock.direction.ToString());
		Assert.Equal(5, rock.speed);
		Assert.Equal(5, rock.transform.position.x, 0);

		rock.transform.position = new Vector3(-51, 0, 20);
		Frame();
		Assert.Equal(2, spawned.childCount);
	}

	[Fact]
	public void SceneryLoopsAcrossItsSpanAndIsRemovedPastTheBounds()
	{
		Level(1, 2);
		Transform shore = Find("Shore").transform;
		float previous = shore.position.x;
		while (shore.position.x <= previous)
		{
			previous = shore.position.x;
			Frame();
		}
		Assert.True(previous < -22.25f + 0.1f);
		Assert.Equal(22.25f, shore.position.x);

		shore.position = new Vector3(0, 0, 51);
		Frame();
		Assert.Null(Find("Shore"));
	}

	[Fact]
	public void SpawnerThrowsBarrelsAtItsPointPlusAnOffsetWhenEnabled()
	{
		Level(1, 2);
		SpawnerBase spawner = Find("Spawner").GetComponent<SpawnerBase>();
		spawner.prefabSpawnable.GetComponent<ThrowingObject>().bEnableRandomness = false;
		while (Find("Barrel") == null)
			Frame();
		Assert.InRange(Time.time, 3, 3.05f);
		Transform barrel = Find("Barrel").transform;
		Vector3 velocity = barrel.GetComponent<Rigidbody>().velocity;
		Vector3 spawnedAt = barrel.position - velocity * Screens.FrameTime;
		Assert.Equal(new Vector3(-20, 0, 10).ToString(), spawnedAt.ToString());
		Assert.Equal((new Vector3(0, 1, 0) - spawnedAt).ToString(), velocity.ToString());

		barrel.position = new Vector3(0, -51, 0);
		Frame();
		Assert.Null(Find("Barrel"));

		spawner.bEnableOffset = true;
		while (Find("Barrel") == null)
			Frame();
		barrel = Find("Barrel").transform;
		spawnedAt = barrel.position - barrel.GetComponent<Rigidbody>().velocity * Screens.FrameTime;
		Assert.InRange(spawnedAt.x, -19.01f, -10.99f);
		Assert.InRange(spawnedAt.z, 10.99f, 19.01f);
	}

	[Fact]
	public void SpawnerPicksNewIntervalsAndLogsWithNoPrefab()
	{
		Level(1, 2);
		SpawnerBase spawner = Find("Spawner").GetComponent<SpawnerBase>();
		spawner.bEnableRandomizeSpawnTime = true;
		Screens.Run(3.01f);
		spawner.prefabSpawnable = null;
		string log = Logged(() => Screens.Run(2.01f));
		Assert.Contains("Please set a Prefab at this Spawner (SpawnerBase) spawner...", log);
	}

	[Fact]
	public void ThrusterPlaysBelowTheWaterAndStopsAbove()
	{
		Level(1, 2);
		Transform raft = Find("Raft").transform;
		ParticleSystem thruster = Find("Thruster").GetComponent<ParticleSystem>();
		Assert.True(thruster.isPlaying);
		raft.position = new Vector3(0, 1, 0);
		Frame();
		Assert.True(thruster.isPlaying);
		raft.position = new Vector3(0, 2, 0);
		Frame();
		Assert.False(thruster.isPlaying);
	}
}
