/*
 * Drives the tutorial from first launch to free play through command scripts and checks the
 * narrator lines in order. Next and Taps build repeated click and tap commands with waits between
 * them. InOrder checks the printed output, and SavedPart reads back the CurrentPart key the game
 * saves. Together they let a test run several launches of one save and check where each one
 * resumes.
 */
using CodeStage.AntiCheat.ObscuredTypes;

public class TutorialTest
{
	/// <summary>
	/// Joins copies with semicolons, the command separator; zero times gives an empty string.
	/// </summary>
	static string Repeat(string commands, int times) { return string.Join(";", Enumerable.Repeat(commands, times)); }

	/// <summary>Taps on the tutorial panel, each after its half-second debounce.</summary>
	static string Next(int times) { return Repeat("click Tutorial_Panel NextStep;wait 0.6", times); }

	/// <summary>Taps on an object, 15 a second (the most the game counts), for that long.</summary>
	static string Taps(string name, double seconds) { return Repeat("tap " + name + ";wait 0.05", (int)(seconds * 15)); }

	/// <summary>Each line in order in the output, others between them allowed.</summary>
	static void InOrder(string output, params string[] lines)
	{
		// Each search starts where the previous line was found, so the lines must appear in this
		// order, with anything between them.
		int at = 0;
		foreach (string line in lines)
		{
			at = output.IndexOf(line, at);
			Assert.True(at >= 0, "missing in order: " + line);
		}
		// Text_Quest_loc must never appear anywhere in a tutorial run.
		Assert.DoesNotContain("Text_Quest_loc", output);
	}

	static int SavedPart(Play play)
	{
		int part = 0;
		// The value is read inside Save's callback; 1 is returned when CurrentPart was never
		// written.
		play.Save(() => part = ObscuredPrefs.GetInt("CurrentPart", 1));
		return part;
	}

	[Fact]
	public void PlaysFromTheFirstLaunchToFreePlay()
	{
		Play play = new Play();
		// Taps("Monster_Click_Button", 9) expands to 135 taps, and Taps("Craft_Click_Button", 7.5)
		// to 112, since 112.5 is truncated.
		string first = play.Run("wait 2;" + Next(9) + ";type Text_Input_Name Bob;click Button_Ok_Name SaveName;wait 0.6;" + Next(7) + ";"
			+ Taps("Monster_Click_Button", 9) + ";" + Next(1) + ";click Button_NewCraft OpenPanel;wait 0.6;" + Next(5)
			+ ";click Craft_Tab_Weapon SelectCraft;click Craft_Slot_Weapon[0] SelectRare;click Button_BeginCraft BeginCraft;wait 0.6;" + Next(1) + ";"
			+ Taps("Craft_Click_Button", 7.5) + ";click Button_DoneCraft OpenPanel;wait 0.6;" + Next(4) + ";click Button_GetCraft_DoneCraft ClosePanel;wait 0.6;"
			+ "click Button_Open_Inventory OpenPanel;wait 0.6;click Warehouse_List[0] ShowInfoItem;click Button_Equip Equip_Item;wait 0.6;" + Next(2) + ";"
			+ "click Button_Close_Inventory ClosePanel;" + Taps("Monster_Click_Button", 5) + ";" + Repeat("click Tutorial_Panel NextStep;wait 1.1", 3));
		InOrder(first, "Text_story_right: Hey, traveler! Wait a moment!", "Text_story_right: And what is your name?",
			"Text_Level_And_Name: 1 - Bob", "Text_story_right: Nice to meet you, Bob! Welcome to our village.",
			"Text_story_right: Up here you see your name, level and experience.", "Text_story_right: Quiet! Do you hear that?",
			"Text_story_left: A monster! Tap it to strike. Defeat 5 monsters!", "Text_NeedKill: 5 / 10", "Text_story_left: Well done! Five monsters defeated.",
			"Text_story_right: Tap the forge button to visit our blacksmith.", "Text_story_blacksmith: Ah, a new face! Welcome to my forge.",
			"Text_story_blacksmith: Choose the weapon and start forging.", "Text_story_blacksmith: Good! The work has begun.",
			"Text_story_right: Tap the anvil to forge it!", "Text_story_right: That's it! Keep tapping until the item is ready.",
			"Text_story_left: Your first item is ready! Nice work.", "Text_story_left: Now take your item.", "Text_story_left: Open your bag to see your items.",
			"Text_story_blacksmith: This is your storehouse. Select your new weapon and equip it.", "Text_story_blacksmith: Well done! Now you hit much harder.",
			"Text_story_blacksmith: Materials are used to upgrade your gear.", "Text_NeedKill: 0 / 10", "Text_story_left: The first location is cleared!",
			"Text_story_left: On the map you can return to any open location.");
		// Finishing the first location leaves the saved part at 8.
		Assert.Equal(8, SavedPart(play));

		// Locations 2 to 4 take 30 kills; the weapon's rolled damage decides how long, so the player comes back until the boss.
		string boss = "";
		// Each launch taps 180 times and advances up to three panels. At most eight launches are
		// tried until one shows the boss warning, and the loop keeps the last output.
		for (int launch = 0; launch < 8 && !boss.Contains("Careful!"); launch++)
		{
			boss = play.Run("wait 0.1;" + Taps("Monster_Click_Button", 12) + ";wait 1;" + Repeat("click Tutorial_Panel NextStep;wait 1.1", 3) + ";wait 0.3;show Tutorial_Panel");
		}
		InOrder(boss, "Text_story_left: Careful! A boss guards this location.", "Text_story_left: You have 30 seconds to defeat it.",
			"Text_story_left: A boss waits in every fifth location.", "Tutorial_Panel: hidden");
		// The boss lines advance the saved part to 9.
		Assert.Equal(9, SavedPart(play));

		string free = play.Run("wait 0.5;show Tutorial_Panel;click Loc_Scene[1] ChangeLocation;wait 0.7");
		// Enemy HP must appear after the panel is hidden, so the chosen location runs without the
		// tutorial.
		int hidden = free.IndexOf("Tutorial_Panel: hidden");
		Assert.True(hidden >= 0);
		Assert.Contains("Text_Enemy_HP", free.Substring(hidden));
	}

