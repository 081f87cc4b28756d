// Stand-in for Unity's PlayerPrefs: saved values in memory and, where the host names a file, in
// that file, written on each change.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string path;

		/// <summary>
		/// Reads the saves from the file, which from now on holds every change.
		/// </summary>
		public static void Open(string file)
		{
			path = file;
			values.Clear();
			if (File.Exists(file))
				foreach (string line in File.ReadAllLines(file))
				{
					string[] parts = line.Split('\t');
					values[parts[0]] = parts[1] == "int" ? int.Parse(parts[2], CultureInfo.InvariantCulture) : (object)float.Parse(parts[2], CultureInfo.InvariantCulture);
				}
		}

		static void Save()
		{
			if (path == null)
				return;
			var lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in values)
				lines.Add(pair.Key + "\t" + (pair.Value is int ? "int" : "float") + "\t" + string.Format(CultureInfo.InvariantCulture, "{0}", pair.Value));
			File.WriteAllLines(path, lines);
		}

		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }

		public static float GetFloat(string key, float defaultValue = 0f) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }

		public static void SetInt(string key, int value) { values[key] = value; Save(); }

		public static void SetFloat(string key, float value) { values[key] = value; Save(); }

		public static bool HasKey(string key) { return values.ContainsKey(key); }

		public static void DeleteAll() { values.Clear(); path = null; }
	}
}
