// Stand-in for the Unity engine (not Unity's code): Vector3, Quaternion, Ray and RaycastHit, on
// System.Numerics.
using System;
using System.Globalization;
using Num = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);

		public static implicit operator Num.Vector3(Vector3 v) { return new Num.Vector3(v.x, v.y, v.z); }
		public static implicit operator Vector3(Num.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return (Num.Vector3)a + (Num.Vector3)b; }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return (Num.Vector3)a - (Num.Vector3)b; }
		/// <summary>
		/// Only vector times number; Unity also defines number times vector.
		/// </summary>
		public static Vector3 operator *(Vector3 a, float d) { return (Num.Vector3)a * d; }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return Num.Vector3.Lerp(a, b, Math.Clamp(t, 0f, 1f));
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		internal Quaternion(Num.Quaternion q)
		{
			x = q.X;
			y = q.Y;
			z = q.Z;
			w = q.W;
		}

		Num.Quaternion Q => new Num.Quaternion(x, y, z, w);
		public static Quaternion identity => new Quaternion(Num.Quaternion.Identity);
		public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion(a.Q * b.Q); }
		public static Vector3 operator *(Quaternion q, Vector3 v) { return Num.Vector3.Transform(v, q.Q); }
		public static Quaternion Inverse(Quaternion q) { return new Quaternion(Num.Quaternion.Inverse(q.Q)); }

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			return new Quaternion(Num.Quaternion.Slerp(a.Q, b.Q, Math.Clamp(t, 0f, 1f)));
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = Num.Vector3.Normalize(direction);
		}
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
	}
}
