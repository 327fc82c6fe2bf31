// Stand-in for Unity's Android Java bridge (no Android device here): only
// java.util.Locale.getDefault() with getLanguage(), getScript() and getCountry(), answered with this
// machine's UI culture (LANG=de_DE.UTF-8 gives "de", "" and "DE").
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

		/// <summary>
		/// Calls a method: a locale's getLanguage(), getScript() and getCountry() give the parts of this
		/// machine's UI culture (zh-Hant-TW gives zh, Hant and TW; a missing part gives "").
		/// </summary>
		public T Call<T>(string methodName)
		{
			if (this.className == "java.util.Locale" && typeof(T) == typeof(string))
			{
				string[] parts = CultureInfo.CurrentUICulture.Name.Split('-');
				switch (methodName)
				{
					case "getLanguage":
						return (T)(object)CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
					case "getScript":
						return (T)(object)(Array.Find(parts, part => part.Length == 4) ?? string.Empty);
					case "getCountry":
						return (T)(object)(parts.Length > 1 && parts[parts.Length - 1].Length != 4 ? parts[parts.Length - 1] : string.Empty);
				}
			}
			throw new NotSupportedException(this.className + "." + methodName);
		}
	}
}
