/*
 * Exercises the storehouse end to end. Storehouse writes a save with five crafted items through
 * Put. Each test then launches the game with a script that opens the bag and clicks slots and
 * buttons, and it reads back the label text, sprites and visibility the game printed. Equipping
 * moves an item from a storehouse slot to a worn slot and unequipping moves it back, so the "n /
 * 12" count tracks both. Breaking and upgrading draw on the Materials and gold balances set here.
 */
using CodeStage.AntiCheat.ObscuredTypes;

public class StorehouseTest
{
	/// <summary>
	/// Every script starts with this prefix, which waits half a second and then opens the bag
	/// before any Warehouse_List or Slot_ object is clicked.
	/// </summary>
	const string Open = "wait 0.5;click Button_Open_Inventory OpenPanel;";

	/// <summary>A save past the tutorial with five crafted items in storehouse slots 0 to 4 and any more given.</summary>
	static Play Storehouse(double gold = 1000000, double materials = 0, Action more = null)
	{
		// Gold defaults to one million and materials to zero. The more callback runs inside the
		// same Save after the five items, so it can add slots or overwrite any key written here.
		Play play = new Play();
		play.PastTutorial(gold);
		play.Save(() =>
		{
			Put(0, "Weapon", 1, 3, 7, 0);
			Put(1, "Weapon", 2, 3, 19.2, 0);
			Put(2, "Ring", 1, 2, 0.02, 1.4);
			Put(3, "Ring", 2, 1, 0.02, 2.2);
			Put(4, "Helmet", 2, 4, 0.08, 45);
			// Only slot 4, the helmet, is hellforged, so its details show the Hellforged line and
			// the restart test finds HellSprite shown where the helmet ends up.
			ObscuredPrefs.SetBool("InventorySlot_Hell_Quality4", true);
			// The count must match the filled slots; the full-storehouse test raises it to 12
			// after filling slots 5 to 11.
			ObscuredPrefs.SetInt("Warehouse_Have", 5);
			ObscuredPrefs.SetDouble("Materials", materials);
			if (more != null) more();
		});
		return play;
	}

	/// <summary>Writes a storehouse slot under the keys LoadInventory reads.</summary>
	internal static void Put(int slot, string type, int rare, int quality, double attrib1, double attrib2)
	{
		// Item IDs are slot + 1, so slot 0 holds item 1 and slot 4 holds item 5; every key ends
		// with the slot number.
		ObscuredPrefs.SetInt("InventorySlot_ItemID" + slot, slot + 1);
		ObscuredPrefs.SetString("InventorySlot_TypeItem" + slot, type);
		ObscuredPrefs.SetInt("InventorySlot_Rare" + slot, rare);
		ObscuredPrefs.SetInt("InventorySlot_Quality" + slot, quality);
		ObscuredPrefs.SetDouble("InventorySlot_Attrib_1" + slot, attrib1);
		ObscuredPrefs.SetDouble("InventorySlot_Attrib_2" + slot, attrib2);
	}

	[Fact]
	public void AStorehouseItemShowsItsDetailsIsWornAndTakenOffWithTheStatsRecomputed()
	{
		// The helmet in slot 4 is viewed only for its detail labels; the dagger in slot 1 is then
		// viewed and worn, which recomputes damage and hit chance.
		string output = Storehouse().Run(Open + "click Warehouse_List[4] ShowInfoItem;click Warehouse_List[1] ShowInfoItem;click Button_Equip Equip_Item;show Slot_Weapon/SpriteItem");
		Assert.Contains("Inv_Text_TypeItem: Helmet\nInv_Text_QulityItem: Excellent\nInv_Text_HellQualityItem: Hellforged\nInv_Text_NameItem: Leather Cap", output);
		Assert.Contains("Inv_Text_Attrib_2: Очки жизни: 45", output);
		// Attrib_1 of 19.2 shows as 19, and the green (+18) is its change against the empty weapon
		// slot.
		Assert.Contains("Inv_Text_TypeItem: Weapon\nInv_Text_QulityItem: Good\nInv_Text_NameItem: Iron Dagger\nInv_Text_Attrib_1: Damage: 19[00FF00FF] (+18)\nInv_Text_Attrib_2: Hit chance: 76%", output);
		Assert.Equal("19", Play.Last(output, "Text_Click_Damage"));
		Assert.Equal("Hit chance: [00FF00FF]76%", Play.Last(output, "Text_Stat_Miss"));
		// One of five items is now worn, so the count drops from 5 to 4.
		Assert.Equal("Storehouse: 4 / 12", Play.Last(output, "Text_Warehouse_Value"));
		Assert.StartsWith("shown, sprite Weapon_2,", Play.Last(output, "Slot_Weapon/SpriteItem"));

		output = Storehouse().Run(Open + "click Warehouse_List[4] ShowInfoItem;click Button_Equip Equip_Item;click Slot_Helmet ShowInfoItem;click Button_Unequip Unequip_Item");
		// While worn, the helmet's 45 health lifts the total from 10 to 55; after unequipping, the
		// last HP line is back at 10 and the helmet returns as 5 / 12.
		Assert.Equal("Health: [00FF00FF]10 / 10", Play.Last(output, "Text_Stat_HP"));
		Assert.Contains("Text_Stat_HP: Health: [00FF00FF]55 / 55", output);
		Assert.Equal("Storehouse: 5 / 12", Play.Last(output, "Text_Warehouse_Value"));
	}

