// Stand-in for Unity UI's Text (the engine is not rebuilt): the text and its font.
namespace UnityEngine.UI
{
	/// <summary>A UI label.</summary>
	public class Text : MonoBehaviour
	{
		/// <summary>The shown text.</summary>
		public string text;

		/// <summary>The font.</summary>
		public Font font;
	}
}
