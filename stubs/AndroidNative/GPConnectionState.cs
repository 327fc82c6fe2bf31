// Stand-in for the Android plug-in's Google Play Games connection states. Sign-in is not rebuilt.

/// <summary>The states of the connection to the games service.</summary>
public enum GPConnectionState
{
	/// <summary>The connection has not been set up.</summary>
	STATE_UNCONFIGURED,

	/// <summary>The player is not signed in.</summary>
	STATE_DISCONNECTED,

	/// <summary>The player is signed in.</summary>
	STATE_CONNECTED
}
