using UnityEngine;

public class SwitchOnLoad : MonoBehaviour
{
	public AudioClip newTrack;

	AudioManager audioManager;
	// Use this for initialization
	void Start()
	{
		audioManager = FindObjectOfType<AudioManager>();
		// A null track leaves the current music playing; the volume is fixed at 0.3.
		if (newTrack != null)
			audioManager.ChangeBackgroundMusic(newTrack, .3f);
	}

	// Update is called once per frame
	void Update()
	{

	}
}