	[Fact]
	public void BreakingGivesItsMaterialsAndFreesTheSlotAndAnUpgradeRaisesTheItem()
	{
		// Breaking takes two confirm clicks, AddMaterialForBreak then Break_Item; the script then
		// views the sword in slot 0 and upgrades it once.
		string output = Storehouse().Run(Open + "click Warehouse_List[1] ShowInfoItem;click Button_Break_Item OpenPanel;click Button_Break_Confirm AddMaterialForBreak;"
			+ "click Button_Break_Confirm Break_Item;click Button_Close_Break ClosePanel;show Warehouse_List[1];"
			+ "click Warehouse_List[0] ShowInfoItem;click Button_OpenPanel_Upgrade OpenPanel;click Button_Upgrade_Item UpgradeItem");
		Assert.Equal("You get: 15", Play.Last(output, "Text_Text_HowMuchForBreak"));
		Assert.Contains("Text_Materials: 15\nText_Warehouse_Value: Storehouse: 4 / 12", output);
		Assert.StartsWith("hidden", Play.Last(output, "Warehouse_List[1]"));
		// The break left 15 materials against a cost of 3, and 1,000,000 gold against a cost of 5.
		Assert.Contains("Text_Cost_Upgrade_Material: 15 / 3\nText_Cost_Upgrade_Gold: 1,000 k / 5", output);
		Assert.Equal("12", Play.Last(output, "Text_Materials"));
		// After one upgrade, 15 − 3 leaves 12 materials and 1,000,000 − 5 gold shows as 999 k;
		// damage rises from 7 to 8 and the next material cost is 4.
		Assert.Equal("999 k", Play.Last(output, "Text_Gold"));
		Assert.Equal("Rusty Sword +1", Play.Last(output, "Inv_Text_NameItem"));
		Assert.Equal("Level 1. Damage: [b]8", Play.Last(output, "Text_Current_Attrib_1"));
		Assert.Equal("12 / 4", Play.Last(output, "Text_Cost_Upgrade_Material"));
		Assert.Equal("+1", Play.Last(output, "Warehouse_List[0]/Text_Level_Item"));

		// A cost past the int range still upgrades, and three quarters of it are banked for a break.
		output = Storehouse(1000000, 4e9, () => { ObscuredPrefs.SetInt("InventorySlot_Level0", 1); ObscuredPrefs.SetDouble("InventorySlot_CostUp_Material0", 3e9); })
			.Run(Open + "click Warehouse_List[0] ShowInfoItem;click Button_OpenPanel_Upgrade OpenPanel;click Button_Upgrade_Item UpgradeItem;click Button_Close_Upgrade ClosePanel;click Button_Break_Item OpenPanel");
		Assert.Equal("+2", Play.Last(output, "Warehouse_List[0]/Text_Level_Item"));
		// 4e9 materials less the 3e9 cost leave 1e9, shown as 1,000 m.
		Assert.Equal("1,000 m", Play.Last(output, "Text_Materials"));
		Assert.Equal("You get: 2,250,000,003", Play.Last(output, "Text_Text_HowMuchForBreak"));
	}

