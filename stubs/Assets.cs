// Stand-in for the rest of UnityEngine that the scripts use: art, cameras, lights, animation and
// sound keep their state and render or play nothing; a started clip is printed.
using System;

namespace UnityEngine
{
	public class HideInInspector : Attribute
	{
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }

		public static void LogWarning(object message) { Console.WriteLine("warning: " + message); }
	}

	/// <summary>
	/// Sends nothing and is never answered.
	/// </summary>
	public class Ping
	{
		public Ping(string address) { }

		public bool isDone { get { return false; } }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForSecondsRealtime
	{
		internal readonly float seconds;

		public WaitForSecondsRealtime(float time) { seconds = time; }
	}

	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public Texture2D(string name) { this.name = name; }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class Material : Object
	{
		public Texture mainTexture;

		public Material(string name) { this.name = name; }
	}

	public class Renderer : Component
	{
		/// <summary>
		/// A plain shared array here; Unity's materials property instantiates the renderer's
		/// materials and returns copies.
		/// </summary>
		public Material[] materials;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Light : Behaviour
	{
	}

	public class Camera : Behaviour
	{
	}

	public class Animator : Behaviour
	{
		internal string state;

		public void Play(string stateName, int layer, float normalizedTime) { state = stateName; }
	}

	public class Animation : Behaviour
	{
		internal string clip;

		public void CrossFade(string animation) { clip = animation; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			// Prints the clip name instead of playing; isPlaying stays true until Stop, whereas
			// Unity clears it when a non-looping clip ends.
			isPlaying = true;
			Console.WriteLine("sound: " + clip.name);
		}

		public void Stop()
		{
			if (isPlaying)
				Console.WriteLine("sound stops: " + clip.name);
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip oneShot) { Console.WriteLine("sound: " + oneShot.name); }
	}
}
