// Stand-in for the Unity engine (UnityEngine): its value types, input, camera, time, levels and
// attributes, kept plain.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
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

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public override string ToString()
		{
			return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
		}
	}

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

		public static Color white
		{
			get { return new Color(1, 1, 1, 1); }
		}
	}

	public static class Mathf
	{
		public static float Repeat(float t, float length)
		{
			float value = t % length;
			return value < 0 ? value + length : value;
		}

		/// <summary>
		/// The shortest turn from current to target, in degrees.
		/// </summary>
		public static float DeltaAngle(float current, float target)
		{
			float delta = Repeat(target - current, 360);
			return delta > 180 ? delta - 360 : delta;
		}
	}

	/// <summary>
	/// The pointer, in world units, set by the host.
	/// </summary>
	public static class Input
	{
		public static Vector3 mousePosition;
	}

	/// <summary>
	/// A plain orthographic camera at the origin with one world unit to a screen unit.
	/// </summary>
	public class Camera
	{
		public static readonly Camera main = new Camera();

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return position;
		}
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>
	/// One frame is a fixed 1/60 s.
	/// </summary>
	public static class Time
	{
		internal static int frameCount;

		internal static double now
		{
			get { return frameCount / 60.0; }
		}

		public static float deltaTime
		{
			get { return 1f / 60f; }
		}
	}

	/// <summary>
	/// The host registers a loader for each level index; a load happens at the end of the frame.
	/// </summary>
	public static class Application
	{
		internal static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
		internal static int pendingLevel = -1;

		public static int loadedLevel { get; internal set; }

		public static void LoadLevel(int index)
		{
			pendingLevel = index;
		}

		public static void RegisterLevel(int index, Action loader)
		{
			levels[index] = loader;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;

		public RequireComponent(Type type)
		{
			this.type = type;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
