/*
 * Moves the object like MovingObject, but when it drifts too far left of where it started it jumps
 * back ahead, so it loops across the view.
 */
using UnityEngine;

public class MovingObjectRepeat : MonoBehaviour
{
	public Vector3 direction;
	public float speed;
	Vector3 originalPos;
	public float outOfScreenOffset = 22.25f;

	void Start()
	{
		originalPos = transform.position;
	}

	protected void Update()
	{
		//Normalize Direction Vector
		direction.Normalize();
		//Update position to where it should be 
		transform.position += direction * Time.deltaTime * speed;
		// With offset 22.25 and a start x of 0, passing x -22.25 puts it back at x 22.25, a loop
		// 44.5 units wide; y and z also reset to the start.
		if (transform.position.x < originalPos.x - outOfScreenOffset)
		{
			transform.position = originalPos + Vector3.right * outOfScreenOffset;
		}
		if (transform.position.z > 50 || transform.position.x < -50 ||
			transform.position.y < -50 ||
			transform.position.x > 1000 || transform.position.z < -1000)
			RemoveObject();
	}

	protected void RemoveObject()
	{
		Debug.Log("Remove Object " + this.ToString());
		if (gameObject)
			Destroy(gameObject);
		else
			Destroy(this);

	}
}
