/*
 * Checks how windows stack over each other: which buttons an open window covers, how tabs and
 * settings menus switch pages, how Escape closes the top window before it opens the exit dialog,
 * and that an open window stops the monster's strikes and takes the taps aimed at the monster.
 */
using CodeStage.AntiCheat.ObscuredTypes;

public class PanelsTest
{
	/// <summary>
	/// Keeps the part before the first comma of a show line, its shown or hidden state.
	/// </summary>
	static string State(string shown) { return shown.Split(',')[0]; }

	[Fact]
	public void WindowsTabsAndTheMenuSwitchAndEscapeClosesTheTopWindowThenOpensTheExitDialog()
	{
		Play play = new Play();
		play.PastTutorial();
		play.Save(() => { StorehouseTest.Put(0, "Weapon", 1, 3, 7, 0); ObscuredPrefs.SetInt("Warehouse_Have", 1); });
		string output = play.Run("wait 0.1;show Panel_Start;show Panel_Start_Hint;click Button_Open_Inventory OpenPanel;click Tab_Skills ClickTab;show Page_Skills;show Page_Inventory;"
			+ "click Tab_Settings ClickTab;click Menu_Sound ClickButtonMenu;show Page_Sound;show Page_Language;show Menu_Language;click Button_NewCraft OpenPanel;"
			+ "click Tab_Inventory ClickTab;click Warehouse_List[0] ShowInfoItem;click Button_Break_Item OpenPanel;click Tab_Skills ClickTab;"
			+ "key Escape;show Window_Break;show Window_Inventory;key Escape;show Window_Inventory;key Escape;show Panel_ExitTheGame;click Button_Exit_Yes ExitGame;show Button_Exit_No");
		// The storehouse lies over the forge's button, and the break window over the storehouse.
		Assert.Contains("Button_NewCraft is not pressable", output);
		Assert.Contains("Tab_Skills is not pressable", output);
		Assert.Equal("hidden", State(Play.Last(output, "Panel_Start")));
		Assert.Equal("hidden", State(Play.Last(output, "Panel_Start_Hint")));
		Assert.Equal("shown", State(Play.Last(output, "Page_Skills")));
		Assert.Equal("hidden", State(Play.Last(output, "Page_Inventory")));
		Assert.Equal("shown", State(Play.Last(output, "Page_Sound")));
		Assert.Equal("hidden", State(Play.Last(output, "Page_Language")));
		Assert.StartsWith("shown, sprite Button_1", Play.Last(output, "Menu_Language"));
		Assert.Equal("hidden", State(Play.Last(output, "Window_Break")));
		// The first Escape closes the break window, the second the storehouse, and the third opens
		// the exit dialog.
		Assert.Equal(new[] { "shown", "hidden" }, Play.All(output, "Window_Inventory").Select(State));
		Assert.Equal("shown", State(Play.Last(output, "Panel_ExitTheGame")));
		// Exit_Yes quits and the run stops at once, so the last show prints no Button_Exit_No
		// line.
		Assert.Contains("Quit", output);
		Assert.Null(Play.Last(output, "Button_Exit_No"));
	}

	[Fact]
	public void TheMonsterDoesNotStrikeWhileARootWindowOrTheExitDialogIsOpenAndTapsHitTheWindow()
	{
		Play play = new Play();
		play.PastTutorial();
		play.Save(() => { ObscuredPrefs.SetInt("LocationComplete", 1); BattleTest.SureHit(1); });
		string output = play.Run("wait 4;show Player_HP_Slider;click Button_Open_Inventory OpenPanel;tap Monster_Click_Button;wait 6;show Player_HP_Slider;"
			+ "click Button_Close_Inventory ClosePanel;wait 3.1;show Player_HP_Slider;key Escape;tap Monster_Click_Button;wait 6;show Player_HP_Slider;"
			+ "click Button_Exit_No ClosePanel;wait 3.1;show Player_HP_Slider;tap Monster_Click_Button");
		// The slider drops by 0.1 per strike: it holds at 0.9 and at 0.8 through each six seconds
		// with a window open, and drops after each 3.1 seconds with none.
		Assert.Equal(new[] { "0.9", "0.9", "0.8", "0.8", "0.7" }, Play.All(output, "Player_HP_Slider").Select(s => s.Split("value ")[1]));
		// Only the tap with no window open reaches the monster.
		Assert.Equal(new[] { "10", "9" }, Play.All(output, "Text_Enemy_HP").Select(s => s.Split(' ')[0]));
	}

	[Fact]
	public void EscapeDuringTheTutorialOnlyTogglesTheExitDialog()
	{
		string output = new Play().Run("wait 1;key Escape;show Panel_ExitTheGame;key Escape;show Panel_ExitTheGame");
		Assert.Equal(new[] { "shown", "hidden" }, Play.All(output, "Panel_ExitTheGame").Select(State));
	}
}
