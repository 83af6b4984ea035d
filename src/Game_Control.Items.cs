/*
 * Draws item slots by quality and rarity, works out break rewards and upgrade costs for the
 * selected item, breaks warehouse items and applies upgrades. The static Item.SelectedItem carries
 * the item between these methods. CalculateHowManyAddMaterialForBreak fills Material_AddForBreak,
 * Cost_Material_Upgrade and Cost_Gold_Upgrade, which AddMaterialForBreak and UpgradeItem later
 * read. Saved state goes through ObscuredPrefs, under keys built from SlotID for warehouse items
 * and from fixed Slot_<Type> names for equipped ones.
 */
using UnityEngine;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

public partial class Game_Control : MonoBehaviour
{
	
	public void LoadEquip(Item item)
	{
		// An ItemID of 0 marks an empty slot. That branch only resets the frame, and leaves the
		// quality colour, icon, level text and hell overlay as they were.
		if(item.ItemID!=0)
		{
			if(item.Hell_Quality)
			{
				// The activeSelf checks skip SetActive calls that would change nothing.
				if(!item.HellSprite.activeSelf)
				{
					NGUITools.SetActive(item.HellSprite,true);
				}
			}
			else
			{
				if(item.HellSprite.activeSelf)
				{
					NGUITools.SetActive(item.HellSprite,false);
				}
			}
			
			
			
			if(!item.Sprite_Quality.gameObject.activeSelf)
			{
				NGUITools.SetActive(item.Sprite_Quality.gameObject,true);
			}
			NGUITools.SetActive(item.SpriteItem.gameObject,true);
			// Quality starts at 1 and indexes QualityItemColor at Quality-1, so Quality 1 reads
			// entry 0.
			item.Sprite_Quality.color=QualityItemColor[item.Quality-1];
			// The icon sprite name is built from type and rarity: TypeItem "Ring" with Rare 3
			// gives "Ring_3".
			item.SpriteItem.spriteName=item.TypeItem+"_"+item.Rare;
			// Rare above 4 uses the plain "frame_2x" sprite with no gradient. Rare 0 to 4 uses the
			// gradient "frame".
			if(item.Rare>4)
			{
				item.GetComponent<UISprite>().applyGradient=false;
				item.GetComponent<UISprite>().spriteName="frame_2x";
				
			}
			else
			{
				item.GetComponent<UISprite>().applyGradient=true;
				item.GetComponent<UISprite>().spriteName="frame";
			}
			// RareItemColor is indexed by Rare directly, with no offset, unlike the quality
			// colours.
			item.GetComponent<UISprite>().color=RareItemColor[item.Rare];
			NGUITools.SetActive(item.Empty_Sprite,false);
			if(item.Level>0)
			{
				item.Text_Level_Item.text="+"+item.Level;
			}
			else
			{
				item.Text_Level_Item.text=string.Empty;	
			}
			// Only rings are resized here. Other types keep whatever width the icon sprite already
			// has.
			if(item.TypeItem=="Ring")
			{
				item.SpriteItem.width=60;
			}
		}
		else
		{
			item.GetComponent<UISprite>().spriteName="frame";
			item.GetComponent<UISprite>().applyGradient=true;
		}
		// MarkAsChanged makes NGUI rebuild the icon with its new sprite name and width.
		item.SpriteItem.MarkAsChanged();
	}

	
	/// <summary>
	/// Applies the same visuals as LoadEquip, with no empty-slot check and no hell overlay. Unlike
	/// LoadEquip, it sets the icon width both ways: 60 for rings and 72 for everything else.
	/// </summary>
	public void LoadImageInventory(Item image)
	{
		image.Sprite_Quality.color=QualityItemColor[image.Quality-1];
		image.SpriteItem.spriteName=image.TypeItem+"_"+image.Rare;
		image.SpriteItem.MarkAsChanged();
		
		if(image.TypeItem=="Ring")
		{
			image.SpriteItem.width=60;
		}
		else
		{
			image.SpriteItem.width=72;
		}
		
		image.GetComponent<UISprite>().color=RareItemColor[image.Rare];
		if(image.Level>0)
		{
			image.Text_Level_Item.text="+"+image.Level;
		}
		else
		{
			image.Text_Level_Item.text=string.Empty;	
		}
		if(image.Rare>4)
		{
			image.GetComponent<UISprite>().applyGradient=false;
			image.GetComponent<UISprite>().spriteName="frame_2x";
			
		}
		else
		{
			image.GetComponent<UISprite>().applyGradient=true;
			image.GetComponent<UISprite>().spriteName="frame";
		}
	}
	
