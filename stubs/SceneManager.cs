// Stand-in for Unity's scene loading: the host registers a builder for each scene in build order;
// a load destroys what is not kept and builds the next scene.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		static int next = -1;
		static AsyncOperation loading;

		public static void AddScene(string name, Action build) { scenes.Add((name, build)); }

		static int IndexOf(string name) { return scenes.FindIndex(s => s.name == name); }

		/// <summary>
		/// Loads at the end of the frame, or at once when no frame is running.
		/// </summary>
		public static void LoadScene(int index)
		{
			next = index;
			if (!Engine.inFrame)
				Step();
		}

		public static void LoadScene(string name) { LoadScene(IndexOf(name)); }

		/// <summary>
		/// The load happens at the end of the frame after this one.
		/// </summary>
		public static AsyncOperation LoadSceneAsync(string name)
		{
			next = IndexOf(name);
			loading = new AsyncOperation();
			return loading;
		}

		internal static void Step()
		{
			if (next < 0)
				return;
			if (loading != null && loading.progress < 0.9f)
			{
				loading.progress = 0.9f;
				return;
			}
			int index = next;
			next = -1;
			if (loading != null)
				loading.progress = 1f;
			loading = null;
			Application.loadedLevelName = scenes[index].name;
			Engine.Load(scenes[index].build);
		}

		internal static void Reset()
		{
			scenes.Clear();
			next = -1;
			loading = null;
		}
	}
}

namespace UnityEngine
{
	public class AsyncOperation
	{
		public float progress { get; internal set; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		/// <summary>
		/// No browser here: the address is printed.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("open " + url); }
	}
}
