/*
 * Loads the "AudioTest" scene as soon as any key is held.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AudioMenuTest : MonoBehaviour
{

	void Update()
	{
		if (Input.anyKey)
			SceneManager.LoadScene("AudioTest");
	}
}
