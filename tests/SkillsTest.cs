using CodeStage.AntiCheat.ObscuredTypes;

public class SkillsTest
{
	const string SkillsPage = "wait 0.1;click Button_Open_Inventory OpenPanel;click Tab_Skills ClickTab;";

	/// <summary>A save past the tutorial with 5,000 gold, a player level, free points and (skill number, level) pairs.</summary>
	static Play Saved(int level, int points, params (int Skill, int Level)[] skills)
	{
		Play play = new Play();
		play.PastTutorial(5000);
		play.Save(() =>
		{
			ObscuredPrefs.SetInt("Level", level);
			ObscuredPrefs.SetInt("FreePointSkill", points);
			foreach ((int Skill, int Level) s in skills) ObscuredPrefs.SetInt("Skill_Level_" + s.Skill, s.Level);
		});
		return play;
	}

	static string Upgrade(int skill) { return "click Skills_List[" + (skill - 1) + "] Select;click Button_Upgrade_Skill UpgradeSkill;"; }

	[Fact]
	public void ASkillShowsItsEffectAndNextLevelAndUpgradingSpendsAPoint()
	{
		Play play = Saved(5, 1);
		string output = play.Run(SkillsPage + Upgrade(9) + "click Button_Upgrade_Skill UpgradeSkill;show Button_Upgrade_Skill");
		Assert.Contains("Text_Name_SelectedSkill: Auto Damage", output);
		Assert.Contains("Text_Info_SelectedSkill: Deals 0% of your tap damage every second", output);
		Assert.Equal("Deals 5% of your tap damage every second", Play.Last(output, "Text_Info_SelectedSkill"));
		Assert.Equal("Next level: 10% per second", Play.Last(output, "Text_Info_Skil_NextLevel"));
		Assert.Equal("Ур. [b]1", Play.Last(output, "Skills_List[8]/text_level"));
		// The point is spent: the button goes inactive and a second press changes nothing.
		Assert.Equal("Skill points: [00FF00FF]0", Play.Last(output, "Text_Free_Point_Skill"));
		Assert.StartsWith("shown, sprite Innactive_Button_1", Play.Last(output, "Button_Upgrade_Skill"));
		Assert.Single(output.Split('\n'), l => l.StartsWith("Skills_List[8]/text_level"));

		Assert.Contains("text \"Ур. [b]1\"", play.Run("wait 0.1;show Skills_List[8]/text_level"));
	}

	[Fact]
	public void AWatchedVideoGivesASkillPointShownAtOnce()
	{
		string output = Saved(5, 0).Run(SkillsPage + "click Skills_List[0] Select;show Button_Upgrade_Skill;click Skills_List[8] Select;click ShowAd_Button ShowVideo;show Button_Upgrade_Skill");
		// Auto-craft, with the forge skills below it, stays shut with no point as well.
		Assert.StartsWith("shown, not pressable", Play.All(output, "Button_Upgrade_Skill")[0]);
		Assert.Contains("Ad: rewarded video shown", output);
		Assert.Equal("Skill points: [00FF00FF]1", Play.Last(output, "Text_Free_Point_Skill"));
		Assert.StartsWith("shown, sprite Button_1", Play.Last(output, "Button_Upgrade_Skill"));
	}

	[Fact]
	public void TheVideoButtonIsDeadWhileNoAdIsReady()
	{
		Play play = Saved(5, 0);
		Environment.SetEnvironmentVariable("ADS_READY", "0");
		try
		{
			string output = play.Run(SkillsPage + "click ShowAd_Button ShowVideo");
			Assert.Contains("ShowAd_Button is not pressable", output);
			Assert.DoesNotContain("Ad: rewarded video", output);
		}
		finally
		{
			Environment.SetEnvironmentVariable("ADS_READY", null);
		}
	}

