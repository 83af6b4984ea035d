// Stand-in for the Anti-Cheat Toolkit's SpeedHackDetector, as a small working replacement: while frames
// run it compares the wall clock with a monotonic clock and calls back once when the wall clock runs
// clearly faster (a speed hack speeds up the clock the game reads, not the system's monotonic one).
using System;
using System.Diagnostics;
using UnityEngine;

namespace CodeStage.AntiCheat.Detectors
{
	public class SpeedHackDetector
	{
		/// <summary>What to call when a speed hack is detected; cleared once called.</summary>
		public static Action callback;

		static DateTime wallStart;
		static readonly Stopwatch monotonic = new Stopwatch();
		static bool hooked;

		public static void StartDetection(Action onDetected)
		{
			callback = onDetected;
			wallStart = DateTime.UtcNow;
			monotonic.Restart();
			if (!hooked)
			{
				hooked = true;
				Engine.FrameStarting += Check;
			}
		}

		/// <summary>Trips once the wall clock has run, since the start, more than twice as far as the monotonic one plus 1 s
		/// (at four times the speed, after about 0.5 s of real time); a normal run's clocks stay together.</summary>
		static void Check()
		{
			if (callback == null) return;
			double real = monotonic.Elapsed.TotalSeconds;
			double wall = (DateTime.UtcNow - wallStart).TotalSeconds;
			if (wall <= 2 * real + 1) return;
			Action detected = callback;
			callback = null;
			detected();
		}
	}
}
