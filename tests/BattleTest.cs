// Jobs 3 to 6: tapping the monster, locations, monster attacks with death and return, idle damage and healing.
// The rolls are driven by saved equipment: a weapon rarity of 30 puts the hit chance at 100 %, a necklace
// crit chance of 100 crits every hit, a shield rarity of 68 blocks every attack.
using System.Globalization;
using System.Text.RegularExpressions;
using CodeStage.AntiCheat.ObscuredTypes;

public class BattleTest
{
	const string Tap = "tap Monster_Click_Button";

	/// <summary>A save past the tutorial with the given values written over it.</summary>
	static Play Ready(Action save)
	{
		Play play = new Play();
		play.PastTutorial();
		play.Save(save);
		return play;
	}

	/// <summary>A worn weapon of this click damage that never misses.</summary>
	internal static void SureHit(double damage)
	{
		ObscuredPrefs.SetBool("Slot_Weapon_isEquiped", true);
		ObscuredPrefs.SetInt("Slot_Weapon_Rare", 30);
		ObscuredPrefs.SetDouble("Slot_Weapon_Attrib_1", damage);
	}

	static void At(int location, int cleared)
	{
		ObscuredPrefs.SetInt("CurrentLocation", location);
		ObscuredPrefs.SetInt("LocationComplete", cleared);
		ObscuredPrefs.SetInt("MaxLevel", cleared);
	}

	static void Set(string key, int value) { ObscuredPrefs.SetInt(key, value); }

	/// <summary>The text a `show NAME` printed last.</summary>
	static string Text(string output, string name) { return Regex.Match(Play.Last(output, name), "text \"([^\"]*)\"").Groups[1].Value; }

	/// <summary>The slider value a `show NAME` printed last.</summary>
	static double Value(string output, string name) { return double.Parse(Regex.Match(Play.Last(output, name), @"value (-?[\d.]+)").Groups[1].Value, CultureInfo.InvariantCulture); }

	/// <summary>The hit points in a monster's hp label.</summary>
	static double Hp(string label) { return double.Parse(Regex.Match(label, @"^[\d,]+(?=\s+HP$)").Value.Replace(",", ""), CultureInfo.InvariantCulture); }

	static int Count(string output, string line) { return output.Split('\n').Count(l => l.TrimEnd('\r') == line); }

	// Job 3: tapping the monster.

	[Fact]
	public void TapsHitAndGiveExperienceAndAKillPaysGoldCountsAndBringsAnotherMonster()
	{
		Play play = Ready(() => { SureHit(5); Set("CurrentExp", 998); });
		string o = play.Run("wait 1;" + Tap + ";show Damage_info[0];show HP_Monster;show Exp_Progress;" + Tap + ";wait 0.7;wait 5;show Text_Free_Point_Skill;show Text_Stat_kill_monster");
		Assert.Equal("5", Text(o, "Damage_info[0]"));
		Assert.Contains("text colour RGBA(1, 1, 1, 1)", Play.Last(o, "Damage_info[0]"));
		Assert.Contains("Text_Enemy_HP: 5 ", o);
		Assert.Equal(0.5, Value(o, "HP_Monster"));
		Assert.Equal(0.999, Value(o, "Exp_Progress"));
		// The second hit is the 1000th point of experience and the kill.
		Assert.Equal("2 - Player", Play.Last(o, "Text_Level_And_Name"));
		Assert.Equal("Skill points: [00FF00FF]1", Text(o, "Text_Free_Point_Skill"));
		Assert.Contains("Text_Enemy_HP: Defeated", o);
		Assert.Equal("1", Play.Last(o, "Text_Gold"));
		Assert.Equal("1 / 10", Play.Last(o, "Text_NeedKill"));
		Assert.Equal("Monsters defeated: 1", Text(o, "Text_Stat_kill_monster"));
		Assert.Equal(10, Hp(Play.Last(o, "Text_Enemy_HP")));
		string[] names = Play.All(o, "NameEnemy");
		Assert.NotEqual(names[^2], names[^1]);
	}

	[Fact]
	public void AHitUnderTheNecklacesCritChanceDealsClickDamageTimesCritValueInYellow()
	{
		Play play = Ready(() => { SureHit(10); ObscuredPrefs.SetDouble("Slot_Necklace_Attrib_2", 100); At(2, 1); });
		string o = play.Run("wait 1;" + Tap + ";show Damage_info[0]");
		Assert.Equal("11", Text(o, "Damage_info[0]"));
		Assert.Contains("text colour RGBA(1, 0.922, 0.016, 1)", Play.Last(o, "Damage_info[0]"));
		Assert.Equal(28 - 11, Hp(Play.Last(o, "Text_Enemy_HP")));
	}