	/// <summary>
	/// Derives the break reward and the next upgrade cost for Item.SelectedItem. It also fills the
	/// upgrade and break panel texts and shows on the upgrade button whether the player can afford
	/// the cost.
	/// </summary>
	public void CalculateHowManyAddMaterialForBreak()
	{
		// Qualities 1 to 5 map to divisors 100, 50, 33, 25 and 20, which is roughly 100 divided by
		// quality.
		ObscuredInt qualityDivisor=0;
		
		if(Item.SelectedItem.Quality==1)
		{
			qualityDivisor=100;
		}
		else if(Item.SelectedItem.Quality==2)
		{
			qualityDivisor=50;
		}
		else if(Item.SelectedItem.Quality==3)
		{
			qualityDivisor=33;
		}
		else if(Item.SelectedItem.Quality==4)
		{
			qualityDivisor=25;
		}
		else if(Item.SelectedItem.Quality==5)
		{
			qualityDivisor=20;
		}
		// Worked example: a table value of 1000 for the item's rarity at quality 2 gives 1000/50 =
		// 20. A hell-quality item doubles that to 40. With 150 stored MaterialForBreak the reward
		// becomes 190.
		Material_AddForBreak=Experience_Table.Material_for_break[Item.SelectedItem.Rare]/qualityDivisor;
		
		
		if(Item.SelectedItem.Hell_Quality)
		{
			Material_AddForBreak=Material_AddForBreak*2;
		}
		
		
		// MaterialForBreak holds 75% of the material spent on upgrades (see UpgradeItem), so
		// breaking an item returns part of what was invested in it.
		Material_AddForBreak=Material_AddForBreak+Item.SelectedItem.MaterialForBreak;
		// Upgraded items use the per-item costs stored by UpgradeItem. A level-0 item instead pays
		// its break reward in material and the Cost_Craft table entry in gold.
		if(Item.SelectedItem.Level!=0)
		{
			Cost_Material_Upgrade=Item.SelectedItem.CostUp_Material;
			Cost_Gold_Upgrade=Item.SelectedItem.CostUp_Gold;
			// Shows the localized name from key "name_<TypeItem>_<Rare>" in quotes, with " +
			// level" added for upgraded items.
			Text_Name_Selected_Item.text="„"+Localization.Get("name_"+Item.SelectedItem.TypeItem+"_"+Item.SelectedItem.Rare)+" + "+Item.SelectedItem.Level+"“";
			Text_NameItemBreak.text="„"+Localization.Get("name_"+Item.SelectedItem.TypeItem+"_"+Item.SelectedItem.Rare)+" + "+Item.SelectedItem.Level+"“";
		}
		else
		{
			Cost_Material_Upgrade=Material_AddForBreak;
			Cost_Gold_Upgrade=Experience_Table.Cost_Craft[Item.SelectedItem.Rare];
			Text_Name_Selected_Item.text="„"+Localization.Get("name_"+Item.SelectedItem.TypeItem+"_"+Item.SelectedItem.Rare)+"“";
			Text_NameItemBreak.text="„"+Localization.Get("name_"+Item.SelectedItem.TypeItem+"_"+Item.SelectedItem.Rare)+"“";
		}
		
		// The "#,###0" format adds group separators and keeps at least one digit, so 0 prints as
		// "0".
		Text_Text_HowMuchForBreak.text=Localization.Get("andget")+string.Format("{0:#,###0}",Material_AddForBreak);
		
		Text_Cost_Upgrade_Material.text=DoubleToText.CheckNumber(Materials)+" / "+DoubleToText.CheckNumber(Cost_Material_Upgrade);
		Text_Cost_Upgrade_Gold.text=DoubleToText.CheckNumber(Gold)+" / "+DoubleToText.CheckNumber(Cost_Gold_Upgrade);
		
		
		
		// Weapon damage is Attrib_1 × (1 + 0.2 × Level), floored: base 50 at level 2 shows 70, and
		// next level shows 80. Other types store Attrib_1 as a fraction shown as a percent. The
		// next-level value adds Rare × 0.2 points, matching the Rare × 0.002 that UpgradeItem
		// adds: 0.05 at Rare 3 shows 5.0% then 5.6%.
		switch(Item.SelectedItem.TypeItem)
		{
			case "Weapon":
		Text_Current_Attrib_1.text=Localization.Get("level")+Item.SelectedItem.Level+". "+Localization.Get("damage")+"[b]"+DoubleToText.CheckNumber(Math.Floor(Item.SelectedItem.Attrib_1+Item.SelectedItem.Attrib_1*(Item.SelectedItem.Level*0.2f)));
		checkDamage=Math.Floor(Item.SelectedItem.Attrib_1+Item.SelectedItem.Attrib_1*((Item.SelectedItem.Level +1)*0.2));
		
		Text_Next_Attrib_1.text=Localization.Get("level")+(Item.SelectedItem.Level+1)+". "+Localization.Get("damage")+"[b]"+DoubleToText.CheckNumber(checkDamage);
			break;
			default:
		Text_Current_Attrib_1.text=Localization.Get("level")+Item.SelectedItem.Level+". "+Localization.Get("bonus_damage")+"[b]"+String.Format("{0:#0.0}",Item.SelectedItem.Attrib_1*100)+"%";
		checkDamage=Item.SelectedItem.Attrib_1*100+Item.SelectedItem.Rare*0.2;
		Text_Next_Attrib_1.text=Localization.Get("level")+(Item.SelectedItem.Level+1)+". "+Localization.Get("bonus_damage")+"[b]"+String.Format("{0:#0.0}",checkDamage)+"%";
			break;
		}		
		
		
		// The sprite only signals affordability. UpgradeItem repeats this same check before
		// spending anything.
		if((Materials>=Cost_Material_Upgrade) && (Gold>=Cost_Gold_Upgrade))
		{
			Button_Upgrade_Item.spriteName="Button_1";
		}
		else
		{
			Button_Upgrade_Item.spriteName="Innactive_Button_1";
		}
		
		Button_Upgrade_Item.MarkAsChanged();
		
		
	}
	
