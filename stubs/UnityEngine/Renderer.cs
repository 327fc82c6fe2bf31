// Stand-in for Unity's Renderer (the renderer is not rebuilt): only whether the object is drawn.
namespace UnityEngine
{
	/// <summary>Draws its object while enabled.</summary>
	public class Renderer : Component
	{
		/// <summary>Whether the object is drawn.</summary>
		public bool enabled { get; set; } = true;
	}
}
