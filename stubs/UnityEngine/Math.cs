// Plain stand-in for the Unity engine's math types: vectors, quaternion (Euler order Z, X, Y), color, matrix, bounds, Mathf and Random.
using System;

namespace UnityEngine
{
	/// <summary>A 2D vector; a Vector3 converts to it by dropping z.</summary>
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector2(Vector3 vector)
		{
			return new Vector2(vector.x, vector.y);
		}

		public override string ToString()
		{
			return "(" + x.ToString("0.00", Engine.Culture) + ", " + y.ToString("0.00", Engine.Culture) + ")";
		}
	}

	/// <summary>A 3D vector; == compares with Unity's small tolerance.</summary>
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

		public Vector3(float x, float y)
		{
			this.x = x;
			this.y = y;
			z = 0f;
		}

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
		public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
		public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }
		public static Vector3 left { get { return new Vector3(-1f, 0f, 0f); } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		/// <summary>Component-wise product.</summary>
		internal static Vector3 Scale(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator -(Vector3 a)
		{
			return new Vector3(-a.x, -a.y, -a.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static bool operator ==(Vector3 a, Vector3 b)
		{
			Vector3 difference = a - b;
			return difference.x * difference.x + difference.y * difference.y + difference.z * difference.z < 1e-10f;
		}

		public static bool operator !=(Vector3 a, Vector3 b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			if (!(other is Vector3))
			{
				return false;
			}
			Vector3 vector = (Vector3)other;
			return x == vector.x && y == vector.y && z == vector.z;
		}

		public override int GetHashCode()
		{
			return HashCode.Combine(x, y, z);
		}

		public override string ToString()
		{
			return "(" + x.ToString("0.00", Engine.Culture) + ", " + y.ToString("0.00", Engine.Culture) + ", " + z.ToString("0.00", Engine.Culture) + ")";
		}
	}

	/// <summary>A 4D vector; converts to a Vector3 by dropping w.</summary>
	public struct Vector4
	{
		public float x;
		public float y;
		public float z;

		public Vector4(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static implicit operator Vector3(Vector4 vector)
		{
			return new Vector3(vector.x, vector.y, vector.z);
		}
	}

	/// <summary>A rotation; Euler angles turn about z, then x, then y, in degrees.</summary>
	public struct Quaternion
	{
		internal float x;
		internal float y;
		internal float z;
		internal float w;

		internal Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

		public static Quaternion Euler(float x, float y, float z)
		{
			return Axis(0f, 1f, 0f, y) * Axis(1f, 0f, 0f, x) * Axis(0f, 0f, 1f, z);
		}

		public static Quaternion Euler(Vector3 euler)
		{
			return Euler(euler.x, euler.y, euler.z);
		}

		/// <summary>A turn of the given degrees about a unit axis.</summary>
		static Quaternion Axis(float axisX, float axisY, float axisZ, float degrees)
		{
			double half = degrees * Mathf.Deg2Rad * 0.5;
			float sine = (float)Math.Sin(half);
			return new Quaternion(axisX * sine, axisY * sine, axisZ * sine, (float)Math.Cos(half));
		}

		/// <summary>The Euler angles (each 0..360) that Euler turns back into this rotation.</summary>
		public Vector3 eulerAngles
		{
			get
			{
				float m02 = 2f * (x * z + w * y);
				float m12 = 2f * (y * z - w * x);
				float m22 = 1f - 2f * (x * x + y * y);
				float m10 = 2f * (x * y + w * z);
				float m11 = 1f - 2f * (x * x + z * z);
				float m00 = 1f - 2f * (y * y + z * z);
				float m20 = 2f * (x * z - w * y);
				float angleX = (float)Math.Asin(Math.Clamp(-m12, -1f, 1f));
				float angleY;
				float angleZ;
				if (Math.Abs(m12) < 0.9999f)
				{
					angleY = (float)Math.Atan2(m02, m22);
					angleZ = (float)Math.Atan2(m10, m11);
				}
				else
				{
					angleY = (float)Math.Atan2(-m20, m00);
					angleZ = 0f;
				}
				return new Vector3(Wrap(angleX * Mathf.Rad2Deg), Wrap(angleY * Mathf.Rad2Deg), Wrap(angleZ * Mathf.Rad2Deg));
			}
		}

		static float Wrap(float degrees)
		{
			degrees %= 360f;
			return degrees < 0f ? degrees + 360f : degrees;
		}

		public static Quaternion operator *(Quaternion lhs, Quaternion rhs)
		{
			return new Quaternion(
				lhs.w * rhs.x + lhs.x * rhs.w + lhs.y * rhs.z - lhs.z * rhs.y,
				lhs.w * rhs.y + lhs.y * rhs.w + lhs.z * rhs.x - lhs.x * rhs.z,
				lhs.w * rhs.z + lhs.z * rhs.w + lhs.x * rhs.y - lhs.y * rhs.x,
				lhs.w * rhs.w - lhs.x * rhs.x - lhs.y * rhs.y - lhs.z * rhs.z);
		}

		/// <summary>The reverse turn of a unit rotation.</summary>
		internal Quaternion Inverse()
		{
			return new Quaternion(-x, -y, -z, w);
		}

		/// <summary>Turns a vector by this rotation.</summary>
		internal Vector3 Rotate(Vector3 vector)
		{
			Quaternion turned = this * new Quaternion(vector.x, vector.y, vector.z, 0f) * Inverse();
			return new Vector3(turned.x, turned.y, turned.z);
		}
	}

	/// <summary>An RGBA color with components 0..1.</summary>
	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public Color(float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			a = 1f;
		}

		public static Color red { get { return new Color(1f, 0f, 0f, 1f); } }

		public override string ToString()
		{
			return "RGBA(" + r.ToString("0.000", Engine.Culture) + ", " + g.ToString("0.000", Engine.Culture) + ", " + b.ToString("0.000", Engine.Culture) + ", " + a.ToString("0.000", Engine.Culture) + ")";
		}
	}

	/// <summary>A transform matrix; nothing draws with it, so it holds nothing.</summary>
	public struct Matrix4x4
	{
	}

	/// <summary>An axis-aligned box.</summary>
	public struct Bounds
	{
		Vector3 middle;
		internal Vector3 size;

		internal Bounds(Vector3 center, Vector3 size)
		{
			middle = center;
			this.size = size;
		}

		public Vector3 center { get { return middle; } }
	}

	/// <summary>Float helpers.</summary>
	public static class Mathf
	{
		public const float Rad2Deg = 57.29578f;
		internal const float Deg2Rad = 0.01745329f;

		public static float Abs(float f)
		{
			return Math.Abs(f);
		}

		public static float Atan2(float y, float x)
		{
			return (float)Math.Atan2(y, x);
		}

		public static float Sin(float f)
		{
			return (float)Math.Sin(f);
		}

		/// <summary>Moves towards target like a critically damped spring that settles in about smoothTime seconds.</summary>
		public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
		{
			smoothTime = Math.Max(0.0001f, smoothTime);
			float deltaTime = Time.deltaTime;
			float omega = 2f / smoothTime;
			float step = omega * deltaTime;
			float decay = 1f / (1f + step + 0.48f * step * step + 0.235f * step * step * step);
			float change = current - target;
			float temporary = (currentVelocity + omega * change) * deltaTime;
			currentVelocity = (currentVelocity - omega * temporary) * decay;
			float result = target + (change + temporary) * decay;
			// Never overshoot the target.
			if ((target - current > 0f) == (result > target))
			{
				result = target;
				currentVelocity = 0f;
			}
			return result;
		}
	}

	/// <summary>Seeded random numbers; setting seed restarts the sequence.</summary>
	public static class Random
	{
		static System.Random generator = new System.Random(Environment.TickCount);

		public static int seed
		{
			set { generator = new System.Random(value); }
		}

		/// <summary>A float from min to max, both included.</summary>
		public static float Range(float min, float max)
		{
			return min + (float)(generator.Next() / (double)(int.MaxValue - 1)) * (max - min);
		}

		/// <summary>An int from min up to but excluding max (min when max is not above it).</summary>
		public static int Range(int min, int max)
		{
			return max > min ? generator.Next(min, max) : min;
		}
	}
}
