using UnityEngine;

public class particleTruster : MonoBehaviour
{
	ParticleSystem partEmitter;//used to store the main particle system
							   // Use this for initialization
	void Start()
	{
		partEmitter = GetComponent<ParticleSystem>();//stores main particle system
	}

	// Update is called once per frame
	void Update()
	{
		// The gap between -0.5 and 0.5 keeps the current state, so the effect does not flicker
		// near the surface.
		if (transform.position.y < -0.5f)//checks if object is below -0.5f
			partEmitter.Play();//plays particle effect
		else if (transform.position.y > 0.5f)
			partEmitter.Stop();//stops the effect
	}
}
