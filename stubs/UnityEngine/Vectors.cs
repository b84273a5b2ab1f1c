// Stand-in for Unity's Vector2, Vector3 and Quaternion: only the members and operators that the scripts use.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public void Normalize()
		{
			float length = (float)Math.Sqrt(x * x + y * y);
			if (length > 1e-5f) { x /= length; y /= length; }
			else { x = 0; y = 0; }
		}

		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
	}

	/// <summary>
	/// The struct is empty here, so identity carries no rotation; Unity's identity has w = 1.
	/// </summary>
	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}
}
