// A plain stand-in for the Unity engine, which no registry serves: only what this project's code and its example host call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Component
	{
		public GameObject gameObject;
	}

	public class MonoBehaviour : Component
	{
	}

	public class GameObject
	{
		public string name;
		public Transform transform;
		public bool activeSelf { get; private set; } = true;
		readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
		}

		// Turning an inactive object on calls OnEnable of its components, as Unity does.
		public void SetActive(bool value)
		{
			// Unity sends OnEnable only when the object becomes active in the hierarchy, and
			// OnDisable on turning off; this stub ignores parents and sends nothing on turning
			// off.
			bool enabling = value && !activeSelf;
			activeSelf = value;
			if (enabling) SendMessage("OnEnable");
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>
		/// Unity runs Awake at once on an active object; this stub runs none.
		/// </summary>
		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		// Calls the method, public or not, on every component that has it.
		public void SendMessage(string methodName)
		{
			// A method that no component has is skipped silently, while Unity's default
			// SendMessage logs an error.
			foreach (Component component in components.ToArray())
				component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes)
					?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public class Transform
	{
		public Transform parent;
		public GameObject gameObject;
		public Vector3 localPosition;
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	// Kept in memory: a new process starts with none.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			return prefs.TryGetValue(key, out object value) && value is int number ? number : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			prefs[key] = value;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return prefs.TryGetValue(key, out object value) && value is string text ? text : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			prefs[key] = value;
		}

		public static void DeleteAll()
		{
			prefs.Clear();
		}
	}

	public enum RuntimePlatform { IPhonePlayer, Android, LinuxPlayer }

	public static class Application
	{
		// Set by the host.
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public class AudioClip
	{
		public string name;
	}

	public class AudioSource : Component
	{
		public bool mute;

		public void PlayOneShot(AudioClip clip)
		{
			if (!mute) Console.WriteLine("Sound " + clip.name);
		}
	}
}
