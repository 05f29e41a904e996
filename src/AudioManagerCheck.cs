/*
 * Spawns the audio manager prefab at this object's pose only when no AudioManager exists yet.
 */
using UnityEngine;

public class AudioManagerCheck : MonoBehaviour
{
	public GameObject audioManager;

	void Start()
	{
		AudioManager am = FindObjectOfType<AudioManager>();
		if (am)
			return;

		Instantiate(audioManager, transform.position, transform.rotation);
	}

	void Update()
	{
	}
}
