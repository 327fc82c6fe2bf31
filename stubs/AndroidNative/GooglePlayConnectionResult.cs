// Stand-in for the Android plug-in's connection result. Sign-in is not rebuilt.

/// <summary>The result codes of a connection attempt.</summary>
public enum GP_ConnectionResultCode
{
	/// <summary>The player was signed in.</summary>
	SUCCESS
}

/// <summary>The result of a connection attempt to the games service.</summary>
public class GooglePlayConnectionResult
{
	/// <summary>The result code of the attempt.</summary>
	public GP_ConnectionResultCode code;
}
