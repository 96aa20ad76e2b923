// Stand-in for the Unity engine (not Unity itself): PlayerPrefs kept in a plain text file, written on each Set.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string file = "save.txt";

		/// <summary>Where the save lives; the start sets it from its setting and reads the file.</summary>
		public static string path
		{
			get => file;
			set { file = value; values = null; }
		}

		static Dictionary<string, string> Values()
		{
			if (values != null) return values;
			values = new Dictionary<string, string>();
			if (File.Exists(file))
				foreach (var line in File.ReadAllLines(file).Where(l => l.Contains('=')))
					values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
			return values;
		}

		static void Set(string key, string value)
		{
			Values()[key] = value;
			File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}

		public static bool HasKey(string key) => Values().ContainsKey(key);
		public static void SetInt(string key, int value) => Set(key, value.ToString());
		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) =>
			Values().TryGetValue(key, out var v) && int.TryParse(v, out int i) ? i : defaultValue;
		public static void SetString(string key, string value) => Set(key, value);
		public static string GetString(string key) => GetString(key, "");
		public static string GetString(string key, string defaultValue) => Values().TryGetValue(key, out var v) ? v : defaultValue;
	}
}