	[Fact]
	public void AnItemShowsItsGainOrLossAgainstTheWornOneAndWearingItSwapsTheWornOneBack()
	{
		// The dagger is worn first, so later details compare against it. Wearing the sword from
		// slot 0 then sends the dagger back into slot 0, and viewing that slot compares the dagger
		// against the worn sword.
		string output = Storehouse().Run(Open + "click Warehouse_List[1] ShowInfoItem;click Button_Equip Equip_Item;click Warehouse_List[4] ShowInfoItem;"
			+ "click Warehouse_List[0] ShowInfoItem;click Button_Equip Equip_Item;click Warehouse_List[0] ShowInfoItem;show Warehouse_List[0]/SpriteItem");
		Assert.Contains("Inv_Text_Attrib_1: +8.0% бонуса к урону[00FF00FF] (+1)", output);
		// The sword's 7 damage is 12 below the worn dagger's 19, and 75% hit chance is one point
		// below 76%, both shown in red.
		Assert.Contains("Inv_Text_Attrib_1: Damage: 7[FF0000FF] (-12)\nInv_Text_Attrib_2: Hit chance: 75%[FF0000FF] (-1%)", output);
		Assert.Equal("7", Play.Last(output, "Text_Click_Damage"));
		Assert.Equal("Storehouse: 4 / 12", Play.Last(output, "Text_Warehouse_Value"));
		Assert.StartsWith("shown, sprite Weapon_2,", Play.Last(output, "Warehouse_List[0]/SpriteItem"));
		// Roles reversed: the dagger gains 12 damage and one point of hit chance over the worn
		// sword, shown in green.
		Assert.Equal("Damage: 19[00FF00FF] (+12)", Play.Last(output, "Inv_Text_Attrib_1"));
		Assert.Equal("Hit chance: 76%[00FF00FF] (+1%)", Play.Last(output, "Inv_Text_Attrib_2"));
	}

	[Fact]
	public void ASecondRingGoesToTheSecondRingSlotAndBothAddToTheCritDamage()
	{
		// The second ring finds Slot_Ring_1 taken and fills Slot_Ring_2.
		string output = Storehouse().Run(Open + "click Warehouse_List[2] ShowInfoItem;click Button_Equip Equip_Item;click Warehouse_List[3] ShowInfoItem;click Button_Equip Equip_Item;"
			+ "show Slot_Ring_1/SpriteItem;show Slot_Ring_2/SpriteItem");
		Assert.StartsWith("shown, sprite Ring_1,", Play.Last(output, "Slot_Ring_1/SpriteItem"));
		Assert.StartsWith("shown, sprite Ring_2,", Play.Last(output, "Slot_Ring_2/SpriteItem"));
		Assert.Equal("Critical damage: [00FF00FF]2.7x", Play.Last(output, "Text_Stat_CritValue"));
		// Two of five items are worn, leaving 3 of 12.
		Assert.Equal("Storehouse: 3 / 12", Play.Last(output, "Text_Warehouse_Value"));
	}

	[Fact]
	public void UnequipIsRefusedWhileTheStorehouseIsFull()
	{
		string output = Storehouse(more: () =>
		{
			// Slots 5 to 11 get plain weapons so all twelve storehouse slots are full, and a
			// weapon is written straight into the worn slot under the Slot_Weapon_ keys.
			for (int i = 5; i < 12; i++) Put(i, "Weapon", 1, 1, 5, 0);
			ObscuredPrefs.SetInt("Warehouse_Have", 12);
			ObscuredPrefs.SetInt("Slot_Weapon_ItemID", 99);
			ObscuredPrefs.SetString("Slot_Weapon_TypeItem", "Weapon");
			ObscuredPrefs.SetInt("Slot_Weapon_Rare", 3);
			ObscuredPrefs.SetInt("Slot_Weapon_Quality", 3);
			ObscuredPrefs.SetBool("Slot_Weapon_isEquiped", true);
			ObscuredPrefs.SetDouble("Slot_Weapon_Attrib_1", 65.34);
		}).Run(Open + "click Slot_Weapon ShowInfoItem;click Button_Unequip Unequip_Item;show Button_Unequip;show Slot_Weapon/SpriteItem");
		// With no free storehouse slot the unequip button shows its inactive sprite, and the
		// weapon stays worn, still giving 65 damage from 65.34.
		Assert.StartsWith("shown, sprite Innactive_Button_1,", Play.Last(output, "Button_Unequip"));
		Assert.StartsWith("shown, sprite Weapon_3,", Play.Last(output, "Slot_Weapon/SpriteItem"));
		Assert.Equal("Short Sword", Play.Last(output, "Inv_Text_NameItem"));
		Assert.Equal("65", Play.Last(output, "Text_Click_Damage"));
		Assert.Equal("Storehouse: 12 / 12", Play.Last(output, "Text_Warehouse_Value"));
	}

