// Stand-in for Unity's built-in components that the scripts use (AudioSource, ParticleSystem, Renderer,
// BoxCollider, Rigidbody), RequireComponent and WaitForSeconds. Nothing is heard, drawn or simulated: sounds and
// particles print a line when they start or stop.
using System;

namespace UnityEngine
{
	/// <summary>A sound or particle system: it plays from Play until Stop, or for length seconds when length is set (a
	/// one-shot, which each Play starts again).</summary>
	public class Playable : Behaviour
	{
		public float length;
		readonly string kind;
		float since = -1;

		protected Playable(string kind) { this.kind = kind; }

		public bool isPlaying { get { return since >= 0 && (length == 0 || Time.time < since + length); } }

		public void Play()
		{
			if (length > 0 || !isPlaying) Console.WriteLine(gameObject.name + ": " + kind + " play");
			since = Time.time;
		}

		public void Stop()
		{
			if (isPlaying) Console.WriteLine(gameObject.name + ": " + kind + " stop");
			since = -1;
		}
	}

	public class AudioSource : Playable
	{
		public AudioSource() : base("audio") { }
	}

	public class ParticleSystem : Playable
	{
		public ParticleSystem() : base("particles") { }
	}

	public class Renderer : Component
	{
		public int sortingOrder;
	}

	public class BoxCollider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Rigidbody : Component
	{
		public bool useGravity;

		public void AddForce(Vector3 force) { }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;

		public RequireComponent(Type type) { this.type = type; }
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
