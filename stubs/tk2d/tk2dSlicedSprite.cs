// Stand-in for 2D Toolkit's tk2dSlicedSprite (the toolkit is not rebuilt).
/// <summary>A nine-sliced sprite.</summary>
public class tk2dSlicedSprite : tk2dSprite
{
}
