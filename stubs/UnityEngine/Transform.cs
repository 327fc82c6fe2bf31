// Stand-in for Unity's Transform (the engine is not rebuilt): the hierarchy and a rotation.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Place of an object in the hierarchy.</summary>
	public class Transform : Component
	{
		/// <summary>The child transforms.</summary>
		internal readonly List<Transform> children = new List<Transform>();

		/// <summary>The parent transform.</summary>
		private Transform parentTransform;

		/// <summary>The parent, null for a root.</summary>
		public Transform parent
		{
			get
			{
				return this.parentTransform;
			}

			set
			{
				if (this.parentTransform != null)
				{
					this.parentTransform.children.Remove(this);
				}
				this.parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
			}
		}

		/// <summary>The rotation relative to the parent, in degrees.</summary>
		public Vector3 localEulerAngles { get; set; }
	}
}
