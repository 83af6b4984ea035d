public class LaunchTest
{
	[Fact]
	public void FirstLaunchMakesAnIdAndOpensTheTutorialThenALaterLaunchRestoresTheSave()
	{
		Play play = new Play();
		string first = play.Run("wait 3;show");
		string id = Play.Last(first, "Text_player_id");
		Assert.Matches("^id: [1-9][0-9]*$", id);
		Assert.Equal("Hey, traveler! Wait a moment!", Play.Last(first, "Text_story_right"));

		play.Save(() => CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetDouble("Gold", 1234));
		string second = play.Run("wait 3;show");
		Assert.Equal(id, Play.Last(second, "Text_player_id"));
		Assert.Equal("1,234", Play.Last(second, "Text_Gold"));
	}

	[Fact]
	public void TheLanguageFollowsTheSystemLanguageOnTheFirstLaunch()
	{
		Assert.Equal("Text_story_right: Эй, путник! Постой!", new Play().Run("wait 3", "ru_RU.UTF-8").Split('\n').First(l => l.StartsWith("Text_story_right")).TrimEnd('\r'));
	}
}
