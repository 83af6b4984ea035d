/*
 * Checks the play-time statistic: a save seeds the total seconds, scripted launches run the game,
 * and the label text is read back, across relaunches of the same save too.
 */
using CodeStage.AntiCheat.ObscuredTypes;

public class StatisticsTest
{
	const string Time = "show Text_Stat_total_time_in_game";

	[Fact]
	public void StatisticsRefreshEveryFiveSecondsAndProgressIsSavedEveryTwoSeconds()
	{
		Play play = new Play();
		play.PastTutorial();
		// 3595 seconds is five short of an hour, so the label reads 59:55 first and 01:00:00 after
		// the next refresh.
		play.Save(() => ObscuredPrefs.SetDouble("Stat_Value_Total_Time_In_Game", 3595));
		string first = play.Run("click Button_Open_Inventory OpenPanel;click Tab_Statistics ClickTab;wait 4.5;" + Time + ";wait 1.2");
		string[] times = Play.All(first, "Text_Stat_total_time_in_game");
		Assert.Contains("\"Time in game: 59:55\"", times[1]);
		Assert.Equal("Time in game: 01:00:00", times[2]);

		// The 1.9-second run ends before a save, so the next launch still reads 59:59.
		Assert.Contains("\"Time in game: 59:59\"", Play.Last(play.Run("wait 1.9;" + Time), "Text_Stat_total_time_in_game"));
		Assert.Contains("\"Time in game: 59:59\"", Play.Last(play.Run(Time), "Text_Stat_total_time_in_game"));
	}

	[Fact]
	public void PlayTimeShowsDaysFromADayOn()
	{
		Play play = new Play();
		play.PastTutorial();
		// 90061 = 86400 + 3600 + 60 + 1 seconds, one of each unit.
		play.Save(() => ObscuredPrefs.SetDouble("Stat_Value_Total_Time_In_Game", 90061));
		Assert.Contains("\"Time in game: 01:01:01:01\"", play.Run(Time));
	}
}
