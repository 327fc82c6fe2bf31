// Stand-in for the Unity engine's base object (the engine itself is not rebuilt): only the
// members the game's scripts use. Destroyed objects compare equal to null, as in Unity.
using System;

namespace UnityEngine
{
	/// <summary>Base of every engine object.</summary>
	public class Object
	{
		/// <summary>True once the object has been destroyed.</summary>
		internal bool destroyed;

		/// <summary>The object's name.</summary>
		public virtual string name { get; set; }

		/// <summary>The first component of type T on an active object, else null.</summary>
		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject gameObject in Engine.Objects.ToArray())
			{
				if (gameObject.activeInHierarchy)
				{
					T component = gameObject.GetComponent<T>();
					if (component != null)
					{
						return component;
					}
				}
			}
			return null;
		}

		/// <summary>Destroys a game object with its children, or removes a component.</summary>
		public static void Destroy(Object target)
		{
			if (target is Component component && !(target is Transform))
			{
				component.gameObject.RemoveComponent(component);
			}
			else if (target is Transform transform)
			{
				transform.gameObject.DestroyTree();
			}
			else if (target is GameObject gameObject)
			{
				gameObject.DestroyTree();
			}
		}

		/// <summary>Keeps the object's root when another scene is loaded.</summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject gameObject = target is Component component ? component.gameObject : target as GameObject;
			while (gameObject.transform.parent != null)
			{
				gameObject = gameObject.transform.parent.gameObject;
			}
			gameObject.keepOnLoad = true;
		}

		/// <summary>Destroyed objects equal null.</summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed;
			bool bNull = b is null || b.destroyed;
			if (aNull || bNull)
			{
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
		}

		/// <summary>Destroyed objects equal null.</summary>
		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		/// <summary>True while the object exists.</summary>
		public static implicit operator bool(Object target)
		{
			return target != null;
		}

		/// <summary>Reference equality.</summary>
		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		/// <summary>Reference hash.</summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
