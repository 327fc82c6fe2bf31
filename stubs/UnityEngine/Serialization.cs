// Not part of Unity's API: what the engine does when it deserializes a component, so that
// serialized fields are never null (arrays empty, strings "", lists, [Serializable] classes and
// UnityEvents created).
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>Fills the serialized fields of a new component.</summary>
	internal static class Serialization
	{
		/// <summary>Fills the null serialized fields of a component or a serializable class.</summary>
		internal static void Fill(object target)
		{
			for (Type type = target.GetType(); type != null && type != typeof(object); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if ((field.IsPublic || field.IsDefined(typeof(SerializeField))) && !field.IsNotSerialized && !field.IsInitOnly && field.GetValue(target) == null)
					{
						object value = Create(field.FieldType);
						if (value != null)
						{
							field.SetValue(target, value);
						}
					}
				}
			}
		}

		/// <summary>The empty value of a serialized type, null for references to engine objects.</summary>
		private static object Create(Type type)
		{
			if (type == typeof(string))
			{
				return string.Empty;
			}
			if (type.IsArray)
			{
				return Array.CreateInstance(type.GetElementType(), 0);
			}
			if (typeof(Object).IsAssignableFrom(type) || typeof(Delegate).IsAssignableFrom(type) || type.IsInterface || type.IsAbstract)
			{
				return null;
			}
			if (typeof(IList).IsAssignableFrom(type) || type == typeof(Events.UnityEvent) || type.IsDefined(typeof(SerializableAttribute), false))
			{
				object value = Activator.CreateInstance(type, true);
				if (type.IsDefined(typeof(SerializableAttribute), false) && !(value is IList))
				{
					Fill(value);
				}
				return value;
			}
			return null;
		}
	}
}
