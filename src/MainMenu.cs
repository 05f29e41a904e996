/*
 * Lets up to four players join, then on a start input runs a three-second countdown with a camera
 * pan and loads the level chosen earlier. The joined flags are saved to PlayerPrefs before loading
 * so each PlayerMovement can switch off players who did not join, and the level number written by
 * the level select menu picks the scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
	public MoveToPosition playerA;
	public MoveToPosition playerB;
	public MoveToPosition playerC;
	public MoveToPosition playerD;

	public bool playerAJoined = false;
	public bool playerBJoined = false;
	public bool playerCJoined = false;
	public bool playerDJoined = false;

	public float camSpeed = 15f;

	/// <summary>
	/// Counts down from 3 once transit is set; the pan runs while it is below 2, and below 0
	/// StartLevel is called.
	/// </summary>
	private float transitionTimer = 3.0f;
	bool transit = false;

    public TextMesh textLevelName;

	// Update is called once per frame
	void Update()
	{
		HandleInput();
		if (transit)
		{
			transitionTimer -= Time.deltaTime;
			if (transitionTimer < 2)
				MoveCamera();
			if (transitionTimer < 0)
			{
                StartLevel();
			}
		}
	}

    protected void StartLevel()
    {
        PlayerPrefs.SetInt(PlayerProgress.PLAYERPREF_PLAYER_1_SELECTED, playerAJoined ? 1 : 0);
        PlayerPrefs.SetInt(PlayerProgress.PLAYERPREF_PLAYER_2_SELECTED, playerBJoined ? 1 : 0);
        PlayerPrefs.SetInt(PlayerProgress.PLAYERPREF_PLAYER_3_SELECTED, playerCJoined ? 1 : 0);
        PlayerPrefs.SetInt(PlayerProgress.PLAYERPREF_PLAYER_4_SELECTED, playerDJoined ? 1 : 0);

        // GetInt returns 0 when the key was never set, which falls to the default branch and loads
        // no scene.
        int level = PlayerPrefs.GetInt(PlayerProgress.PLAYERPREF_CURRENT_LEVEL);

		switch (level)
		{
			case 1:
				SceneManager.LoadScene("LevelRenvevik");
				break;
			case 2:
				SceneManager.LoadScene("LevelEvrinex");
				break;
			case 3:
				SceneManager.LoadScene("Level_Zenlebex");
				break;
			default:
				Debug.Log("BARFF cannot select level");
				break;
		}
    }

	void HandleInput()
	{
		// The start check runs before the join checks, so a pad's first A press only joins that
		// player; a later press starts the game once anyone has joined.
		if (Input.GetButtonDown("A_1") || Input.GetButtonDown("A_2") ||
			Input.GetButtonDown("A_3") || Input.GetButtonDown("A_4") || 
			Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W))
			if (playerAJoined || playerBJoined || playerCJoined || playerDJoined)
			{
				print("Starting Game");
				transit = true;
			}


		if (Input.GetKeyDown(KeyCode.Alpha1) || Input.GetButtonDown("A_1"))
			if (!playerAJoined)
			{
				playerAJoined = true;
				playerA.Move();
				print("player A joined");
			}
		if (Input.GetKeyDown(KeyCode.Alpha2) || Input.GetButtonDown("A_2"))
			if (!playerBJoined)
			{
				playerBJoined = true;
				playerB.Move();
				print("player B joined");
			}
		if (Input.GetKeyDown(KeyCode.Alpha3) || Input.GetButtonDown("A_3"))
			if (!playerCJoined)
			{
				playerCJoined = true;
				playerC.Move();
				print("player C joined");
			}
		
		if (Input.GetKeyDown(KeyCode.Alpha4) || Input.GetButtonDown("A_4"))
			if (!playerDJoined)
			{
				playerDJoined = true;
				playerD.Move();
				print("player D joined");
			}
	}

	void MoveCamera()
	{
		Camera.main.transform.position += Vector3.left * Time.deltaTime * camSpeed;


	}
	void OnGUI()
	{
		if (textLevelName)
		{
			// A missing level key reads as 0 and shows the placeholder name.
			textLevelName.text = "Level " + PlayerProgress.PLAYERPREF_LEVELNAMES[PlayerPrefs.GetInt(PlayerProgress.PLAYERPREF_CURRENT_LEVEL)];
		}
	}
}
