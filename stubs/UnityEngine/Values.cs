// Stand-in for the Unity engine (UnityEngine): the value types. System.Numerics does the quaternion
// maths; Unity's Euler order (z, then x, then y) is the one that CreateFromYawPitchRoll uses.
using System;
using SN = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
		internal SN.Vector3 Numeric => new SN.Vector3 (x, y, z);

		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 right => new Vector3 (1, 0, 0);
		public float magnitude => Numeric.Length ();
		public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : new Vector3 ();
		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator - (Vector3 a) => new Vector3 (-a.x, -a.y, -a.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		Quaternion (SN.Quaternion q) : this (q.X, q.Y, q.Z, q.W) { }
		SN.Quaternion Numeric => new SN.Quaternion (x, y, z, w);

		public static Quaternion identity => new Quaternion (0, 0, 0, 1);
		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (a.Numeric * b.Numeric);
		public static Quaternion AngleAxis (float angle, Vector3 axis) =>
			new Quaternion (SN.Quaternion.CreateFromAxisAngle (SN.Vector3.Normalize (axis.Numeric), angle * Mathf.Deg2Rad));
		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) => new Quaternion (SN.Quaternion.Slerp (a.Numeric, b.Numeric, Mathf.Clamp (t, 0, 1)));
		public static Quaternion Lerp (Quaternion a, Quaternion b, float t) => new Quaternion (SN.Quaternion.Lerp (a.Numeric, b.Numeric, Mathf.Clamp (t, 0, 1)));

		/// <summary>The rotation whose z axis points along forward, with y as near up as it can be.</summary>
		public static Quaternion LookRotation (Vector3 forward)
		{
			var f = forward.normalized.Numeric;
			var r = SN.Vector3.Cross (SN.Vector3.UnitY, f);
			// Straight up or down gives identity here, unlike Unity, which still turns z onto it.
			if (r.Length () < 1e-5f) return identity;
			r = SN.Vector3.Normalize (r);
			var u = SN.Vector3.Cross (f, r);
			return new Quaternion (SN.Quaternion.CreateFromRotationMatrix (new SN.Matrix4x4 (r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
		}

		public Vector3 eulerAngles {
			get {
				float Deg (double rad) => (float)((rad * 180 / Math.PI + 360) % 360);
				return new Vector3 (Deg (Math.Asin (Mathf.Clamp (2 * (w * x - y * z), -1, 1))),
					Deg (Math.Atan2 (2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
					Deg (Math.Atan2 (2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));
			}
			set { this = new Quaternion (SN.Quaternion.CreateFromYawPitchRoll (value.y * Mathf.Deg2Rad, value.x * Mathf.Deg2Rad, value.z * Mathf.Deg2Rad)); }
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180);
		public static float Clamp (float value, float min, float max) => Math.Min (Math.Max (value, min), max);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();
		/// <summary>From min up to, not including, max.</summary>
		public static int Range (int min, int max) => random.Next (min, max);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color (1, 1, 1);
		public static Color green => new Color (0, 1, 0);
		public static Color yellow => new Color (1, 0.92f, 0.016f);
		public static Color red => new Color (1, 0, 0);
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32 (byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color (Color32 c) => new Color (c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}
}