	/// <summary>
	/// Frees the selected warehouse slot: it lowers the saved count, deletes every saved key for
	/// the slot, zeroes the item's fields, hides the slot and clears the info panel. It awards no
	/// material; AddMaterialForBreak does that.
	/// </summary>
	public void Break_Item()
	{
		Warehouse_Have--;
		
		ObscuredPrefs.SetInt("Warehouse_Have",Warehouse_Have);
		Text_Warehouse_Value.text=string.Format(Localization.Get("warehouse_value"),Warehouse_Have,Warehouse_Max);
		
		// Each key is the field prefix followed by SlotID. These names must match the
		// InventorySlot keys written in UpgradeItem.
		ObscuredPrefs.DeleteKey("InventorySlot_ItemID"+Item.SelectedItem.SlotID);
		ObscuredPrefs.DeleteKey("InventorySlot_Quality"+Item.SelectedItem.SlotID);
		ObscuredPrefs.DeleteKey("InventorySlot_TypeItem"+Item.SelectedItem.SlotID);
		ObscuredPrefs.DeleteKey("InventorySlot_Hell_Quality"+Item.SelectedItem.SlotID);
		ObscuredPrefs.DeleteKey("InventorySlot_Rare"+Item.SelectedItem.SlotID);
		ObscuredPrefs.DeleteKey("InventorySlot_Level"+Item.SelectedItem.SlotID);
		ObscuredPrefs.DeleteKey("InventorySlot_Attrib_1"+Item.SelectedItem.SlotID);
		ObscuredPrefs.DeleteKey("InventorySlot_Attrib_2"+Item.SelectedItem.SlotID);
		ObscuredPrefs.DeleteKey("InventorySlot_MaterialForBreak"+Item.SelectedItem.SlotID);
		ObscuredPrefs.DeleteKey("InventorySlot_CostUp_Gold"+Item.SelectedItem.SlotID);
		ObscuredPrefs.DeleteKey("InventorySlot_CostUp_Material"+Item.SelectedItem.SlotID);
		Item.SelectedItem.ItemID=0;
		Item.SelectedItem.Hell_Quality=false;
		Item.SelectedItem.Quality=0;
		Item.SelectedItem.TypeItem=string.Empty;
		Item.SelectedItem.Rare=0;
		Item.SelectedItem.Level=0;
		Item.SelectedItem.Attrib_1=0;
		Item.SelectedItem.Attrib_2=0;
		Item.SelectedItem.CostUp_Gold=0;
		Item.SelectedItem.CostUp_Material=0;
		Item.SelectedItem.MaterialForBreak=0;
		// Warehouse_List is indexed by SlotID, so this assumes a non-negative warehouse index.
		// Equipped rings elsewhere use SlotID -5 and -7.
		NGUITools.SetActive(Warehouse_List[Item.SelectedItem.SlotID].gameObject,false);
		if(Item.SelectedItem.HellSprite.activeSelf)
		{
			NGUITools.SetActive(Item.SelectedItem.HellSprite.gameObject,false);
		}
		// Re-enables the UIGrid on the warehouse grid so it can lay out the slots that are still
		// visible.
		Grid_Warehouse.GetComponent<UIGrid>().enabled=true;
		NGUITools.SetActive(Button_Break,false);
		NGUITools.SetActive(Button_Equip,false);
		NGUITools.SetActive(Button_OpenPanel_Upgrade,false);
		Inv_Text_TypeItem.text=string.Empty;
		Inv_Text_QulityItem.text=string.Empty;
		Inv_Text_HellQualityItem.text=string.Empty;
		Inv_Text_Attrib_1.text=string.Empty;
		Inv_Text_Attrib_2.text=string.Empty;
		Inv_Text_NameItem.text=string.Empty;
		NGUITools.SetActive(Icon_inv_Attrib_1,false);
		NGUITools.SetActive(SelectedItemWarehouse.gameObject,false);
	}
	
