/*
 * Marks its player as drowned in the game controller's shared array on entering water, and plays a
 * sound.
 */
using UnityEngine;

public class Drown : MonoBehaviour
{
	public GameController gameController;
	public bool isDrowned = false;

	private int playerNumber;
	AudioSource audioSource;

	void Start()
	{
		// Both values come from the parent player; the slot is number minus one, so player 1
		// writes slot 0.
		gameController = GetComponentInParent<PlayerMovement>().gameController;
		playerNumber = GetComponentInParent<PlayerMovement>().playerNumber;
		audioSource = GetComponent<AudioSource>();
	}

	void Update()
	{
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Water")
		{
			isDrowned = true;
			if (gameController)
			{
				gameController.PlayersDrowned[playerNumber - 1] = isDrowned;
			}
			else
				Debug.Log("Add game controller to player down");
			audioSource.Play();
		}
	}
}
