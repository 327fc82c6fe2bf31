// Stand-in for Unity's Component (the engine is not rebuilt).
namespace UnityEngine
{
	/// <summary>A part of a game object.</summary>
	public class Component : Object
	{
		/// <summary>The object that holds this component.</summary>
		public GameObject gameObject { get; internal set; }

		/// <summary>The holding object's transform.</summary>
		public Transform transform
		{
			get { return this.gameObject.transform; }
		}

		/// <summary>The holding object's name.</summary>
		public override string name
		{
			get { return this.gameObject.name; }
			set { this.gameObject.name = value; }
		}

		/// <summary>The first component of type T on the holding object.</summary>
		public T GetComponent<T>()
		{
			return this.gameObject.GetComponent<T>();
		}

		/// <summary>The first component of type T on the holding object or its children.</summary>
		public T GetComponentInChildren<T>()
		{
			return this.gameObject.GetComponentInChildren<T>();
		}
	}
}
