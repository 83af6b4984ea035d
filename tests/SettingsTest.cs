/*
 * Checks the settings tab: the language, graphics, music and sound chosen there and kept for the
 * next launch, the random music list and the click sound, the graphics buttons and the effects,
 * and the reset that wipes the save and starts the tutorial again.
 */
using CodeStage.AntiCheat.ObscuredTypes;

public class SettingsTest
{
	const string Settings = "click Button_Open_Inventory OpenPanel;click Tab_Settings ClickTab;";

	[Fact]
	public void LanguageGraphicsMusicAndSoundAreChosenInTheSettingsAndKeptForTheNextLaunch()
	{
		Play play = new Play();
		play.PastTutorial();
		string first = play.Run(Settings + "click Icon_Russian Language_Rus;click Menu_Graphics ClickButtonMenu;click Button_Graphic_Min Setting_Quality_Min;"
			+ "click Menu_Sound ClickButtonMenu;click Button_Music_Off Music_Off;click Button_Sound_Off Sound_Off");
		Assert.Equal("Ржавый меч", Play.Last(first, "Text_Name_Item_Craft"));
		Assert.Matches(@"^\p{IsCyrillic}", Play.Last(first, "NameEnemy"));

		// This Run is a new launch; the DoesNotContain checks below then cover its 30 seconds of
		// play with music and sound off.
		string next = play.Run("wait 30;" + Settings + "show Button_Graphic_Min;show Effects;show Button_Music_Off;show Button_Sound_Off;"
			+ "click Button_Ger_Language Ger_Language;key Escape");
		// The first name printed in the new launch is still Russian; German comes only after
		// Ger_Language.
		Assert.Equal("Ржавый меч", Play.All(next, "Text_Name_Item_Craft")[0]);
		Assert.Equal("Rostiges Schwert", Play.Last(next, "Text_Name_Item_Craft"));
		// Button_2 is the sprite of the chosen option, Button_1 that of the others.
		Assert.Contains("sprite Button_2", Play.Last(next, "Button_Graphic_Min"));
		Assert.StartsWith("hidden", Play.Last(next, "Effects"));
		Assert.Contains("sprite Button_2", Play.Last(next, "Button_Music_Off"));
		Assert.Contains("sprite Button_2", Play.Last(next, "Button_Sound_Off"));
		Assert.DoesNotContain("Sound: Music_List", next);
		Assert.DoesNotContain("Sound: Sound_Click_UI", next);
	}

	[Fact]
	public void MusicPlaysRandomTracksNeverTheSameTwiceInARowAndTheClickSoundPlaysWithSoundOn()
	{
		Play play = new Play();
		play.PastTutorial();
		string output = play.Run("wait 200;key Escape");
		string[] tracks = output.Split('\n').Where(l => l.StartsWith("Sound: Music_List")).ToArray();
		// 200 seconds must hold at least nine tracks, and each must differ from the one just
		// before it.
		Assert.True(tracks.Length >= 9);
		for (int i = 1; i < tracks.Length; i++) Assert.NotEqual(tracks[i - 1], tracks[i]);
		Assert.Contains("Sound: Sound_Click_UI", output);
	}

	[Fact]
	public void EachGraphicsLevelMarksOnlyItsButtonAndMaxAloneShowsTheEffects()
	{
		Play play = new Play();
		play.PastTutorial();
		string output = play.Run(Settings + "click Menu_Graphics ClickButtonMenu;click Button_Graphic_Middle Setting_Quality_Middle;show Effects;show Button_Graphic_Max;"
			+ "click Button_Graphic_Max Setting_Quality_Max;show Effects;show Button_Graphic_Middle");
		Assert.Equal(new[] { "hidden", "shown" }, Play.All(output, "Effects").Select(s => s.Split(',')[0]));
		Assert.StartsWith("shown, sprite Button_1", Play.Last(output, "Button_Graphic_Max"));
		Assert.StartsWith("shown, sprite Button_1", Play.Last(output, "Button_Graphic_Middle"));
	}

	[Fact]
	public void ResetWipesTheSaveAndOpensTheTutorialsStartAndWhatIsPlayedAfterIsKept()
	{
		Play play = new Play();
		play.PastTutorial(1234);
		play.Save(() => ObscuredPrefs.SetInt("Level", 7));
		// Builds n tutorial clicks, each followed by 0.6 s, joined by semicolons with none at the
		// end, so the caller adds its own.
		Func<int, string> next = n => string.Join(";", Enumerable.Repeat("click Tutorial_Panel NextStep;wait 0.6", n));
		string output = play.Run(Settings + "click Menu_About ClickButtonMenu;click Button_Reset Reset;wait 2;" + next(9)
			+ ";type Text_Input_Name Ann;click Button_Ok_Name SaveName;wait 0.6;" + next(7) + ";"
			+ string.Join(";", Enumerable.Repeat("tap Monster_Click_Button;wait 0.05", 60)) + ";wait 2");
		// Reset turns the saved 1234 gold to 0 and the level and name to 1 - Player.
		Assert.Equal(new[] { "1,234", "0" }, Play.All(output, "Text_Gold").Take(2));
		Assert.Contains("1 - Player", Play.All(output, "Text_Level_And_Name"));
		Assert.Equal("Hey, traveler! Wait a moment!", Play.All(output, "Text_story_right")[0]);
		string gold = Play.Last(output, "Text_Gold");
		string kills = Play.Last(output, "Text_NeedKill");
		// The 60 taps earn gold after the reset; that gold, the name Ann and the kill count must
		// all come back on the next launch.
		Assert.NotEqual("0", gold);

		string relaunch = play.Run("wait 1");
		Assert.Equal("1 - Ann", Play.Last(relaunch, "Text_Level_And_Name"));
		Assert.Equal(gold, Play.Last(relaunch, "Text_Gold"));
		Assert.Equal(kills, Play.Last(relaunch, "Text_NeedKill"));
	}
}
