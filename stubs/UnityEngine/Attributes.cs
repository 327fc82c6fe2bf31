// Stand-ins for the Unity attributes the scripts use (the engine is not rebuilt).
using System;

namespace UnityEngine
{
	/// <summary>Serializes a private field.</summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	/// <summary>An editor tooltip.</summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class TooltipAttribute : Attribute
	{
		/// <summary>Keeps the tooltip text.</summary>
		public TooltipAttribute(string tooltip)
		{
			this.tooltip = tooltip;
		}

		/// <summary>The tooltip text.</summary>
		public readonly string tooltip;
	}

	/// <summary>Adds the named component before the one that carries this attribute.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		/// <summary>Keeps the required type.</summary>
		public RequireComponent(Type type)
		{
			this.type = type;
		}

		/// <summary>The required type.</summary>
		public readonly Type type;
	}
}
