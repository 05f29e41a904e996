using UnityEngine;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour
{
	public AudioClip musicLose;

	AudioManager audioManager;

	/// <summary>
	/// Every slot starts drowned so players absent from the scene count as dead; each present
	/// player clears its own slot in Awake.
	/// </summary>
	[Header("Please leave amount on 4.")]
	public bool[] playersDrowned = new bool[] { true, true, true, true };

	public bool raftSinks = false;
	public bool gameOver = false;

	public bool restartSameLevel = false;

	public float gameOverRealizeTimer = 3.0f;

	int deathCount = 0;

	public bool[] PlayersDrowned
	{
		get { return playersDrowned; }
		set { playersDrowned = value; }
	}

	// Use this for initialization
	void Start()
	{
		audioManager = FindObjectOfType<AudioManager>();
	}

	// Update is called once per frame
	void Update()
	{
		// Recounted from zero each frame; the check runs once, after the count, so game over
		// counts down its delay once a frame.
		deathCount = 0;
		foreach (bool d in PlayersDrowned)
		{
			if (d) deathCount++;
		}

		if (deathCount == PlayersDrowned.Length || raftSinks)
		{
			//Player or Raft indicted as Dead...
			GameOver();
		}
	}


	protected void GameOver()
	{
		gameOver = true;

		if (musicLose != null)
			audioManager.ChangeBackgroundMusic(musicLose, .75f);
		// GameOver is called every frame while the round is lost, so this counts down the delay
		// before the scene change, 3 seconds by default.
		gameOverRealizeTimer -= Time.deltaTime;
		if (gameOverRealizeTimer < 0)
		{
			if (restartSameLevel)
				SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
			else
				SceneManager.LoadScene("GameOver");
		}
	}


}
