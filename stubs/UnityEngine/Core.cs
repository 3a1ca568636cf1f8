// Stand-in for Unity's engine (not rebuilt): time, saved prefs, audio, application, scene loading,
// input, yield instructions, logging and the inspector attributes that the scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) => ints.GetValueOrDefault(key);
		public static void SetInt(string key, int value)
		{
			// Values live in memory only and are not saved between runs, unlike Unity's
			// PlayerPrefs.
			ints[key] = value;
			Console.WriteLine("PlayerPrefs " + key + " = " + value);
		}
		public static void DeleteAll() => ints.Clear();
	}

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true from here on, unlike Unity, where it turns false when the clip
		/// ends.
		/// </summary>
		public void Play() => isPlaying = true;
	}

	public static class Application
	{
		public static int loadedLevel => Engine.loaded;
		public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
		public static void OpenURL(string url) => Console.WriteLine("open URL " + url);
		public static void Quit()
		{
			Console.WriteLine("quit");
			Engine.quit = true;
		}
	}

	public enum KeyCode { Escape, R }

	public static class Input
	{
		public static bool GetKey(KeyCode key) => Engine.held.Contains(key);
		public static bool GetKeyUp(KeyCode key) => Engine.up.Contains(key);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class AsyncOperation
	{
		internal int scene;
		public bool allowSceneActivation = true;
		public bool isDone { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
	}

	public class ExecuteInEditMode : Attribute { }

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class SpaceAttribute : Attribute { }
}

namespace UnityEngine.SceneManagement
{
	public record struct Scene(int buildIndex);

	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) => Engine.next = sceneBuildIndex;

		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
		{
			var operation = new AsyncOperation { scene = sceneBuildIndex };
			Engine.loading.Add(operation);
			return operation;
		}

		public static Scene GetActiveScene() => new Scene(Engine.loaded);
	}
}
