// Stand-in for EvneLor.Unity.Utils.LogOutput, a log helper: from Initialize on, writes every message logged
// through UnityEngine.Debug (the stand-ins' messages and the exceptions scripts throw) to log.txt in
// Application.persistentDataPath, one timestamped line each.
using System;
using System.IO;
using UnityEngine;

namespace EvneLor.Unity.Utils
{
	public static class LogOutput
	{
		static StreamWriter writer;

		public static void Initialize()
		{
			if (writer != null) return;
			Directory.CreateDirectory(Application.persistentDataPath);
			writer = new StreamWriter(Path.Combine(Application.persistentDataPath, "log.txt"), true) { AutoFlush = true };
			writer.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " Log started");
			Debug.Logged += text => writer.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + text);
		}
	}
}
