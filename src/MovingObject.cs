/*
 * Moves the object each frame along its normalized direction at speed units per second and
 * destroys it once it leaves a fixed box, for example past z 50 or below y -50.
 */
using UnityEngine;

public class MovingObject : MonoBehaviour
{
	public Vector3 direction;
	public float speed;

	protected void Update()
	{
		//Normalize Direction Vector
		direction.Normalize();
		//Update position to where it should be 
		transform.position += direction * Time.deltaTime * speed;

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
