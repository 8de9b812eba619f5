// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Transform, RectTransform, MonoBehaviour, ScriptableObject). It keeps the engine's order of
// messages; Host runs the frames and the scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public string name { get; set; }

		/// <summary>
		/// As in the engine, a destroyed object equals null.
		/// </summary>
		public static bool operator ==(Object x, Object y)
		{
			bool xNull = (object)x == null || x.destroyed;
			bool yNull = (object)y == null || y.destroyed;
			return xNull || yNull ? xNull && yNull : ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y)
		{
			return !(x == y);
		}

		public override bool Equals(object other)
		{
			return base.Equals(other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Clones a GameObject tree; references inside the tree point into the clone.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Host.clone((GameObject)original);
		}

		/// <summary>
		/// Destroys the object at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Host.destroyQueue.Add(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			Host.destroy(obj);
		}

		public override string ToString()
		{
			return name;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public bool activeSelf { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			addComponent(typeof(Transform));
			Host.roots.Add(this);
		}

		public GameObject gameObject { get { return this; } }

		public Transform transform { get { return (Transform)components[0]; } }

		/// <summary>
		/// Active itself and in all its parents, inside the loaded scene (a prefab is not).
		/// </summary>
		public bool activeInHierarchy
		{
			get
			{
				if (!activeSelf)
					return false;
				return transform.parent == null ? Host.roots.Contains(this) : transform.parent.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value)
				return;
			bool wasActive = activeInHierarchy;
			activeSelf = value;
			if (!wasActive && activeInHierarchy)
				Host.activate(this);
			else if (wasActive && !value)
				Host.deactivate(this);
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
				if (c is T)
					return c as T;
			return null;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)addComponent(typeof(T));
		}

		internal Component addComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (components.Find(c => required.type.IsInstanceOfType(c)) == null)
					addComponent(required.type);
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			component.name = name;
			if (component is Transform && components.Count > 0)
			{
				// A RectTransform takes the place of the plain Transform.
				((Transform)component).takePlaceOf(transform);
				components[0] = component;
			}
			else
				components.Add(component);
			if (activeInHierarchy && !Host.building)
				Host.activate(component);
			return component;
		}

		/// <summary>
		/// The first active object in the scene with this name.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Host.activeObjects())
				if (go.name == name)
					return go;
			return null;
		}

		/// <summary>
		/// Calls the method of that name on every component that has it, as the engine's
		/// native plugins do.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
				Host.send(c, methodName, value);
		}
	}

	public class Component : Object
	{
		internal bool awoken, enabled, started;

		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 eulerAngles;

		public Transform parent { get; private set; }

		public Vector3 localPosition { get; set; }

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			bool wasActive = gameObject.activeInHierarchy;
			if (parent != null)
				parent.children.Remove(this);
			else
				Host.roots.Remove(gameObject);
			parent = newParent;
			if (parent != null)
				parent.children.Add(this);
			else
				Host.roots.Add(gameObject);
			if (!wasActive && gameObject.activeInHierarchy)
				Host.activate(gameObject);
			else if (wasActive && !gameObject.activeInHierarchy)
				Host.deactivate(gameObject);
		}

		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			eulerAngles = new Vector3(eulerAngles.x + eulers.x, eulerAngles.y + eulers.y, eulerAngles.z + eulers.z);
		}

		internal void takePlaceOf(Transform old)
		{
			parent = old.parent;
			if (parent != null)
				parent.children[parent.children.IndexOf(old)] = this;
			children.AddRange(old.children);
			children.ForEach(c => c.parent = this);
			localPosition = old.localPosition;
		}
	}

	public class RectTransform : Transform
	{
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Host.startCoroutine(this, routine);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo method = Host.findMethod(GetType(), methodName);
			return StartCoroutine((IEnumerator)method.Invoke(this, null));
		}
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject
		{
			T instance = Activator.CreateInstance<T>();
			instance.name = typeof(T).Name;
			return instance;
		}
	}

	/// <summary>
	/// A running coroutine: a stack of nested enumerators and what the top one waits for.
	/// </summary>
	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitingFor;
		internal float resumeAt;
		internal bool finished;
	}
}
