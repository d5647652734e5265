// Stand-in for the game engine's device and application services (UnityEngine), not the engine
// itself: screen, device settings, PlayerPrefs in memory, level loading through Engine.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum ScreenOrientation
	{
		Portrait,
		LandscapeLeft,
		LandscapeRight
	}

	public struct Resolution
	{
		public int width;
		public int height;
	}

	public static class Screen
	{
		public static int width { get; private set; }
		public static int height { get; private set; }
		public static ScreenOrientation orientation;

		public static Resolution currentResolution {
			get {
				Resolution r = new Resolution();
				r.width = width;
				r.height = height;
				return r;
			}
		}

		internal static void Reset() {
			width = 480;
			height = 320;
			orientation = ScreenOrientation.Portrait;
			iPhoneSettings.generation = iPhoneGeneration.Unknown;
			iPhoneSettings.screenCanDarken = true;
			QualitySettings.currentLevel = QualityLevel.Simple;
		}

		static Screen() {
			Reset();
		}
	}

	public enum iPhoneGeneration
	{
		Unknown,
		iPhone4,
		iPad1Gen
	}

	public static class iPhoneSettings
	{
		public static iPhoneGeneration generation;
		public static bool screenCanDarken = true;
	}

	public enum QualityLevel
	{
		Simple,
		Beautiful
	}

	public static class QualitySettings
	{
		public static QualityLevel currentLevel;
	}

	// Kept in memory.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();

		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }

		public static int GetInt(string key) {
			object v;
			return values.TryGetValue(key, out v) && v is int ? (int)v : 0;
		}

		public static string GetString(string key) {
			object v;
			return values.TryGetValue(key, out v) && v is string ? (string)v : "";
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static string persistentDataPath { get; private set; }

		public static bool isPlaying {
			get { return true; }
		}

		// Takes effect at the end of the frame.
		public static void LoadLevel(string name) {
			Engine.LoadLevel(name, -1, false);
		}

		public static void LoadLevel(int index) {
			Engine.LoadLevel(null, index, false);
		}

		public static void LoadLevelAdditive(string name) {
			Engine.LoadLevel(name, -1, true);
		}

		public static void Quit() {
			Engine.Quitted = true;
		}

		public static void OpenURL(string url) {
			Engine.OpenedUrl = url;
		}

		// A folder of its own for each reset.
		internal static void Reset() {
			loadedLevel = 0;
			loadedLevelName = "";
			if (Directory.Exists(persistentDataPath))
				Directory.Delete(persistentDataPath, true);
			persistentDataPath = Directory.CreateTempSubdirectory("game-data-").FullName;
		}

		static Application() {
			Reset();
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	// Editor drawing: does nothing here.
	public static class Gizmos
	{
		public static Color color;
		public static void DrawRay(Vector3 from, Vector3 direction) { }
		public static void DrawWireCube(Vector3 center, Vector3 size) { }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type) {
		}
	}
}