	[Fact]
	public void AMissDealsNothingAndGivesNoExperience()
	{
		// The bare hand hits 75 % of the time for 1: whatever the rolls, hp and experience follow the hits.
		string o = Ready(() => { }).Run("wait 1;" + string.Join(";", Enumerable.Repeat(Tap, 8)) + ";show Exp_Progress");
		int misses = Enumerable.Range(0, 8).Count(i => Play.Last(o, "Damage_info[" + i + "]") == "Miss");
		Assert.Equal(8 - misses, Enumerable.Range(0, 8).Count(i => Play.Last(o, "Damage_info[" + i + "]") == "1"));
		Assert.Equal(10 - (8 - misses), Hp(Play.Last(o, "Text_Enemy_HP")));
		Assert.Equal((8 - misses) / 1000.0, Value(o, "Exp_Progress"), 3);
	}

	[Fact]
	public void TheTreasureDragonPaysFiveTimesAndMoreAndCountsApart()
	{
		// Skill 12 past 495 makes every next monster the dragon; skill 13 at 5 doubles its gold.
		Play play = Ready(() => { SureHit(100); Set("Skill_Level_12", 500); Set("Skill_Level_13", 5); });
		string o = play.Run("wait 1;" + Tap + ";wait 0.7;" + Tap + ";wait 5;show Text_Stat_kill_treasure");
		Assert.Equal("Treasure Dragon", Play.Last(o, "NameEnemy"));
		Assert.Equal("11", Play.Last(o, "Text_Gold"));
		Assert.Equal("Treasure dragons defeated: 1", Text(o, "Text_Stat_kill_treasure"));
	}

	// Job 4: locations.

	[Fact]
	public void TheTenthKillOpensTheNextLocationAndTheStripGoesBack()
	{
		// Location 2 is locked until the tenth kill: the lock takes the press on its entry.
		Play play = Ready(() => { SureHit(100); Set("CurrentMonsterKill", 9); });
		string o = play.Run("wait 1;click Loc_Scene[3] ChangeLocation;wait 0.1;" + Tap + ";wait 0.7");
		Assert.Contains("Loc_Scene[3] is not pressable", o);
		Assert.Equal("0 / 10", Play.Last(o, "Text_NeedKill"));
		Assert.Equal("2", Play.Last(o, "Loc_Scene[2]/Text_Level"));
		Assert.Equal(28, Hp(Play.Last(o, "Text_Enemy_HP")));
		o = play.Run("wait 1;click Loc_Scene[1] ChangeLocation;wait 0.1;click Loc_Scene[3] ChangeLocation;wait 0.1");
		Assert.Equal(new[] { "2", "1", "2" }, Play.All(o, "Loc_Scene[2]/Text_Level"));
		Assert.Contains("Text_Enemy_HP: 10 ", o);
		Assert.Equal(28, Hp(Play.Last(o, "Text_Enemy_HP")));

		// Two below the record, both entries to the left are shown.
		o = Ready(() => At(8, 10)).Run("wait 0.5;show Loc_Scene[0];show Loc_Scene[1]");
		Assert.StartsWith("shown", Play.Last(o, "Loc_Scene[0]"));
		Assert.StartsWith("shown", Play.Last(o, "Loc_Scene[1]"));
	}

	[Fact]
	public void ABossNeedsOneKillIn30SecondsElseThePlayerGoesBackOneLocation()
	{
		Play play = Ready(() => { SureHit(2000); At(4, 4); Set("Slot_Shield_Rare", 68); });
		string o = play.Run("wait 1;click Loc_Scene[3] ChangeLocation;wait 1");
		Assert.Contains("Text_Timer_Boss: 29.0 сек", o);
		// A relaunch on the boss starts its timer anew.
		o = play.Run("wait 1;wait 30;show Timer");
		Assert.Contains("Text_NeedKill: 0 / 1", o);
		Assert.Contains("Text_Timer_Boss: 29.0 сек", o);
		Assert.Equal("4", Play.Last(o, "Loc_Scene[2]/Text_Level"));
		Assert.StartsWith("hidden", Play.Last(o, "Timer"));
		o = play.Run("wait 1;click Loc_Scene[3] ChangeLocation;wait 0.1;" + Tap + ";wait 0.7");
		Assert.Equal("6", Play.Last(o, "Loc_Scene[2]/Text_Level"));
		Assert.Equal("0 / 10", Play.Last(o, "Text_NeedKill"));
	}

	[Fact]
	public void TheFirstClearOfLocation10OpensTheRatingPrompt()
	{
		Play play = Ready(() => { SureHit(20000); At(9, 9); Set("Slot_Shield_Rare", 68); });
		string o = play.Run("wait 1;click Loc_Scene[3] ChangeLocation;wait 0.1;" + Tap + ";show Panel_otziv;click Button_Otziv Otziv_now;wait 1.1;click Button_Otziv Otziv_now");
		Assert.StartsWith("shown", Play.Last(o, "Panel_otziv"));
		Assert.Contains("Button_Otziv is not pressable", o);
		Assert.Contains("Open URL: market://details?id=com.ElsaRex.tapcraft", o);
	}

