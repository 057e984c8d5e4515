// Stand-in for the Unity engine (UnityEngine), written from this project's calls: PlayerPrefs,
// persisted to a file in Application.persistentDataPath; Resources (no assets ship).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string> s_Values;
		static string s_File;

		internal static void Reset() { s_Values = null; }

		static Dictionary<string, string> Values
		{
			get
			{
				if (s_Values != null) return s_Values;
				s_Values = new Dictionary<string, string>();
				s_File = Path.Combine(Application.persistentDataPath, "playerprefs.txt");
				if (File.Exists(s_File))
					foreach (string line in File.ReadAllLines(s_File))
					{
						int tab = line.IndexOf('\t');
						if (tab > 0) s_Values[Decode(line.Substring(0, tab))] = Decode(line.Substring(tab + 1));
					}
				return s_Values;
			}
		}
		static string Encode(string s) { return Convert.ToBase64String(Encoding.UTF8.GetBytes(s)); }
		static string Decode(string s) { return Encoding.UTF8.GetString(Convert.FromBase64String(s)); }

		/// <summary>
		/// SetString writes the file at once here; Unity keeps changes in memory until Save or
		/// quit.
		/// </summary>
		public static void SetString(string key, string value) { Values[key] = value ?? string.Empty; Save(); }
		public static string GetString(string key, string defaultValue) { string v; return Values.TryGetValue(key, out v) ? v : defaultValue; }
		public static void Save()
		{
			Dictionary<string, string> values = Values;
			Directory.CreateDirectory(Path.GetDirectoryName(s_File));
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> e in values) lines.Add(Encode(e.Key) + "\t" + Encode(e.Value));
			File.WriteAllLines(s_File, lines);
		}
	}

	/// <summary>
	/// Load always gives null here, unlike Unity, which returns an asset found under Resources.
	/// </summary>
	public static class Resources
	{
		// No assets ship with the scripts.
		public static Object Load(string path) { return null; }
	}
}
