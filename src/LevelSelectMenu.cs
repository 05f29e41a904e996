/*
 * Lets the player cycle through three levels, moves a marker to the chosen level's spot and stores
 * the choice in PlayerPrefs. Once a level is picked, a confirm input starts a three-second
 * countdown, during whose last two seconds the camera pans, and then the player select menu loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSelectMenu : MonoBehaviour
{
	public GameObject playerObject;
	public GameObject player1;
	public GameObject player2;
	public GameObject player3;

	public TextMesh textLevel1Name;
	public TextMesh textLevel2Name;
	public TextMesh textLevel3Name;

	/// <summary>
	/// At most one of these is true at a time; all false means nothing has been picked yet.
	/// </summary>
	bool Level1 = false;
	bool Level2 = false;
	bool Level3 = false;
	bool bSelectedALevel = false;

	public float camSpeed = 15f;

	private float transitionTimer = 3.0f;
	bool transit = false;

	// Update is called once per frame
	void Update()
	{
		HandleInput();
		if (transit)
		{
            transitionTimer -= Time.deltaTime;
            // The pan runs only while under two seconds remain, moving left at camSpeed units per
            // second.
            if (transitionTimer < 2)
                MoveCamera();
            if (transitionTimer < 0)
            {
                SceneManager.LoadScene("PlayerSelectMenu");
            }
		}
	}

	void HandleInput()
	{
		// Confirming does nothing until a level has been chosen, because bSelectedALevel starts
		// false.
		if (Input.GetButtonDown("B_1") || Input.GetButtonDown("A_2") || Input.GetKeyDown(KeyCode.DownArrow))
			if (bSelectedALevel)
			{
				print("Starting Game");
				transit = true;
			}


		// Each press advances the choice 1 to 2 to 3 and back to 1, and the first press from
		// nothing selects level 1. The number saved under PLAYERPREF_CURRENT_LEVEL is what
		// MainMenu reads later to pick the scene.
		if (Input.GetButtonDown("A_1")|| Input.GetKeyDown(KeyCode.UpArrow))
		{

			if (Level1)
			{
				Level1 = Level2 = Level3 = false;
				Level2 = bSelectedALevel = true;

				playerObject.transform.position = player2.transform.position;
				print("Level 2 Selected");
				PlayerPrefs.SetInt(PlayerProgress.PLAYERPREF_CURRENT_LEVEL, 2);
			}
			else if (Level2)
			{
				Level1 = Level2 = Level3 = false;
				Level3 = bSelectedALevel = true;

				playerObject.transform.position = player3.transform.position;
				print("Level 3 Selected");
				PlayerPrefs.SetInt(PlayerProgress.PLAYERPREF_CURRENT_LEVEL, 3);


			}
			else if (Level3)
			{
				Level1 = Level2 = Level3 = false;
				Level1 = bSelectedALevel = true;

				playerObject.transform.position = player1.transform.position;
				print("Level 1 Selected");
				PlayerPrefs.SetInt(PlayerProgress.PLAYERPREF_CURRENT_LEVEL, 1);
			}
			else //not initialised
			{
				Level1 = Level2 = Level3 = false;
				Level1 = bSelectedALevel = true;

				playerObject.transform.position = player1.transform.position;
				print("Level 1 Selected");
				PlayerPrefs.SetInt(PlayerProgress.PLAYERPREF_CURRENT_LEVEL, 1);

			}
		}
	}

	void MoveCamera()
	{
		Camera.main.transform.position += Vector3.left * Time.deltaTime * camSpeed;


	}
	void OnGUI()
	{
		if (textLevel1Name)
		{
			// Names are read from index 1 up because entry 0 of the name array is a placeholder.
			textLevel1Name.text = " " + PlayerProgress.PLAYERPREF_LEVELNAMES[1];
			
		}
		if (textLevel2Name)
		{
			textLevel2Name.text = "" + PlayerProgress.PLAYERPREF_LEVELNAMES[2];
		}
		if (textLevel3Name)
		{
			textLevel3Name.text = "" + PlayerProgress.PLAYERPREF_LEVELNAMES[3];
		}
	}
}
