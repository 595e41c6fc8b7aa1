// Stand-in for the Unity engine: Time, Input, Screen, Application, SystemInfo, PlayerPrefs (kept
// in a file under Application.persistentDataPath), Debug, Resources (the game's data files),
// JsonUtility and GUI.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine.Headless;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;

		internal static void ResetClock() { deltaTime = unscaledDeltaTime = time = realtimeSinceStartup = 0f; frameCount = 0; timeScale = 1f; }
		internal static void BeginFrame(float dt)
		{
			frameCount++;
			unscaledDeltaTime = dt;
			realtimeSinceStartup += dt;
			deltaTime = dt * timeScale;
			time += deltaTime;
		}
		internal static void SetDelta(float dt) { deltaTime = dt; }
	}

	public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, Menu = 319 }

	/// <summary>Mouse and keys; the host program sets them for the next frame.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static readonly bool[] buttons = new bool[3], buttonsDown = new bool[3], buttonsUp = new bool[3];
		public static Vector3 mousePosition { get; set; }

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return buttonsDown[button]; }
		public static bool GetMouseButton(int button) { return buttons[button]; }
		public static bool GetMouseButtonUp(int button) { return buttonsUp[button]; }

		public static void PressKey(KeyCode key) { keysDown.Add(key); }
		public static void SetMouseButton(int button, bool down)
		{
			if (down && !buttons[button]) buttonsDown[button] = true;
			if (!down && buttons[button]) buttonsUp[button] = true;
			buttons[button] = down;
		}
		internal static void EndFrame()
		{
			keysDown.Clear();
			Array.Clear(buttonsDown, 0, 3);
			Array.Clear(buttonsUp, 0, 3);
		}
		internal static void ResetState() { EndFrame(); Array.Clear(buttons, 0, 3); mousePosition = Vector3.zero; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 720 by 1280 and assignable in this stub; Unity's Screen.width and height are
		/// read-only and report the real screen or window size.
		/// </summary>
		public static int width = 720;
		public static int height = 1280;
	}

	public static class Application
	{
		static string dataPath;
		public static int targetFrameRate = -1;

		/// <summary>The save folder: the GAME_SAVE_DIR setting, else ./save.</summary>
		public static string persistentDataPath
		{
			get
			{
				if (dataPath == null) dataPath = Environment.GetEnvironmentVariable("GAME_SAVE_DIR") ?? Path.Combine(Directory.GetCurrentDirectory(), "save");
				Directory.CreateDirectory(dataPath);
				return dataPath;
			}
			// Settable here, unlike Unity's read-only property; setting it also makes PlayerPrefs
			// reread its file from the new folder.
			set { dataPath = value; PlayerPrefs.Reload(); }
		}
		public static string loadedLevelName { get { return Engine.LoadedLevel; } }
		public static void LoadLevel(string name) { Engine.RequestLevel(name); }
		public static void Quit() { Engine.QuitRequested = true; }
	}

	public static class SystemInfo
	{
		/// <summary>The GAME_DEVICE_MODEL setting, else a headless player's name.</summary>
		public static string deviceModel = Environment.GetEnvironmentVariable("GAME_DEVICE_MODEL") ?? "Headless Player";
	}

	/// <summary>Kept in playerprefs.json under Application.persistentDataPath, written on every change.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> values;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }
		static Dictionary<string, JsonElement> Values
		{
			get
			{
				if (values == null)
					values = File.Exists(FilePath)
						? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
						: new Dictionary<string, JsonElement>();
				return values;
			}
		}
		internal static void Reload() { values = null; }
		static void Set(string key, object value)
		{
			Values[key] = JsonSerializer.SerializeToElement(value);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number ? v.GetInt32() : defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static float GetFloat(string key, float defaultValue = 0f) { return Values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number ? v.GetSingle() : defaultValue; }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue; }
		public static void SetString(string key, string value) { Set(key, value); }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteAll() { values = new Dictionary<string, JsonElement>(); File.Delete(FilePath); }
		/// <summary>
		/// Does nothing in this stub, since each Set already writes the file; in Unity, Save writes
		/// the changed preferences to disk.
		/// </summary>
		public static void Save() { }
	}

	public static class Debug
	{
		/// <summary>Print Debug.Log lines too (errors are always printed to standard error).</summary>
		public static bool echo = Environment.GetEnvironmentVariable("GAME_LOG") == "1";
		/// <summary>
		/// Prints only when GAME_LOG is 1, whereas Unity's Debug.Log always logs; LogWarning here
		/// is a plain Log, not a warning.
		/// </summary>
		public static void Log(object message) { if (echo) Console.Error.WriteLine(message); }
		public static void LogWarning(object message) { Log(message); }
		public static void LogError(object message)
		{
			Engine.Errors.Add("" + message);
			Console.Error.WriteLine("Error: " + message);
		}
		public static void LogException(Exception e)
		{
			Engine.Errors.Add(e.ToString());
			string[] lines = e.ToString().Split('\n');
			Console.Error.WriteLine("Exception: " + lines[0].Trim() + (lines.Length > 1 ? " " + lines[1].Trim() : ""));
		}
	}

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; private set; }
	}

	/// <summary>Loads the game's data files from the Resources folder next to the program.</summary>
	public static class Resources
	{
		public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");
		public static Object Load(string path) { return Load<TextAsset>(path); }
		public static T Load<T>(string path) where T : Object
		{
			// Only text assets load here; any other type gives null, whereas Unity's
			// Resources.Load loads any asset type.
			if (typeof(T) != typeof(TextAsset) && typeof(T) != typeof(Object)) return null;
			foreach (var ext in new[] { ".txt", ".csv", ".json", ".bytes" })
			{
				string file = Path.Combine(root, path + ext);
				if (File.Exists(file)) return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) } as T;
			}
			return null;
		}
	}

	public static class JsonUtility
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
		public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), options); }
		public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
	}

	public static class GUI
	{
		/// <summary>
		/// Draws nothing and always returns false; Unity's GUI.Button returns true on the frame it
		/// is clicked.
		/// </summary>
		public static bool Button(Rect position, string text) { return false; }
		public static void Label(Rect position, string text) { }
	}
}
