// Stand-in of the Unity engine, not the engine: the scene objects, components and behaviours that the
// game's scripts use, and Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Unity also gives false for a destroyed object; this stub checks only for null, so a
		/// destroyed object still counts as true.
		/// </summary>
		public static implicit operator bool(Object o) => o != null;

		/// <summary>Clones the object with its children and components; references to the original's own
		/// objects and components point at their clones.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var clone = ((GameObject)original).Clone(null, map);
			clone.name = original.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Key is Component c && !(c is Transform))
					foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					{
						var v = f.GetValue(c);
						// Values other than the original's own objects and components are copied
						// by reference, so a clone shares arrays and lists with its original,
						// whereas Unity copies serialized arrays and lists.
						f.SetValue(pair.Value, v != null && map.TryGetValue(v, out var m) ? m : v);
					}
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Console.WriteLine("new " + clone.name);
			Engine.Refresh();
			return clone;
		}

		public static void Destroy(GameObject obj, float t) => Engine.doomed.Add((obj, Engine.frame + Engine.Frames(t)));
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public Transform transform { get; }
		public GameObject gameObject => this;
		public bool activeSelf { get; private set; } = true;
		internal bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (activeSelf == value)
				return;
			activeSelf = value;
			if (!Engine.building)
				Console.WriteLine((value ? "on " : "off ") + name);
			Engine.Refresh();
		}

		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			// As Unity's serializer does, a script's GUIStyle fields are never left empty.
			foreach (var f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (f.FieldType == typeof(GUIStyle) && f.GetValue(c) == null)
					f.SetValue(c, new GUIStyle());
			components.Add(c);
			Engine.Refresh();
			return c;
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		internal GameObject Clone(Transform parent, Dictionary<object, object> map)
		{
			var c = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			c.transform.position = transform.position;
			c.transform.rotation = transform.rotation;
			c.transform.parent = parent;
			map[this] = c;
			map[transform] = c.transform;
			foreach (var k in components)
			{
				var n = (Component)Activator.CreateInstance(k.GetType());
				n.gameObject = c;
				c.components.Add(n);
				map[k] = n;
			}
			foreach (var child in transform.children.ToArray())
				child.gameObject.Clone(c.transform, map);
			return c;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
	}

	/// <summary>Positions are world positions; moving an object moves its children with it.</summary>
	public class Transform : Component
	{
		Vector3 pos;
		Transform up;
		internal readonly List<Transform> children = new List<Transform>();
		/// <summary>
		/// Unlike Unity, setting the rotation neither turns the children nor moves them; only a
		/// change of position carries the children along.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position
		{
			get => pos;
			set
			{
				var d = value - pos;
				pos = value;
				foreach (var c in children)
					c.position = c.position + d;
			}
		}

		public Transform parent
		{
			get => up;
			set
			{
				up?.children.Remove(this);
				up = value;
				value?.children.Add(this);
			}
		}

		public Transform Find(string path)
		{
			var t = this;
			foreach (var n in path.Split('/'))
				t = t?.children.FirstOrDefault(c => c.gameObject.name == n);
			return t;
		}

		public void Rotate(float x, float y, float z) => rotation = rotation * Quaternion.Euler(x, y, z);
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, enabledCalled, started;

		public void StartCoroutine(IEnumerator routine) => Engine.Step(new Engine.Routine { owner = this, it = routine });
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}
}
