// Stand-in for Unity's GameObject (the engine is not rebuilt): components, the active state,
// the hierarchy and messages sent by name.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>An object of a scene that holds components.</summary>
	public sealed class GameObject : Object
	{
		/// <summary>The components, the transform first.</summary>
		internal readonly List<Component> components = new List<Component>();

		/// <summary>True when DontDestroyOnLoad was called on this root.</summary>
		internal bool keepOnLoad;

		/// <summary>The own active flag.</summary>
		private bool activeSelfFlag = true;

		/// <summary>Creates an active object with a transform.</summary>
		public GameObject(string name)
		{
			this.name = name;
			this.transform = new Transform();
			this.transform.gameObject = this;
			this.components.Add(this.transform);
			Engine.Objects.Add(this);
		}

		/// <summary>The object's transform.</summary>
		public Transform transform { get; private set; }

		/// <summary>This object itself.</summary>
		public GameObject gameObject
		{
			get { return this; }
		}

		/// <summary>The own active flag.</summary>
		public bool activeSelf
		{
			get { return this.activeSelfFlag; }
		}

		/// <summary>Active itself and all parents.</summary>
		public bool activeInHierarchy
		{
			get { return !this.destroyed && this.activeSelfFlag && (this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>The old name of activeInHierarchy.</summary>
		public bool active
		{
			get { return this.activeInHierarchy; }
		}

		/// <summary>Activates or deactivates the object, waking or disabling its behaviours.</summary>
		public void SetActive(bool value)
		{
			if (value == this.activeSelfFlag)
			{
				return;
			}
			bool was = this.activeInHierarchy;
			this.activeSelfFlag = value;
			if (was != this.activeInHierarchy)
			{
				Engine.ActiveChanged(this, !was);
			}
		}

		/// <summary>Adds a component, the types it requires first.</summary>
		public T AddComponent<T>() where T : Component
		{
			return (T)this.AddComponent(typeof(T));
		}

		/// <summary>Adds a component of the given type.</summary>
		internal Component AddComponent(Type type)
		{
			foreach (RequireComponent require in type.GetCustomAttributes<RequireComponent>(true))
			{
				if (this.GetComponent(require.type) == null)
				{
					this.AddComponent(require.type);
				}
			}
			Component component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			Serialization.Fill(component);
			this.components.Add(component);
			Engine.Added(component);
			return component;
		}

		/// <summary>The first component of type T, else null.</summary>
		public T GetComponent<T>()
		{
			return (T)(object)this.GetComponent(typeof(T));
		}

		/// <summary>The first component of the type, else null.</summary>
		internal Component GetComponent(Type type)
		{
			return this.components.Find(type.IsInstanceOfType);
		}

		/// <summary>The first component of type T on this object or its children.</summary>
		public T GetComponentInChildren<T>()
		{
			T component = this.GetComponent<T>();
			if (component != null)
			{
				return component;
			}
			foreach (Transform child in this.transform.children)
			{
				component = child.gameObject.GetComponentInChildren<T>();
				if (component != null)
				{
					return component;
				}
			}
			return default(T);
		}

		/// <summary>Calls the named method on every behaviour of this object that has it.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (Component component in this.components.ToArray())
			{
				MethodInfo method = Engine.FindMessage(component.GetType(), methodName, 1) ?? Engine.FindMessage(component.GetType(), methodName, 0);
				if (method != null)
				{
					method.Invoke(component, method.GetParameters().Length == 1 ? new object[] { value } : null);
					received = true;
				}
			}
			if (!received)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		/// <summary>Removes one component.</summary>
		internal void RemoveComponent(Component component)
		{
			if (this.components.Remove(component))
			{
				Engine.Removed(component, this.activeInHierarchy);
			}
		}

		/// <summary>Destroys this object and its children.</summary>
		internal void DestroyTree()
		{
			if (this.destroyed)
			{
				return;
			}
			foreach (Transform child in this.transform.children.ToArray())
			{
				child.gameObject.DestroyTree();
			}
			bool wasActive = this.activeInHierarchy;
			foreach (Component component in this.components.ToArray())
			{
				Engine.Removed(component, wasActive);
			}
			this.destroyed = true;
			if (this.transform.parent != null)
			{
				this.transform.parent.children.Remove(this.transform);
			}
			Engine.Objects.Remove(this);
		}
	}
}
