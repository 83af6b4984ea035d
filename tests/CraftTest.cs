using CodeStage.AntiCheat.ObscuredTypes;

public class CraftTest
{
	const string Open = "click Button_NewCraft OpenPanel;", Plus = "click Button_Plus Change_value_ToCraft;", Minus = "click Button_Minus Change_value_ToCraft;";
	/// <summary>
	/// Done takes two clicks: Button_DoneCraft opens a panel, and Button_GetCraft_DoneCraft closes
	/// it, after which the storehouse checks below find the pieces there.
	/// </summary>
	const string Begin = "click Button_BeginCraft BeginCraft;", Tap = "tap Craft_Click_Button;", Done = "click Button_DoneCraft OpenPanel;click Button_GetCraft_DoneCraft ClosePanel;";

	/// <summary>A save past the tutorial with the given gold and more saved ints (forge skills, levels, counts).</summary>
	static Play Forge(double gold, params (string key, int value)[] ints)
	{
		Play play = new Play();
		play.PastTutorial(gold);
		// Each given pair is written with ObscuredPrefs.SetInt after PastTutorial; with no pairs
		// the save is just what PastTutorial left.
		play.Save(() => { foreach (var (key, value) in ints) ObscuredPrefs.SetInt(key, value); });
		return play;
	}

	static string Repeat(string command, int times) { return string.Concat(Enumerable.Repeat(command, times)); }

	[Fact]
	public void TwoSwordsAreBoughtForgedByTapsAndLandInTheStorehouse()
	{
		// Skill 2 at 99: each tap on the forge adds 100 to a weapon.
		string output = Forge(100, ("Skill_Level_2", 99)).Run(Open + Plus + Begin + Tap + Tap + Done
			+ "click Button_Open_Inventory OpenPanel;click Warehouse_List[1] ShowInfoItem");
		// Two swords at 5 gold each: the label shows 100 gold against a cost of 10, and 100 - 10
		// leaves the 90 checked next.
		Assert.Equal("100 / 10", Play.Last(output, "Text_Craft_NeedGoldToCraft"));
		Assert.Equal("Damage: 5 - 12", Play.Last(output, "Text_Craft_Attrib_1"));
		Assert.Equal("90", Play.Last(output, "Text_Gold"));
		// Two pieces need 200 in all; the label is read at 0 and then at 100, after the first tap.
		Assert.Equal(new[] { "0 / 200", "100 / 200" }, Play.All(output, "Text_Craft_Progress"));
		// Both swords land in a storehouse of 12 places, and the second entry opens as a Rusty
		// Sword of any of the five qualities.
		Assert.Equal("Storehouse: 2 / 12", Play.Last(output, "Text_Warehouse_Value"));
		Assert.Equal("Rusty Sword", Play.Last(output, "Inv_Text_NameItem"));
		Assert.Contains(Play.Last(output, "Inv_Text_QulityItem"), new[] { "Crude", "Common", "Good", "Excellent", "Masterwork" });
	}

	[Fact]
	public void TheQuantityStaysBetweenOneAndTenWithinGoldAndStorehouseRoom()
	{
		// 12 gold buys two swords of 5: Plus stops at 2, Minus at 1.
		Assert.Equal(new[] { "1", "2", "1" }, Play.All(Forge(12).Run(Open + Repeat(Plus, 3) + Repeat(Minus, 3)), "Text_ValueToCraft"));
		// 1000 gold would pay for 200 swords, so ten is the cap: nine Plus clicks reach it and the
		// last three change nothing.
		Assert.Equal("10", Play.All(Forge(1000).Run(Open + Repeat(Plus, 12)), "Text_ValueToCraft").Last());

		// 10 of 12 places taken: the third piece has no room and the count turns red.
		string full = Forge(1000, ("Warehouse_Have", 10)).Run(Open + Repeat(Plus, 3) + "show Text_Craft_Warehouse_check");
		Assert.Equal(new[] { "1", "2" }, Play.All(full, "Text_ValueToCraft"));
		// The quantity stops at 2, the free room, and the room label turns red, with 0.4 in green
		// and blue.
		Assert.Contains("text \"10 / 12\", sprite , colour RGBA(1, 1, 1, 1), text colour RGBA(1, 0.4, 0.4, 1)", full);

		// Too little gold for one: nothing to forge, the cost in red, Begin not pressable.
		string poor = Forge(3).Run(Open + "show Text_Craft_NeedGoldToCraft;" + Begin);
		Assert.Equal("0", Play.Last(poor, "Text_ValueToCraft"));
		Assert.Contains("text \"3 / 5\", sprite , colour RGBA(1, 1, 1, 1), text colour RGBA(1, 0.4, 0.4, 1)", poor);
		Assert.Contains("Button_BeginCraft is not pressable", poor);
	}

