// Not part of Unity: the one small entry that does the engine's frame loop for the console host
// and the tests (scene builders, one frame at a time, a pressed key, the quit request).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>Runs frames of the stand-in engine.</summary>
	public static class Engine
	{
		/// <summary>Every living game object, in creation order.</summary>
		internal static readonly List<GameObject> Objects = new List<GameObject>();

		/// <summary>The builders that create each scene's objects, by scene name.</summary>
		private static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

		/// <summary>Components added while a scene is built: they are woken once it is complete.</summary>
		private static List<Component> loading;

		/// <summary>The scene to load at the end of the frame.</summary>
		private static string pendingScene;

		/// <summary>Keys pressed for the coming frame.</summary>
		internal static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();

		/// <summary>True once Application.Quit was called.</summary>
		public static bool QuitRequested { get; internal set; }

		/// <summary>Every living game object, in creation order.</summary>
		public static IReadOnlyList<GameObject> AllObjects
		{
			get { return Objects; }
		}

		/// <summary>Registers the builder of a scene.</summary>
		public static void RegisterScene(string name, Action builder)
		{
			Scenes[name] = builder;
		}

		/// <summary>Destroys every object and loads the named scene at once.</summary>
		public static void Reset(string scene)
		{
			foreach (GameObject gameObject in Objects.ToArray())
			{
				gameObject.DestroyTree();
			}
			KeysDown.Clear();
			QuitRequested = false;
			pendingScene = null;
			Load(scene);
		}

		/// <summary>Presses a key for the next frame.</summary>
		public static void PressKey(KeyCode key)
		{
			KeysDown.Add(key);
		}

		/// <summary>Runs one frame: Start, FixedUpdate, Update, coroutines, then a requested scene load and its Start.</summary>
		public static void RunFrame()
		{
			StartWaiting();
			List<MonoBehaviour> running = Running();
			Each(running, "FixedUpdate");
			Each(running, "Update");
			foreach (MonoBehaviour behaviour in running)
			{
				foreach (IEnumerator routine in behaviour.coroutines.ToArray())
				{
					if (IsRunning(behaviour) && behaviour.coroutines.Contains(routine) && !routine.MoveNext())
					{
						behaviour.coroutines.Remove(routine);
					}
				}
			}
			KeysDown.Clear();
			if (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				foreach (GameObject gameObject in Objects.ToArray())
				{
					if (gameObject.transform.parent == null && !gameObject.keepOnLoad)
					{
						gameObject.DestroyTree();
					}
				}
				Load(scene);
			}
		}

		/// <summary>Runs Start on every running behaviour that has not started, also those that these start.</summary>
		private static void StartWaiting()
		{
			List<MonoBehaviour> waiting;
			while ((waiting = Running().FindAll(behaviour => !behaviour.started)).Count > 0)
			{
				foreach (MonoBehaviour behaviour in waiting)
				{
					if (!behaviour.started && IsRunning(behaviour))
					{
						behaviour.started = true;
						Send(behaviour, "Start");
					}
				}
			}
		}

		/// <summary>Sends OnApplicationPause to every running behaviour.</summary>
		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour behaviour in Running())
			{
				Send(behaviour, "OnApplicationPause", paused);
			}
		}

		/// <summary>Asks for a scene load at the end of the frame.</summary>
		internal static void RequestScene(string name)
		{
			if (!Scenes.ContainsKey(name))
			{
				throw new ArgumentException("Scene '" + name + "' is not registered");
			}
			pendingScene = name;
		}

		/// <summary>Builds a scene, then wakes its active objects.</summary>
		private static void Load(string scene)
		{
			Debug.Log("Loading scene " + scene);
			loading = new List<Component>();
			Scenes[scene]();
			List<Component> built = loading;
			loading = null;
			foreach (Component component in built)
			{
				Wake(component);
			}
			StartWaiting();
		}

		/// <summary>A new component wakes at once on an active object, except while a scene is built.</summary>
		internal static void Added(Component component)
		{
			if (loading != null)
			{
				loading.Add(component);
			}
			else
			{
				Wake(component);
			}
		}

		/// <summary>A removed component is disabled and stops.</summary>
		internal static void Removed(Component component, bool wasActive)
		{
			if (component is MonoBehaviour behaviour)
			{
				if (wasActive && behaviour.awoken && behaviour.enabled)
				{
					Send(behaviour, "OnDisable");
				}
				if (behaviour.awoken)
				{
					Send(behaviour, "OnDestroy");
				}
				behaviour.coroutines.Clear();
			}
			component.destroyed = true;
		}

		/// <summary>Runs Awake and OnEnable when the component's object is active.</summary>
		private static void Wake(Component component)
		{
			if (component is MonoBehaviour behaviour && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy)
			{
				if (!behaviour.awoken)
				{
					behaviour.awoken = true;
					Send(behaviour, "Awake");
				}
				if (behaviour.enabled && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy)
				{
					Send(behaviour, "OnEnable");
				}
			}
		}

		/// <summary>An object and its children became active or inactive.</summary>
		internal static void ActiveChanged(GameObject gameObject, bool nowActive)
		{
			foreach (Component component in gameObject.components.ToArray())
			{
				if (nowActive)
				{
					Wake(component);
				}
				else if (component is MonoBehaviour behaviour && behaviour.awoken && behaviour.enabled)
				{
					behaviour.coroutines.Clear();
					Send(behaviour, "OnDisable");
				}
			}
			foreach (Transform child in gameObject.transform.children.ToArray())
			{
				if (child.gameObject.activeSelf)
				{
					ActiveChanged(child.gameObject, nowActive);
				}
			}
		}

		/// <summary>A behaviour was enabled or disabled.</summary>
		internal static void EnabledChanged(Behaviour behaviour)
		{
			if (behaviour is MonoBehaviour script && behaviour.gameObject.activeInHierarchy)
			{
				if (!behaviour.enabled)
				{
					script.coroutines.Clear();
					Send(script, "OnDisable");
				}
				else
				{
					Wake(script);
				}
			}
		}

		/// <summary>The nearest declaration of a message method up the class chain.</summary>
		internal static MethodInfo FindMessage(Type type, string name, int parameters)
		{
			for (Type current = type; current != null && current != typeof(MonoBehaviour); current = current.BaseType)
			{
				foreach (MethodInfo method in current.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (method.Name == name && method.GetParameters().Length == parameters)
					{
						return method;
					}
				}
			}
			return null;
		}

		/// <summary>True for an enabled behaviour on an active, living object.</summary>
		private static bool IsRunning(MonoBehaviour behaviour)
		{
			return !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		/// <summary>The running behaviours, in creation order.</summary>
		private static List<MonoBehaviour> Running()
		{
			List<MonoBehaviour> result = new List<MonoBehaviour>();
			foreach (GameObject gameObject in Objects.ToArray())
			{
				foreach (Component component in gameObject.components)
				{
					if (component is MonoBehaviour behaviour && IsRunning(behaviour))
					{
						result.Add(behaviour);
					}
				}
			}
			return result;
		}

		/// <summary>Sends a message to each behaviour that still runs and has started.</summary>
		private static void Each(List<MonoBehaviour> behaviours, string message)
		{
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (behaviour.started && IsRunning(behaviour))
				{
					Send(behaviour, message);
				}
			}
		}

		/// <summary>Calls a message method when the behaviour declares one.</summary>
		private static void Send(MonoBehaviour behaviour, string name, params object[] args)
		{
			MethodInfo method = FindMessage(behaviour.GetType(), name, args.Length);
			if (method != null)
			{
				try
				{
					method.Invoke(behaviour, args);
				}
				catch (TargetInvocationException e)
				{
					System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				}
			}
		}
	}
}
