// Stand-in for the game's DebugHandler log helper: hands exceptions that no script catch and no frame
// catches (an unhandled exception that ends the program) to Debug.LogException, so they reach the log too.
using System;
using UnityEngine;

public static class DebugHandler
{
	static bool initialized;

	public static void Initialize()
	{
		if (initialized) return;
		initialized = true;
		AppDomain.CurrentDomain.UnhandledException += (sender, e) => Debug.LogException(e.ExceptionObject as Exception);
	}
}
