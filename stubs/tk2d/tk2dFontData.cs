// Stand-in for 2D Toolkit's font asset: a blank placeholder.
/// <summary>A bitmap font.</summary>
public class tk2dFontData : UnityEngine.Object
{
}
