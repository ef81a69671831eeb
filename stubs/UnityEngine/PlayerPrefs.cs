// Stand-in for the engine's UnityEngine.PlayerPrefs: keyed strings, kept in the
// file playerprefs.json in Application.persistentDataPath (written by Save and at quit).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public sealed class PlayerPrefs
	{
		sealed class Store
		{
			public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
		}

		static Store store_;

		static string Path_ { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }
		static Store Prefs_
		{
			get
			{
				if (store_ == null)
					store_ = File.Exists(Path_) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(Path_)) ?? new Store() : new Store();
				return store_;
			}
		}

		public static void SetString(string key, string value) { Prefs_.Strings[key] = value; }
		public static string GetString(string key, string defaultValue = "") { string v; return Prefs_.Strings.TryGetValue(key, out v) ? v : defaultValue; }
		public static bool HasKey(string key) { return Prefs_.Strings.ContainsKey(key); }
		public static void DeleteKey(string key) { Prefs_.Strings.Remove(key); }
		public static void Save() { File.WriteAllText(Path_, JsonSerializer.Serialize(Prefs_)); }

		/// <summary>
		/// Not part of Unity: drops the values held in memory without writing them, so the next
		/// call reads playerprefs.json again and unsaved SetString values are lost.
		/// </summary>
		internal static void Reset_() { store_ = null; }
	}
}
