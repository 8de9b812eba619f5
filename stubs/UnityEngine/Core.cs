// Stand-in for the engine's plain types and services: Vector3, Quaternion, Color, the enums, Time,
// Mathf, Random, Debug, Input, Application, PlayerPrefs, QualitySettings, Profiler and the
// inspector attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(); } }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public static Quaternion identity { get { return new Quaternion { w = 1f }; } }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1f, 1f, 1f); } }

		public override string ToString()
		{
			return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	public enum Space { World, Self }

	public enum KeyCode { None = 0, Escape = 27 }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Time
	{
		public static float deltaTime { get; internal set; }

		public static float timeScale { get; set; } = 1f;

		internal static float time, unscaledDeltaTime;
	}

	public static class Mathf
	{
		public static int RoundToInt(float f)
		{
			return (int)Math.Round(f);
		}

		public static float Round(float f)
		{
			return (float)Math.Round(f);
		}

		public static int Clamp(int value, int min, int max)
		{
			return Math.Max(min, Math.Min(max, value));
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>An int from min up to max, max excluded.</summary>
		public static int Range(int min, int max)
		{
			return max > min ? random.Next(min, max) : min;
		}

		/// <summary>A float from min to max, both included.</summary>
		public static float Range(float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Host.print("log", message + "");
		}

		public static void LogWarning(object message)
		{
			Host.print("warning", message + "");
		}

		public static void LogError(object message)
		{
			Host.print("error", message + "");
		}
	}

	public static class Input
	{
		/// <summary>True during the one frame in which the key went down.</summary>
		public static bool GetKeyDown(KeyCode key)
		{
			return Host.keysDown.Contains(key);
		}
	}

	public static class Application
	{
		/// <summary>
		/// This is fixed at true here, while Unity gives false in the editor outside play mode.
		/// </summary>
		public static bool isPlaying { get { return true; } }

		static string dataPath = Path.Combine(Environment.CurrentDirectory, "SavedData");

		/// <summary>The folder of saved data, which exists; the host may point it elsewhere.</summary>
		public static string persistentDataPath
		{
			get { return Directory.CreateDirectory(dataPath).FullName; }
			set { dataPath = value; }
		}

		/// <summary>The host sets it to try the game without a network.</summary>
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static void OpenURL(string url)
		{
			Host.print("url", url);
		}

		public static void Quit()
		{
			// Unity ends the player, but here this only prints and sets a flag, so the game keeps
			// running until the host stops it.
			Host.print("quit", "the application quits");
			Host.quitRequested = true;
		}
	}

	/// <summary>
	/// Strings, ints and floats by key, kept in PlayerPrefs.json under persistentDataPath: values
	/// outlive a restart once saved.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> values;
		static string loadedFrom;

		static Dictionary<string, JsonElement> store
		{
			get
			{
				string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
				if (loadedFrom != file)
				{
					loadedFrom = file;
					values = File.Exists(file)
						? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file))
						: new Dictionary<string, JsonElement>();
				}
				return values;
			}
		}

		static T get<T>(string key, T defaultValue, JsonValueKind kind)
		{
			JsonElement value;
			if (store.TryGetValue(key, out value) && value.ValueKind == kind)
			{
				try { return value.Deserialize<T>(); }
				catch (Exception) { }
			}
			return defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return get(key, defaultValue, JsonValueKind.String);
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return get(key, defaultValue, JsonValueKind.Number);
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			return get(key, defaultValue, JsonValueKind.Number);
		}

		public static void SetString(string key, string value)
		{
			store[key] = JsonSerializer.SerializeToElement(value);
		}

		public static void SetInt(string key, int value)
		{
			store[key] = JsonSerializer.SerializeToElement(value);
		}

		public static void SetFloat(string key, float value)
		{
			store[key] = JsonSerializer.SerializeToElement(value);
		}

		public static bool HasKey(string key)
		{
			return store.ContainsKey(key);
		}

		/// <summary>
		/// In this stub only Save writes the file, so unsaved values are lost when the process
		/// ends, while Unity also saves PlayerPrefs when the application quits.
		/// </summary>
		public static void Save()
		{
			File.WriteAllText(Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"), JsonSerializer.Serialize(store));
		}
	}

	public static class QualitySettings
	{
		static int level;

		public static int vSyncCount { get; set; }

		/// <summary>
		/// applyExpensiveChanges is ignored here, while Unity uses it to decide whether costly
		/// changes such as anti-aliasing are applied.
		/// </summary>
		public static void SetQualityLevel(int index, bool applyExpensiveChanges)
		{
			level = index;
			Host.print("quality", "level " + index);
		}

		public static int GetQualityLevel()
		{
			return level;
		}
	}

	public static class Profiler
	{
		public static int maxNumberOfSamplesPerFrame { get; set; }
	}

	public abstract class PropertyAttribute : Attribute
	{
	}

	public class HeaderAttribute : PropertyAttribute
	{
		/// <summary>
		/// The text is dropped here, while Unity's HeaderAttribute keeps it in a header field;
		/// Space and Range drop their arguments the same way.
		/// </summary>
		public HeaderAttribute(string header)
		{
		}
	}

	public class SpaceAttribute : PropertyAttribute
	{
		public SpaceAttribute(float height)
		{
		}
	}

	public class RangeAttribute : PropertyAttribute
	{
		public RangeAttribute(float min, float max)
		{
		}
	}

	public class SerializeField : Attribute
	{
	}

	public class ExecuteInEditMode : Attribute
	{
	}

	/// <summary>AddComponent adds the required component first.</summary>
	public class RequireComponent : Attribute
	{
		public readonly Type type;

		public RequireComponent(Type type)
		{
			this.type = type;
		}
	}
}
