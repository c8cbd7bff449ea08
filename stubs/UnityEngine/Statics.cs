// Stand-in for the Unity engine, which can't run here: Time, PlayerPrefs, Application and Debug, only
// as far as the game's scripts use them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>The frame's length times timeScale.</summary>
		public static float deltaTime { get; internal set; }

		public static float timeScale { get; set; } = 1;
	}

	/// <summary>Kept in PlayerPrefs.txt in the working folder, so a later start sees what an earlier one saved.</summary>
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, int> ints;
		static Dictionary<string, string> strings;

		public static int GetInt(string key, int defaultValue = 0) => Load().ints.TryGetValue(key, out int v) ? v : defaultValue;

		public static string GetString(string key, string defaultValue = "") => Load().strings.TryGetValue(key, out string v) ? v : defaultValue;

		public static void SetInt(string key, int value)
		{
			Load().ints[key] = value;
			Save();
		}

		public static void SetString(string key, string value)
		{
			Load().strings[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			Load();
			ints.Clear();
			strings.Clear();
			Save();
		}

		static (Dictionary<string, int> ints, Dictionary<string, string> strings) Load()
		{
			if (ints == null)
			{
				ints = new Dictionary<string, int>();
				strings = new Dictionary<string, string>();
				foreach (string[] row in (File.Exists(FileName) ? File.ReadAllLines(FileName) : new string[0]).Select(l => l.Split('\t')))
				{
					if (row[0] == "int") ints[row[1]] = int.Parse(row[2]);
					else strings[row[1]] = row[2];
				}
			}
			return (ints, strings);
		}

		static void Save() => File.WriteAllLines(FileName, ints.Select(p => "int\t" + p.Key + "\t" + p.Value).Concat(strings.Select(p => "string\t" + p.Key + "\t" + p.Value)));
	}

	public static class Application
	{
		/// <summary>The scene last loaded by the host.</summary>
		public static int loadedLevel { get; internal set; }

		/// <summary>No browser here: the address is printed.</summary>
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

		/// <summary>Ends the host's run.</summary>
		public static void Quit()
		{
			Console.WriteLine("Application.Quit");
			Engine.quitRequested = true;
		}

		/// <summary>At the end of the frame the scene goes and the host's builder for scene index runs.</summary>
		public static void LoadLevel(int index) => Engine.levelRequested = index;

		public static void LoadLevelAsync(int index) => Engine.levelRequested = index;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);

		public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);

		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}
}
