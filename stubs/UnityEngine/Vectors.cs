// Stand-ins for Unity's vector types (the engine is not rebuilt): only what the scripts use.
namespace UnityEngine
{
	/// <summary>A 2D vector.</summary>
	public struct Vector2
	{
		/// <summary>The components.</summary>
		public float x, y;

		/// <summary>Makes a vector.</summary>
		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		/// <summary>Shows the components.</summary>
		public override string ToString()
		{
			return "(" + this.x + ", " + this.y + ")";
		}
	}

	/// <summary>A 3D vector.</summary>
	public struct Vector3
	{
		/// <summary>The components.</summary>
		public float x, y, z;

		/// <summary>Makes a vector.</summary>
		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		/// <summary>(1, 1, 1).</summary>
		public static Vector3 one
		{
			get { return new Vector3(1f, 1f, 1f); }
		}

		/// <summary>Scales a vector.</summary>
		public static Vector3 operator *(Vector3 v, float f)
		{
			return new Vector3(v.x * f, v.y * f, v.z * f);
		}

		/// <summary>Shows the components.</summary>
		public override string ToString()
		{
			return "(" + this.x + ", " + this.y + ", " + this.z + ")";
		}
	}
}
