// Stand-in for the Anti-Cheat Toolkit's SpeedHackDetector: keeps the callback; detection comes later.
using System;

namespace CodeStage.AntiCheat.Detectors
{
	public class SpeedHackDetector
	{
		/// <summary>What to call when a speed hack is detected.</summary>
		public static Action callback;

		public static void StartDetection(Action onDetected)
		{
			callback = onDetected;
		}
	}
}