	[Fact]
	public void ALockedRarityShowsItsProgressAndTenPiecesOfTheTopRarityOpenIt()
	{
		// Curr_Exp_Craft_Weapon at 8 leaves slot 1 locked at 8 of 10; forging two swords from slot
		// 0 adds 2 and reaches 10, which opens it.
		string output = Forge(1000, ("Skill_Level_2", 999), ("Curr_Exp_Craft_Weapon", 8)).Run(Open + "click Craft_Slot_Weapon[1] SelectRare;"
			+ "show Button_BeginCraft;show Text_Progress_Craft;click Craft_Slot_Weapon[0] SelectRare;" + Plus + Begin + Tap + Done + Open
			+ "click Craft_Slot_Weapon[1] SelectRare;show Button_BeginCraft;show Craft_Slot_Weapon[2]");
		Assert.Contains("Button_BeginCraft: hidden", output);
		Assert.Contains("Text_Progress_Craft: shown, text \"8/10\"", output);
		Assert.Equal("Iron Dagger", Play.Last(output, "Text_Craft_Name"));
		// 990 is the 1000 gold minus the 10 paid for the two swords from slot 0.
		Assert.Equal("990 / 100", Play.Last(output, "Text_Craft_NeedGoldToCraft"));
		Assert.Contains("Button_BeginCraft: shown, sprite Button_1", output);
		Assert.Contains("Craft_Slot_Weapon[2]: shown", output);

		// The last of the 20 rarities opens too.
		Play top = Forge(0, ("Level_Craft_Ring", 19), ("Curr_Exp_Craft_Ring", 9), ("Skill_Level_8", 2000000000));
		top.Save(() => ObscuredPrefs.SetDouble("Gold", 1e37));
		string last = top.Run(Open + "click Craft_Tab_Ring SelectCraft;click Craft_Slot_Ring[18] SelectRare;" + Begin + Tap + Done + Open
			+ "click Craft_Tab_Ring SelectCraft;click Craft_Slot_Ring[19] SelectRare");
		Assert.Equal("Ring of Legends", Play.Last(last, "Text_Craft_Name"));
	}

	[Fact]
	public void CancellingRefundsHalfOfTheCostAndClearsTheForge()
	{
		string output = Forge(100).Run(Open + Plus + Begin + Tap + "click Button_Cancel_Craft CalculateCancelCraft;click Button_Cancel_Craft OpenPanel;"
			+ "click Button_Yes_Cancel_Craft CancelCraft;click Button_Yes_Cancel_Craft ClosePanel;show Window_Cancel_Craft;show Panel_Craft;show Button_NewCraft");
		// Two swords cost 10; half of it, 5, comes back, so gold reads 100, then 90 after paying,
		// then 95 after cancelling.
		Assert.Equal("5", Play.Last(output, "Text_Gold_ForCancelCraft"));
		Assert.Equal(new[] { "100", "90", "95" }, Play.All(output, "Text_Gold"));
		Assert.Contains("Window_Cancel_Craft: hidden", output);
		Assert.Contains("Panel_Craft: hidden", output);
		Assert.Contains("Button_NewCraft: shown", output);
	}

	[Fact]
	public void ARunningCraftComesBackAfterARestartUnfinishedOrFinished()
	{
		Play play = Forge(100, ("Skill_Level_2", 99));
		play.Run(Open + Plus + Begin + Tap + "wait 2.5");
		string unfinished = play.Run("wait 0.1;" + Tap + "show Craft_Click_Button");
		// The relaunched forge still holds 100 of 200, and the one tap after the restore fills the
		// rest and hides the tap button.
		Assert.Equal("100 / 200", Play.Last(unfinished, "Text_Craft_Progress"));
		Assert.Equal("Rusty Sword (x2)", Play.Last(unfinished, "Text_Name_Item_Craft"));
		Assert.Contains("Craft_Click_Button: hidden", unfinished);

		// A third launch finds the finished craft still in the forge, so Button_NewCraft is
		// hidden, and Done then brings both swords to the storehouse.
		string finished = play.Run("show Button_NewCraft;" + Done + "click Button_Open_Inventory OpenPanel");
		Assert.Contains("Button_NewCraft: hidden", finished);
		Assert.Equal("Storehouse: 2 / 12", Play.Last(finished, "Text_Warehouse_Value"));
	}

	[Fact]
	public void AutoCraftFillsTheForgeBySkillOneLevelEachSecond()
	{
		// No taps here: with Skill_Level_1 at 40 the one-piece craft of 100 is read at 1 and then
		// 41, a step of 40, and Done shows within 2.6 s in all.
		string output = Forge(100, ("Skill_Level_1", 40)).Run(Open + Begin + "wait 1;wait 1.6;show Button_DoneCraft");
		Assert.Equal(new[] { "1 / 100", "41 / 100" }, Play.All(output, "Text_Craft_Progress"));
		Assert.Contains("Button_DoneCraft: shown", output);
	}
}
