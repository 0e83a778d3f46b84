// Stand-in for the Unity engine's input, time, screen, application and math types. The example sets
// what the player does for each frame and loads the scene that LoadLevel asks for.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		W,
		S,
		A,
		D,
		Space,
		Escape
	}

	public enum RuntimePlatform
	{
		LinuxPlayer,
		Android
	}

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

		/// <summary>
		/// The fingers held, in screen points (origin bottom left).
		/// </summary>
		public static List<Vector2> touches = new List<Vector2>();

		public static Vector3 acceleration;

		public static int touchCount
		{
			get
			{
				return Input.touches.Count;
			}
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return Input.keysDown.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return Input.keysUp.Contains(key);
		}

		public static Touch GetTouch(int index)
		{
			return new Touch { position = Input.touches[index] };
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;

		/// <summary>
		/// Scaled time since the start, as Invoke counts it.
		/// </summary>
		public static float time;

		public static float deltaTime
		{
			get
			{
				return Time.timeScale / 60f;
			}
		}
	}

	public static class Screen
	{
		public const int width = 800;

		public const int height = 480;
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

		public static int loadedLevel;

		/// <summary>
		/// The scene that LoadLevel asks for, built at the end of the frame.
		/// </summary>
		public static int? levelToLoad;

		public static void LoadLevel(int index)
		{
			Application.levelToLoad = index;
		}
	}

	public struct Vector2
	{
		public float x;

		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public static readonly Vector3 zero = new Vector3(0f, 0f, 0f);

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

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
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
			return point.x >= this.x && point.x < this.x + this.width && point.y >= this.y && point.y < this.y + this.height;
		}

		public override string ToString()
		{
			return string.Format("({0:F1}, {1:F1}, {2:F1}, {3:F1})", this.x, this.y, this.width, this.height);
		}
	}
}
