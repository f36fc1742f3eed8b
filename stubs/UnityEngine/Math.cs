// Stand-in for the Unity engine: vectors, quaternions, colours, Mathf, Random, Rect, Ray and physics queries.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new(0, 0);
		public static Vector2 one => new(1, 1);
		public static Vector2 up => new(0, 1);
		public static Vector2 down => new(0, -1);
		public static Vector2 left => new(-1, 0);
		public static Vector2 right => new(1, 0);
		public void Scale(Vector2 s) { x *= s.x; y *= s.y; }
		public static float Distance(Vector2 a, Vector2 b) => ((Vector3)(a - b)).magnitude;
		public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new(a.x - b.x, a.y - b.y);
		public static Vector2 operator -(Vector2 a) => new(-a.x, -a.y);
		public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
		public static Vector2 operator /(Vector2 a, float d) => new(a.x / d, a.y / d);
		public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new(0, 0, 0);
		public static Vector3 one => new(1, 1, 1);
		public static Vector3 forward => new(0, 0, 1);
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public static Vector3 operator /(Vector3 a, float d) => new(a.x / d, a.y / d, a.z / d);
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	// Rotations follow Unity: Euler applies z, then x, then y (degrees).
	public struct Quaternion
	{
		const float Deg = 180f / MathF.PI;
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new(0, 0, 0, 1);

		public static Quaternion Euler(float x, float y, float z)
		{
			float hx = x / Deg / 2, hy = y / Deg / 2, hz = z / Deg / 2;
			return Mul(Mul(new(0, MathF.Sin(hy), 0, MathF.Cos(hy)), new(MathF.Sin(hx), 0, 0, MathF.Cos(hx))), new(0, 0, MathF.Sin(hz), MathF.Cos(hz)));
		}

		public Vector3 eulerAngles
		{
			get
			{
				float sx = Math.Clamp(2 * (w * x - y * z), -1f, 1f), ex = MathF.Asin(sx), ey, ez = 0;
				if (MathF.Abs(sx) < 0.9999f)
				{
					ey = MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
					ez = MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				}
				else ey = MathF.Atan2(-2 * (x * z - w * y), 1 - 2 * (y * y + z * z));
				static float D(float r) => ((r * Deg) % 360 + 360) % 360;
				return new Vector3(D(ex), D(ey), D(ez));
			}
		}

		public static Quaternion LookRotation(Vector3 f)
		{
			float m = f.magnitude;
			if (m == 0) return identity;
			return Euler(-MathF.Asin(Math.Clamp(f.y / m, -1f, 1f)) * Deg, MathF.Atan2(f.x, f.z) * Deg, 0);
		}

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01(t);
			if (a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0) b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
			var q = new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
			float n = MathF.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return n == 0 ? identity : new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}

		internal static Quaternion Mul(Quaternion a, Quaternion b) => new(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red => new(1, 0, 0, 1);
		public static Color white => new(1, 1, 1, 1);
		public static Color black => new(0, 0, 0, 1);
	}

	public static class Mathf
	{
		public const float PI = MathF.PI;
		public static float Abs(float f) => MathF.Abs(f);
		public static float Cos(float f) => MathF.Cos(f);
		public static float Floor(float f) => MathF.Floor(f);
		public static int FloorToInt(float f) => (int)MathF.Floor(f);
		public static int CeilToInt(float f) => (int)MathF.Ceiling(f);
		public static int RoundToInt(float f) => (int)MathF.Round(f);
		public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
		public static int Clamp(int v, int min, int max) => v < min ? min : v > max ? max : v;
		public static float Clamp01(float v) => Clamp(v, 0, 1);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
		public static float MoveTowards(float current, float target, float maxDelta) =>
			MathF.Abs(target - current) <= maxDelta ? target : current + MathF.Sign(target - current) * maxDelta;
	}

	public static class Random
	{
		static readonly System.Random rng = new();
		public static int Range(int min, int max) => min < max ? rng.Next(min, max) : min;
		/// <summary>
		/// The result can equal min but never max, since NextDouble stays below 1; Unity's float
		/// Range can return max as well.
		/// </summary>
		public static float Range(float min, float max) => min + (max - min) * (float)rng.NextDouble();
		/// <summary>
		/// Never reaches 1 here; Unity's Random.value can return 1.
		/// </summary>
		public static float value => (float)rng.NextDouble();
	}

	public struct Rect
	{
		/// <summary>
		/// x, y and width are dropped; Unity's Rect keeps them with the height.
		/// </summary>
		public Rect(float x, float y, float width, float height) => this.height = height;
		public float height { get; }
	}

	/// <summary>
	/// The ray carries no origin or direction here, unlike Unity's.
	/// </summary>
	public struct Ray { }

	public class Collider : Component { }

	public struct RaycastHit
	{
		public Transform transform { get; internal set; }
	}

	// A ray from the screen hits the collider under the touches (Input.Under), wherever it points.
	public static class Physics
	{
		/// <summary>
		/// maxDistance is ignored as well, where Unity only reports hits within it.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit { transform = Input.Hit ? Input.Hit.transform : null };
			return hit.transform != null;
		}
	}

	public struct LayerMask
	{
		/// <summary>
		/// Always 0 here, so a mask built from layer names selects no layer; Unity sets one bit per
		/// named layer.
		/// </summary>
		public static int GetMask(params string[] layerNames) => 0;
	}
}