	[Fact]
	public void TheNameIsAcceptedFromThreeLetters()
	{
		// Two letters leave the OK button unpressable and three make it pressable. Shortening back
		// to two disables it again before Anna is accepted.
		string output = new Play().Run("wait 2;" + Next(9) + ";type Text_Input_Name Bo;click Button_Ok_Name SaveName;type Text_Input_Name Bob;show Button_Ok_Name;"
			+ "type Text_Input_Name Bo;show Button_Ok_Name;type Text_Input_Name Anna;click Button_Ok_Name SaveName");
		InOrder(output, "Text_story_right: And what is your name?", "Button_Ok_Name is not pressable", "Button_Ok_Name: shown, sprite Button_1",
			"Button_Ok_Name: shown, not pressable, sprite Innactive_Button_1", "Text_Level_And_Name: 1 - Anna",
			"Text_story_right: Nice to meet you, Anna! Welcome to our village.");
	}

	[Fact]
	public void ALaunchResumesAtTheSavedPartWithItsKills()
	{
		Play play = new Play();
		// A short first launch creates the save that the next lines edit.
		play.Run("wait 0.1");
		play.Save(() =>
		{
			ObscuredPrefs.SetInt("CurrentPart", 3);
			ObscuredPrefs.SetInt("NeedKillForTutorial", 4);
		});
		// The resumed launch skips the opening story and starts at part 3 with the monster shown.
		string output = play.Run("wait 2;" + Next(1) + ";show Monster_Click_Button;" + Taps("Monster_Click_Button", 3) + ";show Tutorial_Panel");
		Assert.DoesNotContain("Hey, traveler!", output);
		InOrder(output, "Text_story_left: A monster! Tap it to strike. Defeat 5 monsters!", "Monster_Click_Button: shown", "Text_NeedKill: 1 / 10",
			"Text_story_left: Well done! Five monsters defeated.", "Text_story_right: Good fight! But with that old weapon you won't get far.", "Tutorial_Panel: shown");
		// Finishing part 3's kills saves part 4.
		Assert.Equal(4, SavedPart(play));
	}
}
