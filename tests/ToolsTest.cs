/*
 * Covers the about-menu link and mail buttons, the frame-rate label, speed-hack detection under a
 * sped-up wall clock, and the log file. Each test launches the game with a command script and
 * reads its printed output, or the log in the play's data folder.
 */
using CodeStage.AntiCheat.ObscuredTypes;

public class ToolsTest
{
	const string About = "click Button_Open_Inventory OpenPanel;click Tab_Settings ClickTab;click Menu_About ClickButtonMenu;";

	[Fact]
	public void LinkButtonsOpenTheirAddressesAndTheMailCarriesTheDeviceAndPlayerId()
	{
		Play play = new Play();
		play.PastTutorial();
		// Each link click prints the address it opens as an Open URL line.
		string output = play.Run("wait 1;" + About + "click Button_Links VK_Group;click Button_Links Otziv_now;click Button_Mail SendEmail");
		Assert.Contains("Open URL: https://community.example/group\n", output);
		Assert.Contains("Open URL: market://details?id=com.ElsaRex.tapcraft\n", output);
		// The mail address is percent-encoded in the printed line, so it is unescaped before its
		// subject and body are checked.
		string mail = Uri.UnescapeDataString(Play.Last(output, "Open URL"));
		Assert.StartsWith("mailto:feedback@mail.example?subject=Tap Craft 1.0.0&body=Text:", mail);
		Assert.Contains("deviceModel PC \n operatingSystem ", mail);
		// The body holds the player id as Text_player_id shows it, with its colons removed.
		Assert.Contains("\n " + Play.Last(output, "Text_player_id").Replace(":", "") + " \n", mail);
	}

	[Fact]
	public void TheFpsLabelShowsTheFrameRate()
	{
		Assert.Equal("FPS: 60.00", Play.Last(new Play().Run("wait 1"), "GUI"));
	}

	[FaketimeFact]
	public void ASpedUpWallClockShowsTheCheatPanelAndStopsAttacksPlayTimeAndSaving()
	{
		Play play = new Play();
		play.PastTutorial();
		play.Save(() => ObscuredPrefs.SetInt("LocationComplete", 1));
		// faketime runs the game with its wall clock four times fast while the monotonic clock
		// stays real, so the two disagree; the HP bar is printed twice, ten seconds apart.
		string output = play.Run("wait 1;sleep 1.5;wait 20;show Panel_CheatDetected;show Player_HP_Slider;wait 10;show Player_HP_Slider", "en_US.UTF-8",
			"env", "FAKETIME_DONT_FAKE_MONOTONIC=1", "faketime", "-f", "+0 x4");
		Assert.StartsWith("shown", Play.Last(output, "Panel_CheatDetected"));
		string[] hp = output.Split('\n').Where(l => l.StartsWith("Player_HP_Slider")).ToArray();
		// Equal readings mean no attack landed in those ten seconds.
		Assert.Equal(hp[0], hp[1]);

		// The next launch, at normal speed, shows the play time saved before the cheat and never trips.
		string next = play.Run("wait 0.1;click Button_Open_Inventory OpenPanel;click Tab_Statistics ClickTab;click Button_Close_Inventory ClosePanel;wait 20;show Panel_CheatDetected");
		// Only a few seconds were saved before detection, so the minutes stay at 00 and the
		// seconds below 20.
		Assert.Matches("^Time in game: 00:[01][0-9]$", Play.Last(next, "Text_Stat_total_time_in_game"));
		Assert.StartsWith("hidden", Play.Last(next, "Panel_CheatDetected"));
	}

	[Fact]
	public void TheLogIsWrittenToTheDataFolderFromTheLoaderScene()
	{
		Play play = new Play();
		play.Run("wait 1");
		string[] log = File.ReadAllLines(Path.Combine(play.Data, "log.txt"));
		Assert.EndsWith("Log started", log[0]);
		Assert.Contains(log, l => l.EndsWith(" Ad: GoogleMobileAd initialised"));
		Assert.Contains(log, l => l.Contains(" Sound: Music_List["));
	}
}

/// <summary>A fact that runs only where Debian's faketime is installed.</summary>
public class FaketimeFactAttribute : FactAttribute
{
	public FaketimeFactAttribute()
	{
		// Setting Skip makes xUnit report the fact as skipped instead of running it.
		if (!File.Exists("/usr/bin/faketime")) Skip = "faketime is not installed (apt-get install faketime): the speed-hack test needs it";
	}
}
