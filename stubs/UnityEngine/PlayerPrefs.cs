// Stand-in for Unity's PlayerPrefs: string values kept in a file under Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "prefs.txt"); } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(FilePath))
					{
						foreach (string line in File.ReadAllLines(FilePath))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
						}
					}
				}
				return values;
			}
		}

		/// <summary>Forgets what was read, so the next access reads the file again (a new launch).</summary>
		public static void Reload() { values = null; }

		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static string GetString(string key, string defaultValue = "")
		{
			string value;
			return Values.TryGetValue(key, out value) ? value : defaultValue;
		}

		static bool dirty;

		public static void SetString(string key, string value) { Values[key] = value ?? ""; dirty = true; }

		public static void DeleteKey(string key) { if (Values.Remove(key)) dirty = true; }

		public static void DeleteAll() { Values.Clear(); dirty = true; }

		/// <summary>Writes the values to the file; the engine stand-in calls it after every frame.</summary>
		public static void Save()
		{
			if (!dirty) return;
			dirty = false;
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, Values.Select(p => p.Key + "\t" + p.Value));
		}
	}
}
