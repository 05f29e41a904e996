// Stand-in for the Unity engine: the components the scripts use, and a plain physics in place of the engine's.
using System;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode
	{
		Force,
		Impulse
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		FreezePositionX = 2,
		FreezePositionZ = 8
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public RigidbodyConstraints constraints;

		// A force acts over the frame's time; an impulse changes the velocity at once.
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			velocity += force / mass * (mode == ForceMode.Force ? Time.deltaTime : 1);
		}

		// Moves the body by its velocity, except along frozen axes.
		internal void Move(float deltaTime)
		{
			Vector3 step = velocity * deltaTime;
			if (constraints.HasFlag(RigidbodyConstraints.FreezePositionX)) step.x = 0;
			if (constraints.HasFlag(RigidbodyConstraints.FreezePositionZ)) step.z = 0;
			transform.position += step;
		}
	}

	public class Collider : Component
	{
	}

	// Sent with the collision messages, in place of the physics engine's contact data.
	public class Collision
	{
		public GameObject gameObject { get; }

		public Collision(GameObject gameObject)
		{
			this.gameObject = gameObject;
		}
	}

	public static class Physics
	{
		// Colliders of active objects whose position lies within the radius.
		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return GameObject.LiveComponents<Collider>().Where(c => (c.transform.position - position).magnitude <= radius).ToArray();
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public int particleCount { get; private set; }

		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void Emit(int count) => particleCount += count;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Material
	{
		public Color color;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Camera : Behaviour
	{
		public static Camera main => GameObject.LiveComponents<Camera>().FirstOrDefault(c => c.tag == "MainCamera");
	}

	// Nothing is drawn: the renderer is not rebuilt.
	public static class Gizmos
	{
		public static void DrawRay(Vector3 from, Vector3 direction) { }
		public static void DrawCube(Vector3 center, Vector3 size) { }
		public static void DrawSphere(Vector3 center, float radius) { }
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max) { }
	}
}
