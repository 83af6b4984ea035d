// Runs the example the way a player would: a fresh process per launch, commands on standard input.
using System.Diagnostics;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public class Play
{
	public readonly string Data = Directory.CreateTempSubdirectory("tapcraft").FullName;

	/// <summary>Launches the example on the commands (under the program line `under`, as faketime, when given) and gives back what it printed.</summary>
	public string Run(string commands, string lang = "en_US.UTF-8", params string[] under)
	{
		string[] line = under.Append("dotnet").Append(Path.Combine(AppContext.BaseDirectory, "Example.dll")).ToArray();
		ProcessStartInfo start = new ProcessStartInfo(line[0], line.Skip(1))
		{
			RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
		};
		start.Environment["PERSISTENT_DATA_PATH"] = Data;
		start.Environment["LANG"] = lang;
		using Process process = Process.Start(start);
		// "sleep S" lets S seconds of real time pass before the next command.
		try
		{
			foreach (string command in (commands + ";quit").Split(';'))
			{
				if (command.StartsWith("sleep ")) Thread.Sleep(TimeSpan.FromSeconds(double.Parse(command.Substring(6))));
				else process.StandardInput.WriteLine(command);
				process.StandardInput.Flush();
			}
		}
		catch (IOException)
		{
			// The game ended itself before reading all commands.
		}
		process.StandardInput.Close();
		Task<string> error = process.StandardError.ReadToEndAsync();
		string output = process.StandardOutput.ReadToEnd();
		process.WaitForExit();
		Assert.DoesNotContain("Exception", output + error.Result);
		return output;
	}

	/// <summary>Writes saved values under the save's own key, as the game keeps them (a launch must have made the key).</summary>
	public void Save(Action write)
	{
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Data);
		PlayerPrefs.Reload();
		ObscuredPrefs.CryptoKey = null;
		ObscuredPrefs.CryptoKey = ObscuredPrefs.GetString("NewKey");
		write();
		PlayerPrefs.Save();
	}

	/// <summary>A save past the tutorial, on location 1 with the given gold.</summary>
	public void PastTutorial(double gold = 0)
	{
		Run("wait 0.1");
		Save(() =>
		{
			ObscuredPrefs.SetInt("CurrentPart", 9);
			ObscuredPrefs.SetInt("NeedKillForTutorial", 5);
			ObscuredPrefs.SetDouble("Gold", gold);
		});
	}

	/// <summary>The last value the example printed for a label, or null.</summary>
	public static string Last(string output, string label)
	{
		return All(output, label).LastOrDefault();
	}

	/// <summary>Every value the example printed for a label or a shown object, in order.</summary>
	public static string[] All(string output, string label)
	{
		return output.Split('\n').Where(l => l.StartsWith(label + ": ")).Select(l => l.Substring(label.Length + 2).TrimEnd('\r')).ToArray();
	}
}
