/*
 * Waits until both players have touched the finish trigger, then runs a three-second transition in
 * which the camera drifts for the last two seconds before the level select menu loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Finish : MonoBehaviour
{
	private float transitionTimer = 3.0f;
	bool transit = false;
	public float camSpeed = 10;
	bool player1Finished = false;
	bool player2Finished = false;

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
		if (transit)
		{
			transitionTimer -= Time.deltaTime;
			// At camSpeed 10 the camera moves left 10 and up 2 units per second.
			if (transitionTimer < 2)
				MoveCamera();
			if (transitionTimer < 0)
			{
				SceneManager.LoadScene("LevelSelectMenu");
			}
		}
	}

	void MoveCamera()
	{
		Camera.main.transform.position += Vector3.left * Time.deltaTime * camSpeed;
		Camera.main.transform.position += Vector3.up * Time.deltaTime * camSpeed / 5;


	}

	void OnTriggerEnter(Collider other)
	{ 
		// Only objects named exactly "Player 1" or "Player 2" count toward finishing.
		if (other.name == "Player 1")
		{
			player1Finished = true;
			other.gameObject.GetComponent<PlayerMovement>().playerFinished();
		}
		else if (other.name == "Player 2")
		{
			player2Finished = true;
			other.gameObject.GetComponent<PlayerMovement>().playerFinished();
		}

		if (player1Finished && player2Finished)
		{
			print("Ending Game");
			transit = true;

		}

	}
}