	[Fact]
	public void ASkillStopsAtThePlayersLevelAndAtItsMaxLevelWhileMaxLevelZeroHasNoCap()
	{
		string output = Saved(30, 3, (9, 29), (12, 19), (13, 25)).Run(SkillsPage + Upgrade(9) + "click Button_Upgrade_Skill UpgradeSkill;"
			+ Upgrade(12) + "show Text_Skill_Need_Auto;click Button_Upgrade_Skill UpgradeSkill;click Skills_List[12] Select;show Button_Upgrade_Skill");
		// Skill 9 reaches the player's level 30 and no further.
		Assert.Equal("Ур. [b]30", Play.Last(output, "Skills_List[8]/text_level"));
		Assert.Contains("Text_Skill_Need_Auto: [FF8181FF]Requires character level 31[-]", output);
		// Skill 12 reaches its MaxLevel 20: the next level line says so and the requirement is cleared.
		Assert.Equal("Ур. [b]20", Play.Last(output, "Skills_List[11]/text_level"));
		Assert.Contains("Text_Info_Skil_NextLevel: Maximum level reached", output);
		Assert.Contains("Text_Skill_Need_Auto: shown, text \"\"", output);
		Assert.Equal(2, output.Split('\n').Count(l => l.StartsWith("Button_Upgrade_Skill is not pressable")));
		Assert.Equal("Skill points: [00FF00FF]1", Play.Last(output, "Text_Free_Point_Skill"));
		// Skill 13 (MaxLevel 0) below the player's level stays open.
		Assert.Equal("[00FF00FF]Requires character level 26[-]", Play.Last(output, "Text_Skill_Need_Auto"));
		Assert.StartsWith("shown, sprite Button_1", Play.Last(output, "Button_Upgrade_Skill"));
	}

	[Fact]
	public void AutoCraftWaitsUntilEveryForgeSkillIsAboveItThenWorksTheForge()
	{
		string output = Saved(5, 2, (3, 1), (4, 1), (5, 1), (6, 1), (7, 1), (8, 1)).Run(SkillsPage + Upgrade(1) + Upgrade(2) + Upgrade(1)
			+ "click Button_Close_Inventory ClosePanel;click Button_NewCraft OpenPanel;click Craft_Slot_Weapon[0] SelectRare;click Button_BeginCraft BeginCraft;wait 2");
		Assert.Contains("level 1 or higher:\n[FF8181FF]Weapon[-], [00FF00FF]Armor[-]", output);
		Assert.Contains("Button_Upgrade_Skill is not pressable", output);
		Assert.Contains("level 1 or higher:\n[00FF00FF]Weapon[-], [00FF00FF]Armor[-], [00FF00FF]Helmet[-], [00FF00FF]Shield[-], [00FF00FF]Boots[-], [00FF00FF]Necklace[-], [00FF00FF]Ring[-]", output);
		Assert.Equal("Ур. [b]1", Play.Last(output, "Skills_List[0]/text_level"));
		Assert.Contains("level 2 or higher:\n[FF8181FF]Weapon[-], [FF8181FF]Armor[-]", output);
		// Auto-craft level 1 fills the forge by 1 a second.
		Assert.Equal("2 / 100", Play.Last(output, "Text_Craft_Progress"));
	}

	[Fact]
	public void UpgradedIdleDamageGoldAndHealingTakeEffectAtOnce()
	{
		Play play = Saved(30, 3, (9, 19), (10, 19), (11, 4));
		play.Save(() => ObscuredPrefs.SetInt("LocationComplete", 1));
		string output = play.Run(SkillsPage + Upgrade(9) + Upgrade(10) + Upgrade(11) + "click Button_Close_Inventory ClosePanel;wait 10.5;show Player_HP_Slider");
		// Skill 9 at 20 deals 100% of the tap damage (1) a second: the 10 hp monster falls within 10.5 s,
		// and skill 10 at 20 doubles its gold (1).
		Assert.Equal("5,002", Play.Last(output, "Text_Gold"));
		// The monster strikes every 3 s for 1; skill 11 at 5 heals 1 hp a second back to full.
		Assert.Contains("/Attack", output);
		Assert.EndsWith("value 1", Play.Last(output, "Player_HP_Slider"));
	}
}
