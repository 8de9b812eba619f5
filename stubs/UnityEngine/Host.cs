// Stand-in for the engine's player loop: the loaded scene, the order of messages (Awake, OnEnable,
// Start, Update, coroutines, OnDisable), scene loading and the end of the frame. The host program
// (the example, the tests) registers a builder for each scene name and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> keysNextFrame = new HashSet<KeyCode>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly List<AsyncOperation> sceneLoads = new List<AsyncOperation>();
		static string pendingScene;
		internal static bool building;

		/// <summary>Every line that the stand-ins printed.</summary>
		public static readonly List<string> printed = new List<string>();

		/// <summary>Whether printed lines also go to the console.</summary>
		public static bool echo;

		/// <summary>Set by Application.Quit.</summary>
		public static bool quitRequested;

		/// <summary>The scene loaded last.</summary>
		public static string sceneName { get; private set; }

		public static IList<GameObject> sceneRoots { get { return roots.AsReadOnly(); } }

		public static void print(string kind, string text)
		{
			string line = "[" + kind + "] " + text;
			printed.Add(line);
			if (echo)
				Console.WriteLine(line);
		}

		public static void registerScene(string name, Action build)
		{
			scenes[name] = build;
		}

		/// <summary>
		/// Runs the build with the engine's messages held back, as a scene is read in, then wakes
		/// the new objects: fields are set before Awake.
		/// </summary>
		public static void build(Action build)
		{
			List<GameObject> before = roots.ToList();
			building = true;
			try { build(); }
			finally { building = false; }
			foreach (GameObject go in roots.ToList())
				if (!before.Contains(go))
					activate(go);
		}

		/// <summary>
		/// Takes an object tree out of the scene: an asset (prefab) that gets no messages.
		/// </summary>
		public static GameObject asset(GameObject go)
		{
			roots.Remove(go);
			return go;
		}

		/// <summary>Destroys the loaded scene and starts the named one.</summary>
		public static void loadScene(string name)
		{
			foreach (GameObject go in roots.ToList())
				destroy(go);
			coroutines.Clear();
			sceneLoads.Clear();
			sceneName = name;
			Action builder;
			if (scenes.TryGetValue(name, out builder))
				build(builder);
			else
				Debug.LogError("Scene '" + name + "' couldn't be loaded: it is not registered");
		}

		/// <summary>Destroys the loaded scene and clears the frame state and the printed lines.</summary>
		public static void reset()
		{
			foreach (GameObject go in roots.ToList())
				destroy(go);
			coroutines.Clear();
			sceneLoads.Clear();
			destroyQueue.Clear();
			keysNextFrame.Clear();
			pendingScene = null;
			printed.Clear();
			quitRequested = false;
			Time.timeScale = 1f;
		}

		internal static void requestScene(string name)
		{
			pendingScene = name;
		}

		/// <summary>The key is down during the next frame.</summary>
		public static void pressKey(KeyCode key)
		{
			keysNextFrame.Add(key);
		}

		/// <summary>Runs frames of the given step until the time has passed.</summary>
		public static void run(float seconds, float step = 0.05f)
		{
			for (float t = 0; t < seconds - 0.0001f; t += step)
				runFrame(step);
		}

		/// <summary>
		/// One frame: a requested scene load, Start, Update, coroutines, then the end of the frame.
		/// </summary>
		public static void runFrame(float seconds = 0.05f)
		{
			if (pendingScene != null)
			{
				string name = pendingScene;
				pendingScene = null;
				loadScene(name);
			}
			keysDown.Clear();
			keysDown.UnionWith(keysNextFrame);
			keysNextFrame.Clear();
			Time.unscaledDeltaTime = seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;

			List<Component> active = activeComponents().ToList();
			foreach (Component c in active)
				if (!c.started && c.enabled)
				{
					c.started = true;
					send(c, "Start");
				}
			foreach (Component c in active)
				if (c.enabled)
					send(c, "Update");
			foreach (Coroutine routine in coroutines.ToList())
				step(routine);
			coroutines.RemoveAll(r => r.finished);

			foreach (Object o in destroyQueue.ToList())
				destroy(o);
			destroyQueue.Clear();
			foreach (AsyncOperation load in sceneLoads)
				if (load.allowSceneActivation && !load.isDone)
				{
					load.isDone = true;
					requestScene(load.sceneName);
				}
		}

		/// <summary>Sends the application to the background (true) or back (false).</summary>
		public static void pauseApplication(bool paused)
		{
			foreach (Component c in activeComponents().ToList())
				send(c, "OnApplicationPause", paused);
		}

		public static IEnumerable<GameObject> activeObjects()
		{
			foreach (GameObject root in roots.ToList())
				foreach (GameObject go in tree(root))
					if (go.activeInHierarchy)
						yield return go;
		}

		static IEnumerable<Component> activeComponents()
		{
			return activeObjects().SelectMany(go => go.components.ToList());
		}

		internal static IEnumerable<GameObject> tree(GameObject go)
		{
			yield return go;
			foreach (Transform child in go.transform.children.ToList())
				foreach (GameObject inner in tree(child.gameObject))
					yield return inner;
		}

		internal static void activate(GameObject go)
		{
			if (building)
				return;
			foreach (GameObject inner in tree(go).ToList())
				if (inner.activeInHierarchy)
					foreach (Component c in inner.components.ToList())
						activate(c);
		}

		internal static void activate(Component c)
		{
			if (!c.awoken)
			{
				c.awoken = true;
				send(c, "Awake");
			}
			if (!c.enabled && c.gameObject.activeInHierarchy)
			{
				c.enabled = true;
				send(c, "OnEnable");
			}
		}

		internal static void deactivate(GameObject go)
		{
			foreach (GameObject inner in tree(go).ToList())
				foreach (Component c in inner.components.ToList())
					if (c.enabled)
					{
						c.enabled = false;
						coroutines.FindAll(r => r.owner == c).ForEach(r => r.finished = true);
						send(c, "OnDisable");
					}
		}

		internal static void destroy(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go == null)
				return;
			deactivate(go);
			foreach (GameObject inner in tree(go).ToList())
			{
				foreach (Component c in inner.components.ToList())
				{
					if (c.awoken)
						send(c, "OnDestroy");
					c.destroyed = true;
				}
				inner.destroyed = true;
			}
			if (go.transform.parent != null)
				go.transform.parent.children.Remove(go.transform);
			roots.Remove(go);
		}

		internal static GameObject clone(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = null;
			build(() =>
			{
				copy = cloneTree(original, null, map);
				foreach (KeyValuePair<Object, Object> pair in map)
					if (pair.Key is Component)
						copyFields((Component)pair.Key, (Component)pair.Value, map);
			});
			return copy;
		}

		static GameObject cloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(parent == null ? original.name + "(Clone)" : original.name);
			map[original] = copy;
			if (!original.activeSelf)
				copy.SetActive(false);
			if (parent != null)
				copy.transform.SetParent(parent, false);
			foreach (Component c in original.components)
				map[c] = c.GetType() == typeof(Transform) ? copy.transform : copy.addComponent(c.GetType());
			foreach (Transform child in original.transform.children)
				cloneTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static void copyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Transform)
			{
				((Transform)to).localPosition = ((Transform)from).localPosition;
				return;
			}
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = field.GetValue(from);
					if (value is Button.ButtonClickedEvent)
						continue;
					Object reference = value as Object;
					Object mapped;
					if (reference != null && map.TryGetValue(reference, out mapped))
						value = mapped;
					field.SetValue(to, value);
				}
		}

		internal static Coroutine startCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = owner };
			coroutine.stack.Push(routine);
			coroutines.Add(coroutine);
			step(coroutine);
			return coroutine;
		}

		static void step(Coroutine routine)
		{
			if (routine.finished || !isDone(routine))
				return;
			while (routine.stack.Count > 0)
			{
				IEnumerator top = routine.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e)
				{
					logException(e);
					more = false;
					routine.stack.Clear();
					break;
				}
				if (!more)
				{
					routine.stack.Pop();
					continue;
				}
				if (top.Current is IEnumerator)
				{
					routine.stack.Push((IEnumerator)top.Current);
					continue;
				}
				routine.waitingFor = top.Current;
				WaitForSeconds wait = top.Current as WaitForSeconds;
				if (wait != null)
					routine.resumeAt = Time.time + wait.seconds;
				return;
			}
			routine.finished = true;
		}

		static bool isDone(Coroutine routine)
		{
			object waiting = routine.waitingFor;
			if (waiting is WaitForSeconds)
				return Time.time >= routine.resumeAt;
			if (waiting is WWW)
				return ((WWW)waiting).isDone;
			if (waiting is AsyncOperation)
				return ((AsyncOperation)waiting).isDone;
			if (waiting is Coroutine)
				return ((Coroutine)waiting).finished;
			return true;
		}

		internal static MethodInfo findMethod(Type type, string name)
		{
			for (Type t = type; t != null; t = t.BaseType)
			{
				MethodInfo method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name);
				if (method != null)
					return method;
			}
			return null;
		}

		/// <summary>
		/// Calls a message by name, with the argument where the method takes one. An exception is
		/// logged and the frame goes on, as in the engine.
		/// </summary>
		internal static void send(Component c, string message, object argument = null)
		{
			MethodInfo method = findMethod(c.GetType(), message);
			if (method == null)
				return;
			try
			{
				method.Invoke(c, method.GetParameters().Length == 0 ? null : new[] { argument });
			}
			catch (TargetInvocationException e)
			{
				logException(e.InnerException);
			}
		}

		static void logException(Exception e)
		{
			print("exception", e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}
	}
}
