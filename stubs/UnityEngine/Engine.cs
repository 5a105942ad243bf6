// Stand-in of the Unity engine, not the engine: Engine is the part that runs the frames (scene loading,
// the lifecycle calls, coroutines, physics, OnGUI, Destroy), driven by example/ as the host. Beside it
// are the engine's time, screen, input, application and device calls that the scripts make.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Routine
		{
			internal MonoBehaviour owner;
			internal IEnumerator it;
			internal long due;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<(GameObject obj, long due)> doomed = new List<(GameObject, long)>();
		internal static readonly List<string> drawn = new List<string>();
		internal static long frame;
		internal static bool building, escape;
		internal static Vector2? click;
		internal static int nextLevel = -1;
		static Action<int> build;

		/// <summary>Set by Application.Quit.</summary>
		public static bool quit { get; internal set; }

		/// <summary>Starts the program: reads the saved PlayerPrefs and loads level 0 through the host's builder.</summary>
		public static void Start(Action<int> builder)
		{
			build = builder;
			frame = 0;
			quit = false;
			PlayerPrefs.Load();
			Load(0);
		}

		static void Load(int level)
		{
			objects.Clear();
			routines.Clear();
			doomed.Clear();
			building = true;
			build(level);
			building = false;
			Refresh();
		}

		/// <summary>Runs one frame of 1/60 s; tap is a tap at that GUI point (origin top-left).</summary>
		public static void Frame(Vector2? tap, bool escapeKey)
		{
			frame++;
			click = tap;
			escape = escapeKey;
			foreach (var body in Active<Rigidbody>())
				body.Move();
			foreach (var b in Active<MonoBehaviour>())
				if (!b.started && On(b))
				{
					b.started = true;
					Call(b, "Start");
				}
			foreach (var b in Active<MonoBehaviour>())
				if (b.started && On(b))
					Call(b, "Update");
			foreach (var r in routines.ToArray())
				if (r.due <= frame && routines.Contains(r))
					Step(r);
			drawn.Clear();
			foreach (var b in Active<MonoBehaviour>())
				if (b.started && On(b))
					Call(b, "OnGUI");
			foreach (var d in doomed.ToArray())
				if (d.due <= frame)
				{
					doomed.Remove(d);
					if (!d.obj.destroyed)
					{
						d.obj.transform.parent = null;
						Remove(d.obj);
						Console.WriteLine("gone " + d.obj.name);
						Refresh();
					}
				}
			click = null;
			escape = false;
			if (nextLevel >= 0)
			{
				var level = nextLevel;
				nextLevel = -1;
				Load(level);
			}
		}

		/// <summary>What the last frame drew, then the text of each active GUIText.</summary>
		public static IEnumerable<string> Drawing() =>
			drawn.Concat(Active<GUIText>().Where(t => t.enabled).Select(t => "text " + t.text)).ToList();

		internal static List<T> Active<T>() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

		static bool On(Behaviour b) => b.enabled && b.gameObject.activeInHierarchy;

		static void Remove(GameObject o)
		{
			o.destroyed = true;
			objects.Remove(o);
			foreach (var child in o.transform.children)
				Remove(child.gameObject);
		}

		internal static long Frames(float seconds) => Math.Max(1, (long)Math.Ceiling(seconds * 60 - 1e-3));

		/// <summary>Calls Awake and OnEnable on the behaviours that have become active, stops the coroutines
		/// and the bodies of those that are no longer.</summary>
		internal static void Refresh()
		{
			if (building)
				return;
			foreach (var o in objects.ToArray())
			{
				var on = o.activeInHierarchy;
				foreach (var c in o.components.ToArray())
					if (c is Rigidbody body && !on)
						body.velocity = default;
					else if (c is MonoBehaviour b && b.enabled)
					{
						if (on && !b.awoken)
						{
							b.awoken = true;
							Call(b, "Awake");
						}
						if (on && !b.enabledCalled)
						{
							b.enabledCalled = true;
							Call(b, "OnEnable");
						}
						b.enabledCalled = on;
					}
			}
			routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
		}

		/// <summary>Runs a coroutine to its next yield: a WaitForSeconds resumes it that many seconds on,
		/// anything else on the next frame.</summary>
		internal static void Step(Routine r)
		{
			if (!r.it.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			r.due = frame + Frames(r.it.Current is WaitForSeconds w ? w.seconds : 0);
			if (r.owner.gameObject.activeInHierarchy && !routines.Contains(r))
				routines.Add(r);
		}

		internal static void Call(MonoBehaviour b, string method, params object[] args)
		{
			var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return;
			var result = m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
			if (result is IEnumerator routine)
				b.StartCoroutine(routine);
		}
	}

	public static class Time
	{
		public static float deltaTime => 1 / 60f;
		public static float time => Engine.frame / 60f;
	}

	public static class Screen
	{
		public static int width => 1280;
		public static int height => 720;
	}

	public enum KeyCode { Escape = 27 }

	public struct Touch
	{
		/// <summary>Origin bottom-left.</summary>
		public Vector2 position;
	}

	public static class Input
	{
		public static int touchCount => Engine.click == null ? 0 : 1;
		public static Touch GetTouch(int index) => new Touch { position = new Vector2(Engine.click.Value.x, Screen.height - Engine.click.Value.y) };
		public static bool GetKeyDown(string name) => name == "escape" && Engine.escape;
		public static bool GetKeyDown(KeyCode key) => key == KeyCode.Escape && Engine.escape;
	}

	public static class Application
	{
		/// <summary>At the end of the frame every object of the scene goes and the host builds level n.</summary>
		public static void LoadLevel(int index)
		{
			Console.WriteLine("LoadLevel " + index);
			Engine.nextLevel = index;
		}

		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

		public static void Quit()
		{
			Console.WriteLine("Quit");
			Engine.quit = true;
		}
	}

	public enum AndroidActivityIndicatorStyle { Large }

	public static class Handheld
	{
		static AndroidActivityIndicatorStyle style;
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle value) => style = value;
		public static void StartActivityIndicator() => Console.WriteLine("ActivityIndicator " + style);
	}
}
