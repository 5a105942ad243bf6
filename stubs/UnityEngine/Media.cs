// Stand-in of the Unity engine, not the engine: the immediate-mode GUI (it records what it draws and
// answers a button with the frame's tap), textures from src/Resources, sound and animation (they only
// print and keep time), PlayerPrefs kept in a file, and the bridge to Java plugins.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
	}

	public static class Resources
	{
		public static Object Load(string path) => Load(path, typeof(Texture2D));

		/// <summary>A Texture2D for Resources/PATH.png beside the program, null where there is none.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists(file))
				return null;
			var png = File.ReadAllBytes(file);
			return new Texture2D { name = Path.GetFileName(path), width = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)), height = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20)) };
		}
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	public static class GUI
	{
		public static GUISkin skin;

		public static void DrawTexture(Rect position, Texture image) => Engine.drawn.Add("texture " + (image?.name ?? "none") + " " + position);

		/// <summary>True when this frame's tap lies in the rect.</summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Engine.drawn.Add("button " + (style.normal.background?.name ?? "none") + " " + position);
			return Engine.click is Vector2 p && position.Contains(p);
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public void Play() => Console.WriteLine("sound " + clip.name);
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("sound " + clip.name);
	}

	public class Animation : Behaviour
	{
		/// <summary>Each clip's length in seconds.</summary>
		public Dictionary<string, float> clips = new Dictionary<string, float>();
		long end;

		public bool isPlaying => Engine.frame < end;
		public void Play(string animation) => end = Engine.frame + Engine.Frames(clips[animation]);
	}

	/// <summary>Kept in PlayerPrefs.txt beside the program by Save, read back when the program starts.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string FilePath => Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

		public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : "";
		public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
		public static void SetString(string key, string value) => values[key] = value;
		public static void SetInt(string key, int value) => values[key] = value;
		public static void Save() => File.WriteAllLines(FilePath, values.Select(p => p.Key + "\t" + (p.Value is int ? "i" : "s") + "\t" + p.Value));

		internal static void Load()
		{
			values.Clear();
			if (File.Exists(FilePath))
				foreach (var f in File.ReadAllLines(FilePath).Select(l => l.Split('\t', 3)))
					values[f[0]] = f[1] == "i" ? int.Parse(f[2]) : f[2];
		}
	}

	/// <summary>Creates the stand-in class of the plugin's full name and calls its methods by name.</summary>
	public class AndroidJavaObject
	{
		readonly object target;
		public AndroidJavaObject(string className) => target = Activator.CreateInstance(Type.GetType(className, true));
		public void Call(string methodName, params object[] args) => target.GetType().GetMethod(methodName).Invoke(target, args);
		public T Call<T>(string methodName, params object[] args) => (T)target.GetType().GetMethod(methodName).Invoke(target, args);
	}
}
