// Stand-in for Unity 4's UnityEngine value types and maths: Vector2, Vector3, Quaternion (z only),
// Rect, Mathf and Random, with Unity's meanings.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 right { get { return new Vector2(1f, 0f); } }
		public static Vector2 up { get { return new Vector2(0f, 1f); } }
		public float magnitude { get { return Mathf.Sqrt(x * x + y * y); } }
		/// <summary>
		/// Divides by the magnitude with no guard, so a zero vector gives NaN components here,
		/// whereas Unity returns a zero vector when the vector is too small to normalize.
		/// </summary>
		public Vector2 normalized { get { return this * (1f / magnitude); } }

		public static float Distance(Vector2 a, Vector2 b)
		{
			return (a - b).magnitude;
		}

		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator -(Vector2 a) { return new Vector2(-a.x, -a.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 back { get { return new Vector3(0f, 0f, -1f); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
	}

	// Only rotations about z exist in 2D; angle is in degrees, counter-clockwise.
	public struct Quaternion
	{
		internal float angle;

		internal Quaternion(float angle)
		{
			this.angle = angle;
		}

		public static Quaternion identity { get { return new Quaternion(0f); } }

		// The rotation that turns the y axis towards upwards; an upwards along z gives identity.
		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
		{
			// forward is ignored here; Unity also turns the z axis along forward, so this matches
			// Unity only when forward points along +z.
			if (upwards.x == 0f && upwards.y == 0f)
			{
				return identity;
			}
			return new Quaternion(Mathf.Atan2(-upwards.x, upwards.y) * Mathf.Rad2Deg);
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = (float)(Math.PI / 180);
		public const float Rad2Deg = (float)(180 / Math.PI);

		public static float Abs(float f) { return Math.Abs(f); }
		public static float Max(float a, float b) { return Math.Max(a, b); }
		public static float Floor(float f) { return (float)Math.Floor(f); }
		public static float Round(float f) { return (float)Math.Round(f); }
		public static float Sign(float f) { return f >= 0f ? 1f : -1f; }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Acos(float f) { return (float)Math.Acos(f); }
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
		public static float Exp(float power) { return (float)Math.Exp(power); }

		public static float Repeat(float t, float length)
		{
			float r = t - Floor(t / length) * length;
			return r >= length ? 0f : r;
		}

		public static float DeltaAngle(float current, float target)
		{
			float delta = Repeat(target - current, 360f);
			return delta > 180f ? delta - 360f : delta;
		}
	}

	public static class Random
	{
		/// <summary>
		/// Seeded with 0, so every run draws the same sequence, unlike Unity, which seeds its
		/// generator differently each run.
		/// </summary>
		internal static System.Random generator = new System.Random(0);

		public static float value { get { return (float)generator.NextDouble(); } }

		public static int Range(int min, int max)
		{
			return min < max ? generator.Next(min, max) : min;
		}
	}
}
