// Stand-in for Unity's Android Java bridge (no Android device here): only
// java.util.Locale.getDefault().getLanguage(), answered with this machine's UI language
// (LANG=de_DE.UTF-8 gives "de").
using System;
using System.Globalization;

namespace UnityEngine
{
	/// <summary>A Java class.</summary>
	public class AndroidJavaClass : AndroidJavaObject
	{
		/// <summary>Names the class.</summary>
		public AndroidJavaClass(string className) : base(className)
		{
		}

		/// <summary>Calls a static method: Locale.getDefault() gives the default locale.</summary>
		public T CallStatic<T>(string methodName)
		{
			if (this.className == "java.util.Locale" && methodName == "getDefault" && typeof(T) == typeof(AndroidJavaObject))
			{
				return (T)(object)new AndroidJavaObject("java.util.Locale");
			}
			throw new NotSupportedException(this.className + "." + methodName);
		}
	}

	/// <summary>A Java object.</summary>
	public class AndroidJavaObject
	{
		/// <summary>The Java class name.</summary>
		protected readonly string className;

		/// <summary>Names the object's class.</summary>
		public AndroidJavaObject(string className)
		{
			this.className = className;
		}

		/// <summary>Calls a method: a locale's getLanguage() gives this machine's language code.</summary>
		public T Call<T>(string methodName)
		{
			if (this.className == "java.util.Locale" && methodName == "getLanguage" && typeof(T) == typeof(string))
			{
				return (T)(object)CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
			}
			throw new NotSupportedException(this.className + "." + methodName);
		}
	}
}
