// Stands in for the platform sign-in plug-in behind the game's GPGS class: it signs in a local account
// named by the env var GAME_PLATFORM_ACCOUNT or the PlayerPrefs key "PLATFORM_ACCOUNT".
using System;
using UnityEngine;

public static class PlatformSignIn
{
	// False when no account is set.
	public static bool SignIn(out string userId)
	{
		userId = Environment.GetEnvironmentVariable("GAME_PLATFORM_ACCOUNT");
		if (string.IsNullOrEmpty(userId)) userId = PlayerPrefs.GetString("PLATFORM_ACCOUNT", "");
		return !string.IsNullOrEmpty(userId);
	}
}