	/// <summary>
	/// Adds the reward from the last CalculateHowManyAddMaterialForBreak call and saves it. It
	/// reads the stored Material_AddForBreak rather than the item, so it still works after
	/// Break_Item has zeroed the item's fields.
	/// </summary>
	public void AddMaterialForBreak()
	{
		Materials=Materials+Material_AddForBreak;
		ObscuredPrefs.SetDouble("Materials",Materials);
		Stat_Break_Item=Stat_Break_Item+1;
		ObscuredPrefs.SetInt("Stat_Break_Item",Stat_Break_Item);
		Text_Check();
	}
	
	/// <summary>
	/// Does nothing unless both material and gold cover the costs computed by
	/// CalculateHowManyAddMaterialForBreak. Otherwise it spends them, raises the level, saves the
	/// item and refreshes the totals, texts and next costs.
	/// </summary>
	public void UpgradeItem()
	{
		if((Materials>=Cost_Material_Upgrade)&&(Gold>=Cost_Gold_Upgrade))
		{
			Gold=Gold-Cost_Gold_Upgrade;
			Materials=Materials-Cost_Material_Upgrade;
			// 75% of the material paid is floored and banked in the item for a later break: a cost
			// of 101 banks 75.
			ObscuredDouble mat_for_break=Math.Floor(Cost_Material_Upgrade*0.75);
			Item.SelectedItem.MaterialForBreak=Item.SelectedItem.MaterialForBreak+mat_for_break;
			Item.SelectedItem.Level=Item.SelectedItem.Level+1;
			Item.SelectedItem.Text_Level_Item.text="+"+Item.SelectedItem.Level;
			// Both costs grow 15% per level. Gold is stored unrounded. Material is stored rounded
			// up, while Cost_Material_Upgrade keeps the exact value: 100 becomes 115, then 132.25,
			// which is stored as 133.
			Item.SelectedItem.CostUp_Gold=Cost_Gold_Upgrade=Cost_Gold_Upgrade*1.15;
			Item.SelectedItem.CostUp_Material=Math.Ceiling(Cost_Material_Upgrade=Cost_Material_Upgrade*1.15);
			
			// Equipped items are saved under fixed Slot_<Type> keys, with values read from that
			// type's Slot_ field. The new values are saved only if SelectedItem is that same
			// object.
			if(Item.SelectedItem.isEquiped)
			{
			switch(Item.SelectedItem.TypeItem)
			{
				case "Weapon":
		// A weapon's Attrib_1 stays at its base, because damage is derived from Level. The weapon
		// branches therefore save the level and costs but not Attrib_1.
		checkDamage=Item.SelectedItem.Attrib_1+Item.SelectedItem.Attrib_1*(0.2f*Item.SelectedItem.Level);
		// When the level bonus is under 1 point, 1 is added instead of flooring: base 3 at level 1
		// gives 3.6, a bonus of 0.6, so the value becomes 4.6.
		if(checkDamage-Item.SelectedItem.Attrib_1<1)
		{
			checkDamage=checkDamage+1;
		}
		else
		{
			checkDamage=Math.Floor(checkDamage);
		}
			ObscuredPrefs.SetInt("Slot_Weapon_Level",Slot_Weapon.Level);
			ObscuredPrefs.SetDouble("Slot_Weapon_MaterialForBreak",Slot_Weapon.MaterialForBreak);
			ObscuredPrefs.SetDouble("Slot_Weapon_CostUp_Gold",Slot_Weapon.CostUp_Gold);
			ObscuredPrefs.SetDouble("Slot_Weapon_CostUp_Material",Slot_Weapon.CostUp_Material);
					break;
				case "Shield":
					// Non-weapon items gain Rare × 0.002 per upgrade, which is 0.2 percentage
					// points per rarity step: Rare 3 adds 0.006.
					Item.SelectedItem.Attrib_1=Item.SelectedItem.Attrib_1+Item.SelectedItem.Rare*0.002;
			ObscuredPrefs.SetInt("Slot_Shield_Level",Slot_Shield.Level);
			ObscuredPrefs.SetDouble("Slot_Shield_Attrib_1",Slot_Shield.Attrib_1);
			ObscuredPrefs.SetDouble("Slot_Shield_MaterialForBreak",Slot_Shield.MaterialForBreak);
			ObscuredPrefs.SetDouble("Slot_Shield_CostUp_Gold",Slot_Shield.CostUp_Gold);
			ObscuredPrefs.SetDouble("Slot_Shield_CostUp_Material",Slot_Shield.CostUp_Material);

					break;
				case "Armor":
					Item.SelectedItem.Attrib_1=Item.SelectedItem.Attrib_1+Item.SelectedItem.Rare*0.002;
			ObscuredPrefs.SetInt("Slot_Armor_Level",Slot_Armor.Level);
			ObscuredPrefs.SetDouble("Slot_Armor_Attrib_1",Slot_Armor.Attrib_1);
			ObscuredPrefs.SetDouble("Slot_Armor_MaterialForBreak",Slot_Armor.MaterialForBreak);
			ObscuredPrefs.SetDouble("Slot_Armor_CostUp_Gold",Slot_Armor.CostUp_Gold);
			ObscuredPrefs.SetDouble("Slot_Armor_CostUp_Material",Slot_Armor.CostUp_Material);

					break;
				case "Boots":
					Item.SelectedItem.Attrib_1=Item.SelectedItem.Attrib_1+Item.SelectedItem.Rare*0.002;
			ObscuredPrefs.SetInt("Slot_Boots_Level",Slot_Boots.Level);
			ObscuredPrefs.SetDouble("Slot_Boots_Attrib_1",Slot_Boots.Attrib_1);
			ObscuredPrefs.SetDouble("Slot_Boots_MaterialForBreak",Slot_Boots.MaterialForBreak);
			ObscuredPrefs.SetDouble("Slot_Boots_CostUp_Gold",Slot_Boots.CostUp_Gold);
			ObscuredPrefs.SetDouble("Slot_Boots_CostUp_Material",Slot_Boots.CostUp_Material);

					break;
				case "Helmet":
					Item.SelectedItem.Attrib_1=Item.SelectedItem.Attrib_1+Item.SelectedItem.Rare*0.002;
			ObscuredPrefs.SetInt("Slot_Helmet_Level",Slot_Helmet.Level);
			ObscuredPrefs.SetDouble("Slot_Helmet_Attrib_1",Slot_Helmet.Attrib_1);
			ObscuredPrefs.SetDouble("Slot_Helmet_MaterialForBreak",Slot_Helmet.MaterialForBreak);
			ObscuredPrefs.SetDouble("Slot_Helmet_CostUp_Gold",Slot_Helmet.CostUp_Gold);
			ObscuredPrefs.SetDouble("Slot_Helmet_CostUp_Material",Slot_Helmet.CostUp_Material);

					break;
				case "Necklaces":
					Item.SelectedItem.Attrib_1=Item.SelectedItem.Attrib_1+Item.SelectedItem.Rare*0.002;
			ObscuredPrefs.SetInt("Slot_Necklace_Level",Slot_Necklace.Level);
			ObscuredPrefs.SetDouble("Slot_Necklace_Attrib_1",Slot_Necklace.Attrib_1);
			ObscuredPrefs.SetDouble("Slot_Necklace_MaterialForBreak",Slot_Necklace.MaterialForBreak);
			ObscuredPrefs.SetDouble("Slot_Necklace_CostUp_Gold",Slot_Necklace.CostUp_Gold);
			ObscuredPrefs.SetDouble("Slot_Necklace_CostUp_Material",Slot_Necklace.CostUp_Material);

					break;
				case "Ring":
					Item.SelectedItem.Attrib_1=Item.SelectedItem.Attrib_1+Item.SelectedItem.Rare*0.002;
					// Ring slot -5 saves to the Slot_Ring_1 keys and -7 to the Slot_Ring_2 keys. A
					// ring with any other SlotID gets its Attrib_1 raised here but nothing saved.
					if(Item.SelectedItem.SlotID==-5)
					{
			ObscuredPrefs.SetInt("Slot_Ring_1_Level",Slot_Ring_1.Level);
			ObscuredPrefs.SetDouble("Slot_Ring_1_Attrib_1",Slot_Ring_1.Attrib_1);
			ObscuredPrefs.SetDouble("Slot_Ring_1_MaterialForBreak",Slot_Ring_1.MaterialForBreak);
			ObscuredPrefs.SetDouble("Slot_Ring_1_CostUp_Gold",Slot_Ring_1.CostUp_Gold);
			ObscuredPrefs.SetDouble("Slot_Ring_1_CostUp_Material",Slot_Ring_1.CostUp_Material);
					}
					else if(Item.SelectedItem.SlotID==-7)
					{
			ObscuredPrefs.SetInt("Slot_Ring_2_Level",Slot_Ring_2.Level);
			ObscuredPrefs.SetDouble("Slot_Ring_2_Attrib_1",Slot_Ring_2.Attrib_1);
			ObscuredPrefs.SetDouble("Slot_Ring_2_MaterialForBreak",Slot_Ring_2.MaterialForBreak);
			ObscuredPrefs.SetDouble("Slot_Ring_2_CostUp_Gold",Slot_Ring_2.CostUp_Gold);
			ObscuredPrefs.SetDouble("Slot_Ring_2_CostUp_Material",Slot_Ring_2.CostUp_Material);
					}
					break;
			}		
			}
			else
			{
		// Warehouse items follow the same stat rules as equipped ones, and are saved under
		// InventorySlot keys that Break_Item later deletes.
		if(Item.SelectedItem.TypeItem=="Weapon")
		{
		checkDamage=Item.SelectedItem.Attrib_1+Item.SelectedItem.Attrib_1*(0.2f*Item.SelectedItem.Level);
		if(checkDamage-Item.SelectedItem.Attrib_1<1)
		{
			checkDamage=checkDamage+1;
		}
		else
		{
			checkDamage=Math.Floor(checkDamage);
		}
		}
		else
		{
			Item.SelectedItem.Attrib_1=Item.SelectedItem.Attrib_1+Item.SelectedItem.Rare*0.002;
		}
			ObscuredPrefs.SetInt("InventorySlot_Level"+Item.SelectedItem.SlotID,Item.SelectedItem.Level);
			ObscuredPrefs.SetDouble("InventorySlot_Attrib_1"+Item.SelectedItem.SlotID,Item.SelectedItem.Attrib_1);
			ObscuredPrefs.SetDouble("InventorySlot_MaterialForBreak"+Item.SelectedItem.SlotID,Item.SelectedItem.MaterialForBreak);
			ObscuredPrefs.SetDouble("InventorySlot_CostUp_Gold"+Item.SelectedItem.SlotID,Item.SelectedItem.CostUp_Gold);
			ObscuredPrefs.SetDouble("InventorySlot_CostUp_Material"+Item.SelectedItem.SlotID,Item.SelectedItem.CostUp_Material);
			}
			// After the upgrade is saved, stats and currency are saved and redrawn.
			// CalculateHowManyAddMaterialForBreak then reads the newly raised stored costs to show
			// the next level's price.
			CheckStats(false,0,0);
			ObscuredPrefs.SetDouble("Materials",Materials);
			ObscuredPrefs.SetDouble("Gold",Gold);
			Text_Check();
			Item.SelectedItem.ShowInfoItem();
			CalculateHowManyAddMaterialForBreak();
			// The upgrade sound plays only while the Sound setting is on.
			if(Sound)
			{
			Control_Click.CC.Sound_Other.clip=Control_Click.CC.s_upgrade;
			Control_Click.CC.Sound_Other.Play();
			}
			Stat_Upgrade_Item=Stat_Upgrade_Item+1;
			ObscuredPrefs.SetInt("Stat_Upgrade_Item",Stat_Upgrade_Item);
		}
	}
	
}
