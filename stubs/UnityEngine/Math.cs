// Stand-in for the Unity engine: vectors, rotations and the small maths types the scripts use.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public float magnitude { get { return (float)Math.Sqrt(Dot(this, this)); } }
		/// <summary>
		/// A zero vector gives 0 * (1/0) here, so every part comes out NaN, unlike Unity, which
		/// returns a zero vector when the vector is too small to normalise.
		/// </summary>
		public Vector3 normalized { get { return this * (1 / magnitude); } }
		public static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross (Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
	}

	// Rotations as unit quaternions; the numbers are Unity's, so AngleAxis(90, up) * forward is right.
	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion AngleAxis (float angle, Vector3 axis)
		{
			Vector3 unit = axis.normalized;
			double half = angle * Math.PI / 360;
			float sin = (float)Math.Sin(half);
			return new Quaternion(unit.x * sin, unit.y * sin, unit.z * sin, (float)Math.Cos(half));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = 2 * Vector3.Cross(u, v);
			return v + q.w * t + Vector3.Cross(u, t);
		}
	}

	public static class Mathf
	{
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }
	}

	/// <summary>
	/// No alpha field here, unlike Unity's Color, whose white and red both carry alpha 1.
	/// </summary>
	public struct Color
	{
		public float r, g, b;
		public static Color white { get { return new Color { r = 1, g = 1, b = 1 }; } }
		public static Color red { get { return new Color { r = 1 }; } }
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int (LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask (int value) { return new LayerMask { value = value }; }
	}
}
