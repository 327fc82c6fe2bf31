// Stand-in for Unity UI's InputField (the engine is not rebuilt): the text and the validator that
// each typed character passes.
namespace UnityEngine.UI
{
	/// <summary>A text input.</summary>
	public class InputField : MonoBehaviour
	{
		/// <summary>Checks a typed character; returns the character to add, or '\0' to drop it.</summary>
		public delegate char OnValidateInput(string text, int charIndex, char addedChar);

		/// <summary>The typed text.</summary>
		public string text;

		/// <summary>The validator of typed characters.</summary>
		public OnValidateInput onValidateInput;
	}
}
