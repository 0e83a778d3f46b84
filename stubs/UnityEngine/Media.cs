// Stand-in for the Unity engine's sound, art and immediate-mode GUI: no art or sound files; each sound
// is printed, and each draw while the example asks (GUI.show).
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class Texture : Object
	{
	}

	public class GUIStyle : Object
	{
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	public class AudioSource : Component
	{
		public AudioClip clip;

		public void Play()
		{
			this.PlayOneShot(this.clip);
		}

		public void Play(ulong delay)
		{
			this.Play();
		}

		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("sound " + clip.name);
		}
	}

	public class GUITexture : Component
	{
		/// <summary>
		/// Where it lies on the screen, in screen points (origin bottom left).
		/// </summary>
		public Rect pixelInset;

		public bool HitTest(Vector2 screenPosition)
		{
			return this.pixelInset.Contains(screenPosition);
		}
	}

	public static class GUI
	{
		/// <summary>
		/// This frame's click in GUI points (origin top left), if there is one.
		/// </summary>
		public static Vector2? click;

		public static bool show;

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			GUI.Draw(style.name, position);
			return GUI.click.HasValue && position.Contains(GUI.click.Value);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			GUI.Draw(image.name, position);
		}

		public static void Label(Rect position, string text)
		{
			GUI.Draw(text, position);
		}

		private static void Draw(string what, Rect position)
		{
			if (GUI.show)
			{
				Console.WriteLine("draw " + what + " at " + position);
			}
		}
	}
}
