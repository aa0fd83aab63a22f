// A plain stand-in for the Unity engine (not Unity's code): objects, components and the scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

#pragma warning disable CS0660, CS0661
namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		public static void Destroy(Object obj)
		{
			if (obj != null)
				obj.Destroyed();
		}

		internal virtual void Destroyed()
		{
			destroyed = true;
		}

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) => ReferenceEquals(a?.destroyed == false ? a : null, b?.destroyed == false ? b : null);
		public static bool operator !=(Object a, Object b) => !(a == b);
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public int layer;
		public string tag = "Untagged";

		// As in Unity, a RectTransform among the components takes the place of the Transform.
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			all.Add(this);
			transform = (Transform)Attach(components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
			foreach (Type type in components.Where(type => type != typeof(RectTransform)))
				Attach((Component)Activator.CreateInstance(type));
		}

		Component Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		// A name, or a "parent/child" path that must match the object and its parents from the end.
		public static GameObject Find(string path)
		{
			string[] names = path.Split('/');
			return all.FirstOrDefault(found =>
			{
				Transform step = found.transform;
				for (int i = names.Length - 1; i >= 0; i--, step = step.parent)
					if (step == null || step.name != names[i])
						return false;
				return true;
			});
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(found => found.tag == tag).ToArray();

		public void SendMessage(string methodName, object value)
		{
			foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
				script.Call(methodName, value);
		}

		internal override void Destroyed()
		{
			base.Destroyed();
			all.Remove(this);
			transform.parent = null;
			foreach (Transform child in transform.children.ToArray())
				Destroy(child.gameObject);
			components.ForEach(component => component.destroyed = true);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponents<T>() => gameObject.GetComponents<T>();
		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => transform.Tree().SelectMany(each => each.gameObject.GetComponents<T>()).ToArray();

		internal override void Destroyed()
		{
			base.Destroyed();
			gameObject.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		// Unity's messages: the script's method of that name, if it has one, with the value if it takes one.
		internal void Call(string methodName, object value = null)
		{
			MethodInfo method = destroyed ? null : GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	// Positions are kept relative to the parent; rotation and scale of a parent are not applied.
	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition, localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		internal IEnumerable<Transform> Tree() => children.SelectMany(child => child.Tree()).Prepend(this);
	}

	public class RectTransform : Transform
	{
	}
}
