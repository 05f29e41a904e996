/*
 * Keeps a background music source alive across scene loads and swaps its clip on request, leaving
 * the track playing when asked for the same one.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{

	public AudioSource backgroundMusic;

	// Use this for initialization
	void Start ()
	{
		DontDestroyOnLoad(gameObject);
	}

	public void ChangeBackgroundMusic(AudioClip music, float volume)
	{
		if (backgroundMusic == null)
			return;
		if (backgroundMusic.clip.name == music.name)
			return;
		backgroundMusic.volume = volume;
		backgroundMusic.Stop();
		backgroundMusic.clip = music;
		backgroundMusic.Play();
	}
}