	// Job 5: monster attacks, death and return.

	[Fact]
	public void AtZeroHpTheDeathScreenCountsDownShowsOneAdAndTheReturnRestoresHeroAndMonster()
	{
		// Location 11 strikes for 11, more than the 10 hp of level 1.
		Play play = Ready(() => { SureHit(5); At(11, 10); });
		string o = play.Run("wait 1;" + Tap + ";wait 2.1;show DeadScreen;click Button_Ressurect Ressurect;" + Tap + ";click Button_NewCraft OpenPanel;wait 5.5;"
			+ "click Button_Ressurect Ressurect;show DeadScreen;show Player_HP_Slider;show HP_Monster;wait 4;show DeadScreen;wait 5;click Button_Ressurect Ressurect;show DeadScreen");
		// Under the death screen neither the monster nor the forge's button takes a press.
		Assert.Contains("Text_Enemy_HP: 1,195 ", o);
		Assert.DoesNotContain("Text_Enemy_HP: 1,190 ", o);
		Assert.Contains("Button_NewCraft is not pressable", o);
		Assert.Contains("Text_Timer_Ressurect: Ваше воскрешение возможно через 5...", o);
		Assert.Contains("Button_Ressurect is not pressable", o);
		// One interstitial a death.
		Assert.Equal(2, Count(o, "Ad: interstitial shown"));
		Assert.Equal("Вы можете воскреситься!", Play.Last(o, "Text_Timer_Ressurect"));
		// A second death in the same launch is undone the same way.
		Assert.Equal(new[] { "shown", "hidden", "shown", "hidden" }, Play.All(o, "DeadScreen").Select(s => s.Split(',')[0]));
		Assert.Equal(1, Value(o, "Player_HP_Slider"));
		Assert.Equal(1, Value(o, "HP_Monster"));
		Assert.Equal(1200, Hp(Play.Last(o, "Text_Enemy_HP")));
		// The exit dialog lies over the death screen and is answered there.
		o = play.Run("wait 3.5;show DeadScreen;key Escape;click Button_Exit_No ClosePanel;show Panel_ExitTheGame;key Escape;click Button_Exit_Yes ExitGame");
		Assert.StartsWith("shown", Play.Last(o, "DeadScreen"));
		Assert.StartsWith("hidden", Play.Last(o, "Panel_ExitTheGame"));
		Assert.Contains("Quit", o);
	}

	[Fact]
	public void AStrikeIsLocationLessArmourAtLeastOneDoubledOnABossUnlessTheShieldBlocks()
	{
		// Level 11 has 30 hp; armour of rarity 20 takes 30 % off.
		Action strong = () => { Set("Level", 11); Set("Slot_Armor_Rare", 20); };
		string o = Ready(() => { strong(); At(4, 5); }).Run("wait 3.1;show Player_HP_Slider;click Loc_Scene[3] ChangeLocation;wait 3.1;show Player_HP_Slider");
		double[] hp = o.Split('\n').Where(l => l.StartsWith("Player_HP_Slider")).Select(l => Value(l, "Player_HP_Slider") * 30).ToArray();
		Assert.Equal(30 - 2.8, hp[0], 0.05);
		Assert.Equal(30 - 2.8 - 7, hp[1], 0.05);
		o = Ready(() => { strong(); At(1, 1); }).Run("wait 3.1;show Player_HP_Slider");
		Assert.Equal(29, Value(o, "Player_HP_Slider") * 30, 0.05);
		o = Ready(() => { At(11, 10); Set("Slot_Shield_Rare", 68); }).Run("wait 6.5;show Player_HP_Slider");
		Assert.Equal(1, Value(o, "Player_HP_Slider"));
		Assert.Equal(2, Count(o, "Sound: Sound_Shield"));
	}

	// Job 6: idle damage and healing.

	[Fact]
	public void Skill9HitsTheMonsterEverySecondAndSkill11HealsTheHero()
	{
		// Click damage 100 with skill 9 at 1 takes 5 hp a second; skill 11 at 5 heals 1 hp a second.
		Play play = Ready(() => { SureHit(100); Set("Skill_Level_9", 1); Set("Skill_Level_11", 5); At(2, 1); });
		string o = play.Run("wait 1;show Text_Enemy_HP;wait 1;show Text_Enemy_HP;wait 1.1;show Player_HP_Slider;wait 1;show Player_HP_Slider");
		double[] monster = o.Split('\n').Where(l => l.StartsWith("Text_Enemy_HP: shown")).Select(l => Hp(Text(l, "Text_Enemy_HP"))).ToArray();
		Assert.InRange(monster[0] - monster[1], 4, 6);
		double[] hero = o.Split('\n').Where(l => l.StartsWith("Player_HP_Slider")).Select(l => Value(l, "Player_HP_Slider") * 10).ToArray();
		Assert.Equal(1, hero[1] - hero[0], 0.05);
	}
}
