// Stand-in for the Unity engine, which is not rebuilt here: only the members that the game's
// scripts and the other stand-ins call, and the host's side that the start drives (the scenes by
// build index, the frame step, the pressed keys and the pointer). There is no renderer: sounds and
// particles print a line, and a screen point is its own world point.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public static void Destroy(Object obj)
		{
			obj.destroyed = true;
			if (obj is Component component) component.gameObject.components.Remove(component);
			if (obj is GameObject gameObject)
			{
				GameObject.scene.Remove(gameObject);
				foreach (Component c in gameObject.components) c.destroyed = true;
			}
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string name;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public static GameObject Find(string name)
		{
			return scene.Find(obj => obj.name == name);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)components.Find(c => c is T);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>
		/// Calls the method of that name, private ones too, on each live behaviour of the object,
		/// with the value where the method takes one.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
			{
				MethodInfo method = c is MonoBehaviour && !c.destroyed ? c.GetType().GetMethod(methodName, MonoBehaviour.Methods) : null;
				if (method != null) method.Invoke(c, method.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Transform : Component
	{
		public Vector3 position, eulerAngles;
		public Vector3 localScale = new Vector3(1, 1, 1);
	}

	public class MonoBehaviour : Component
	{
		internal const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		public void StartCoroutine(string methodName)
		{
			Time.Resume(this, (IEnumerator)GetType().GetMethod(methodName, Methods).Invoke(this, null));
		}

		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class Renderer : Component
	{
		public int sortingOrder;
	}

	public class AudioSource : Component
	{
		public void Play() { Console.WriteLine("sound " + gameObject.name + " plays"); }
		public void Stop() { Console.WriteLine("sound " + gameObject.name + " stops"); }
	}

	public class ParticleSystem : Component
	{
		public void Play() { Console.WriteLine("particles " + gameObject.name + " play"); }
	}

	public class Camera : Component
	{
		public static Camera main = new Camera();

		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString() { return FormattableString.Invariant($"({x:0.###}, {y:0.###}, {z:0.###})"); }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public override string ToString() { return FormattableString.Invariant($"({r}, {g}, {b}, {a})"); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		/// <summary>The keys that the host pressed since the last frame; the frame clears them.</summary>
		public static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		public static Vector3 mousePosition;

		public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
	}

	public static class Application
	{
		/// <summary>The scenes by build index, each building its objects; the host registers them.</summary>
		public static readonly List<Action> levels = new List<Action>();
		public static int loadedLevel;

		/// <summary>
		/// Ends the current scene's objects, with their coroutines and tweens, builds the scene of
		/// that index, then sends Awake and Start to its objects.
		/// </summary>
		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= levels.Count)
			{
				Console.WriteLine("no scene " + index);
				return;
			}
			foreach (GameObject obj in GameObject.scene.ToArray()) Object.Destroy(obj);
			loadedLevel = index;
			Console.WriteLine("scene " + index + " loads");
			levels[index]();
			GameObject[] loaded = GameObject.scene.ToArray();
			foreach (GameObject obj in loaded) obj.SendMessage("Awake");
			foreach (GameObject obj in loaded) obj.SendMessage("Start");
		}

		public static void OpenURL(string url) { Console.WriteLine("opens " + url); }
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		// A power of two, so that the clock adds up without rounding.
		public static readonly float deltaTime = 1 / 64f;
		public static float time;
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float due)> waiting = new List<(MonoBehaviour, IEnumerator, float)>();

		/// <summary>
		/// The host's frame: the clock moves on by one frame, every behaviour runs Update, then
		/// the coroutines that are due resume.
		/// </summary>
		public static void Frame()
		{
			time += deltaTime;
			foreach (GameObject obj in GameObject.scene.ToArray())
				if (!obj.destroyed) obj.SendMessage("Update");
			Input.pressed.Clear();
			foreach (var c in waiting.ToArray())
			{
				if (c.owner.destroyed) waiting.Remove(c);
				else if (c.due <= time)
				{
					waiting.Remove(c);
					Resume(c.owner, c.routine);
				}
			}
		}

		/// <summary>Runs the coroutine up to its next yield, and has it wait for what it yields.</summary>
		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext()) waiting.Add((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}
	}
}
