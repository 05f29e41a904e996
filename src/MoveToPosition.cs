/*
 * Slides this object from its start position to a target object once Move is called, or on start
 * if moveOnStart is set.
 */
using UnityEngine;

public class MoveToPosition : MonoBehaviour
{

	public GameObject targetObject;
	Vector3 origin;
	public float moveTime = 5f;
	public bool moveOnStart = false;
	bool doMove = false;
	float interpolate = 0;

	// Use this for initialization
	void Start()
	{
		origin = transform.position;
		if (moveOnStart)
			Move();
	}

	public void Move()
	{
		doMove = true;
		interpolate = 0;
	}

	// Update is called once per frame
	void Update()
	{

		if (interpolate < 1)
			interpolate += Time.deltaTime;

		if (doMove)
		{
			// Lerp clamps at 1, so with moveTime 5 the object arrives after 0.2 seconds and then
			// stays on the target.
			transform.position = Vector3.Lerp(origin, targetObject.transform.position, interpolate * moveTime);
		}
	}
}
