/*
 * Checks a first launch and a later one: the first makes a player id and opens the tutorial in the
 * system's language, and the next restores the id and a saved name, level, gold and location.
 */
using CodeStage.AntiCheat.ObscuredTypes;

public class LaunchTest
{
	[Fact]
	public void FirstLaunchMakesAnIdAndOpensTheTutorialThenALaterLaunchRestoresTheSave()
	{
		Play play = new Play();
		string first = play.Run("wait 3;show");
		string id = Play.Last(first, "Text_player_id");
		// The id must be a positive whole number with no leading zero.
		Assert.Matches("^id: [1-9][0-9]*$", id);
		Assert.Equal("Hey, traveler! Wait a moment!", Play.Last(first, "Text_story_right"));

		play.PastTutorial(1234);
		play.Save(() =>
		{
			ObscuredPrefs.SetString("PlayerName", "Bob");
			ObscuredPrefs.SetInt("Level", 3);
			ObscuredPrefs.SetInt("CurrentLocation", 5);
			ObscuredPrefs.SetInt("LocationComplete", 4);
		});
		string second = play.Run("wait 3;show");
		Assert.Equal(id, Play.Last(second, "Text_player_id"));
		// The saved 1234 gold prints with a thousands separator.
		Assert.Equal("1,234", Play.Last(second, "Text_Gold"));
		Assert.Equal("3 - Bob", Play.Last(second, "Text_Level_And_Name"));
		Assert.Equal("5", Play.Last(second, "Loc_Scene[2]/Text_Level"));
		Assert.Equal("27.0 сек", Play.Last(second, "Text_Timer_Boss"));
		Assert.StartsWith("1,056", Play.Last(second, "Text_Enemy_HP"));
		Assert.NotNull(Play.Last(second, "NameEnemy"));
	}

	[Fact]
	public void TheLanguageFollowsTheSystemLanguageOnTheFirstLaunch()
	{
		Assert.Equal("Эй, путник! Постой!", Play.All(new Play().Run("wait 3", "ru_RU.UTF-8"), "Text_story_right").First());
	}
}
