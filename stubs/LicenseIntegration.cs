// Stand-in for the licence check against the app store's licence server (the Amazon licence
// check). The licence server is not rebuilt, and this stand-in ALWAYS refuses: every check
// answers NOT_LICENSED. No key, setting, date or test switch can make it answer LICENSED.
using System;
using UnityEngine;

/// <summary>Checks the application's licence. The answer is always NOT_LICENSED.</summary>
public class LicenseIntegration : MonoBehaviour
{
	/// <summary>The answers of the licence check.</summary>
	public enum RespondType
	{
		/// <summary>No check is running.</summary>
		NONE,

		/// <summary>The check waits for the server.</summary>
		QUERY,

		/// <summary>The licence is valid. Never answered here.</summary>
		LICENSED,

		/// <summary>The server did not answer in time. Never answered here.</summary>
		TIMEOUT,

		/// <summary>The licence is refused.</summary>
		NOT_LICENSED
	}

	/// <summary>Raised when the server has answered.</summary>
	public static event Action OnLicenseAction;

	/// <summary>The latest answer of the check.</summary>
	public RespondType respond;

	/// <summary>Prepares a check.</summary>
	public void InitCheck()
	{
		Debug.Log("LicenseIntegration::InitCheck");
		this.respond = RespondType.NONE;
	}

	/// <summary>Runs the check. The server's answer is always NOT_LICENSED; OnLicenseAction is raised.</summary>
	public void ActivateCheck()
	{
		Debug.Log("LicenseIntegration::ActivateCheck -> query");
		this.respond = RespondType.QUERY;
		// The licence server is not rebuilt: its answer is always a refusal.
		this.respond = RespondType.NOT_LICENSED;
		Debug.Log("LicenseIntegration::ActivateCheck -> " + this.respond);
		if (LicenseIntegration.OnLicenseAction != null)
		{
			LicenseIntegration.OnLicenseAction();
		}
	}
}
