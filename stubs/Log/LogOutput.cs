// Stand-in for EvneLor.Unity.Utils.LogOutput, a log helper: only remembers that it was initialised.
namespace EvneLor.Unity.Utils
{
	public static class LogOutput
	{
		public static bool Initialized { get; private set; }

		public static void Initialize()
		{
			Initialized = true;
		}
	}
}
