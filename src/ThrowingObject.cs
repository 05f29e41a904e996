/*
 * Throws its rigidbody once on start toward the world origin, nudged by direction and random
 * spread, then only checks bounds.
 */
using UnityEngine;

public class ThrowingObject : MovingObject
{
	protected Rigidbody rigidBody;
	public bool bEnableRandomness = true;

	// Use this for initialization
	void Start()
	{
		rigidBody = GetComponent<Rigidbody>();
		Throw();
	}

	// Update is called once per frame
	new void Update()
	{
		if (transform.position.z > 50 || transform.position.x < -50 ||
			transform.position.y < -50)
			RemoveObject();
	}

	protected void Throw()
	{
		int speedChange = 0;
		Vector3 spread = new Vector3(0, 0, 0);
		if (bEnableRandomness)
		{
			// Integer Random.Range excludes its upper bound, so speed drops by 1 to 3 and each
			// spread part is 0 to 3; at speed 10 the force scale is 7 to 9.
			speedChange = Random.Range(0, 3) - 3;
			spread = new Vector3(Random.Range(0, 4), Random.Range(0, 4), Random.Range(0, 4));
		}

		Vector3 toOrigin = new Vector3(0, 0, 0) - transform.position;

		rigidBody.AddForce((toOrigin + direction + spread) * (speed + speedChange));
		Debug.Log("Throw " + toOrigin + " " + (speed + speedChange));
	}
}
