// Stand-in for the Android plug-in's Google Play Games connection. Sign-in is not rebuilt: Connect
// signs the player in at once, without a service, an account or a network.
using System;
using UnityEngine;

/// <summary>The connection to the games service. The player is signed in as soon as Connect is called.</summary>
public class GooglePlayConnection
{
	/// <summary>Raised when the player has been signed in.</summary>
	public static Action ActionPlayerConnected = delegate { };

	/// <summary>Raised when the player has been signed out. Nothing signs the player out here.</summary>
	public static Action ActionPlayerDisconnected = delegate { };

	/// <summary>Raised with the new state when the connection state changes.</summary>
	public static Action<GPConnectionState> ActionConnectionStateChanged = delegate { };

	/// <summary>Raised with the result of a connection attempt.</summary>
	public static Action<GooglePlayConnectionResult> ActionConnectionResultReceived = delegate { };

	/// <summary>Holds the single instance.</summary>
	private static GooglePlayConnection instance;

	/// <summary>Initializes the connection state: nobody is signed in yet.</summary>
	static GooglePlayConnection()
	{
		GooglePlayConnection.State = GPConnectionState.STATE_DISCONNECTED;
	}

	/// <summary>Gets the single instance, created on first use.</summary>
	public static GooglePlayConnection Instance
	{
		get
		{
			if (GooglePlayConnection.instance == null)
			{
				GooglePlayConnection.instance = new GooglePlayConnection();
			}
			return GooglePlayConnection.instance;
		}
	}

	/// <summary>Gets the current connection state.</summary>
	public static GPConnectionState State { get; private set; }

	/// <summary>
	/// Signs the player in at once and raises the state change, the result and the player
	/// connected events.
	/// </summary>
	public void Connect()
	{
		Debug.Log("GooglePlayConnection::Connect() -> the player is signed in (stand-in)");
		GooglePlayConnection.State = GPConnectionState.STATE_CONNECTED;
		GooglePlayConnection.ActionConnectionStateChanged(GooglePlayConnection.State);
		GooglePlayConnectionResult result = new GooglePlayConnectionResult();
		result.code = GP_ConnectionResultCode.SUCCESS;
		GooglePlayConnection.ActionConnectionResultReceived(result);
		GooglePlayConnection.ActionPlayerConnected();
	}
}
