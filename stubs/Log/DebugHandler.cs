// Stand-in for the game's DebugHandler log helper: only remembers that it was initialised.
public static class DebugHandler
{
	public static bool Initialized { get; private set; }

	public static void Initialize()
	{
		Initialized = true;
	}
}