	[Fact]
	public void UpgradeIsRefusedWithTooFewMaterialsOrTooLittleGold()
	{
		const string upgrade = Open + "click Warehouse_List[1] ShowInfoItem;click Button_OpenPanel_Upgrade OpenPanel;show Button_Upgrade_Item;click Button_Upgrade_Item UpgradeItem;show Warehouse_List[1]/Text_Level_Item";
		// One save has gold but only 14 materials, the other plenty of materials but 99 gold; both
		// must leave the dagger's upgrade button inactive and its level label empty.
		foreach (Play play in new[] { Storehouse(1000000, 14), Storehouse(99, 1000) })
		{
			string output = play.Run(upgrade);
			Assert.StartsWith("shown, sprite Innactive_Button_1,", Play.Last(output, "Button_Upgrade_Item"));
			Assert.Contains("Warehouse_List[1]/Text_Level_Item: shown, text \"\"", output);
			Assert.Equal("Iron Dagger", Play.Last(output, "Inv_Text_NameItem"));
		}
	}

	[Fact]
	public void TheStorehouseAndEquipmentAreTheSameAfterARestart()
	{
		// The first launch equips, unequips, breaks and upgrades; the second launch on the same
		// save only reads state back, so every result must come from what was saved.
		Play play = Storehouse(1000000, 100);
		play.Run(Open + "click Warehouse_List[1] ShowInfoItem;click Button_Equip Equip_Item;click Warehouse_List[0] ShowInfoItem;click Button_Equip Equip_Item;"
			+ "click Warehouse_List[2] ShowInfoItem;click Button_Equip Equip_Item;click Warehouse_List[4] ShowInfoItem;click Button_Equip Equip_Item;"
			+ "click Slot_Helmet ShowInfoItem;click Button_Unequip Unequip_Item;click Warehouse_List[3] ShowInfoItem;click Button_Break_Item OpenPanel;"
			+ "click Button_Break_Confirm AddMaterialForBreak;click Button_Break_Confirm Break_Item;click Button_Close_Break ClosePanel;"
			+ "click Slot_Weapon ShowInfoItem;click Button_OpenPanel_Upgrade OpenPanel;click Button_Upgrade_Item UpgradeItem;click Button_Close_Upgrade ClosePanel;"
			+ "click Warehouse_List[1] ShowInfoItem;click Button_OpenPanel_Upgrade OpenPanel;click Button_Upgrade_Item UpgradeItem");
		string output = play.Run(Open + "show Slot_Weapon/SpriteItem;show Slot_Weapon/Text_Level_Item;show Slot_Ring_1/SpriteItem;show Slot_Helmet/SpriteItem;"
			+ "show Warehouse_List[0]/SpriteItem;show Warehouse_List[1]/SpriteItem;show Warehouse_List[1]/Text_Level_Item;show Warehouse_List[1]/HellSprite;show Warehouse_List[2];show Warehouse_List[3];show Warehouse_List[4]");
		// The swap leaves the sword worn and later upgraded to +1. The helmet goes back to the
		// storehouse and is upgraded there. The second ring is broken, so only the dagger and
		// helmet remain, 2 / 12.
		Assert.StartsWith("shown, sprite Weapon_1,", Play.Last(output, "Slot_Weapon/SpriteItem"));
		Assert.Contains("Slot_Weapon/Text_Level_Item: shown, text \"+1\"", output);
		Assert.StartsWith("shown, sprite Ring_1,", Play.Last(output, "Slot_Ring_1/SpriteItem"));
		Assert.StartsWith("hidden", Play.Last(output, "Slot_Helmet/SpriteItem"));
		Assert.StartsWith("shown, sprite Weapon_2,", Play.Last(output, "Warehouse_List[0]/SpriteItem"));
		Assert.StartsWith("shown, sprite Helmet_2,", Play.Last(output, "Warehouse_List[1]/SpriteItem"));
		Assert.Contains("Warehouse_List[1]/Text_Level_Item: shown, text \"+1\"", output);
		Assert.StartsWith("shown", Play.Last(output, "Warehouse_List[1]/HellSprite"));
		Assert.StartsWith("hidden", Play.Last(output, "Warehouse_List[2]"));
		Assert.StartsWith("hidden", Play.Last(output, "Warehouse_List[3]"));
		Assert.StartsWith("hidden", Play.Last(output, "Warehouse_List[4]"));
		Assert.Equal("Storehouse: 2 / 12", Play.Last(output, "Text_Warehouse_Value"));
		Assert.Equal("Tap damage: [00FF00FF]8", Play.Last(output, "Text_Stat_ClickDamage"));
		Assert.Equal("62", Play.Last(output, "Text_Materials"));
	}
}
