/*
 * Moves the currently selected equipped item back into the warehouse when there is room. It then
 * empties the matching equipment slot in three places: on screen, in its in-memory fields and in
 * its saved ObscuredPrefs keys. The switch on Item.SelectedItem.TypeItem picks one of eight slot
 * fields, with the two ring slots told apart by SlotID, and runs the same reset on it. After the
 * switch, shared steps run whatever the type: an optional sound, clearing of the inventory detail
 * texts and buttons, re-enabling of the warehouse grid and a final CheckStats call. When the
 * warehouse is full, none of this runs.
 */
using UnityEngine;
public partial class Game_Control : MonoBehaviour {
	/// <summary>
	/// Takes no parameter and works on Item.SelectedItem instead, so the selection must already
	/// point at an equipped item. The type string must match a case exactly, for example
	/// "Necklaces" and not "Necklace". If it matches no case, no slot is cleared, but the warehouse
	/// call and the panel clearing after the switch still run.
	/// </summary>
	public void Unequip_Item(){
		// Capacity guard. With Warehouse_Have equal to Warehouse_Max, for example 40 of 40, the
		// whole body is skipped and the item stays in its slot with its stored keys intact.
		if(Warehouse_Have < Warehouse_Max){
			// Called first, while Item.SelectedItem and the equipment slot still hold the item's
			// data; every reset below happens after this call.
			Control_Click.CC.AddItemToWarehouse(2);
			// Clip index per type: Weapon uses 0; Armor, Boots and Helmet use 1; Necklaces and
			// Ring use 2; Shield uses 3. The switch only assigns the clip, and playback happens
			// after it.
			switch(Item.SelectedItem.TypeItem){
			case "Weapon":
				// Each case follows the same order: pick the clip, restore the empty frame look,
				// zero the twelve item fields, then delete the twelve stored keys.
				AS.clip = EquipItem[0];
				// Returns the slot to its empty look: level text cleared, empty placeholder shown,
				// item icon and quality marker hidden, and the frame given RareItemColor[0] with
				// the "frame" sprite and gradient on.
				Slot_Weapon.Text_Level_Item.text = string.Empty;
				NGUITools.SetActive(Slot_Weapon.Empty_Sprite,true);
				NGUITools.SetActive(Slot_Weapon.SpriteItem.gameObject, false);
				Slot_Weapon.GetComponent<UISprite>().color = RareItemColor[0];
				Slot_Weapon.GetComponent<UISprite>().applyGradient = true;
				Slot_Weapon.GetComponent<UISprite>().spriteName = "frame";
				NGUITools.SetActive(Slot_Weapon.Sprite_Quality.gameObject, false);

				// Zeroes all twelve item fields in memory; each one has a stored key of the same
				// name deleted just below.
				Slot_Weapon.ItemID = 0;
				Slot_Weapon.TypeItem = string.Empty;
				Slot_Weapon.Rare = 0;
				Slot_Weapon.Quality = 0;
				Slot_Weapon.Hell_Quality = false;
				Slot_Weapon.Level = 0;
				Slot_Weapon.isEquiped = false;
				Slot_Weapon.Attrib_1 = 0;
				Slot_Weapon.Attrib_2 = 0;
				Slot_Weapon.CostUp_Gold = 0;
				Slot_Weapon.CostUp_Material = 0;
				Slot_Weapon.MaterialForBreak = 0;

				// Key names are "Slot_Weapon_" plus the field name, so a later read of these keys
				// finds no stored value for the slot. A field added to the slot class needs both a
				// reset line above and a matching DeleteKey here.
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Weapon_ItemID");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Weapon_TypeItem");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Weapon_Rare");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Weapon_Quality");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Weapon_Hell_Quality");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Weapon_Level");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Weapon_isEquiped");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Weapon_Attrib_1");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Weapon_Attrib_2");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Weapon_CostUp_Gold");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Weapon_CostUp_Material");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Weapon_MaterialForBreak");
			break;
			case "Armor":
				// Armor shares clip index 1 with Boots and Helmet.
				AS.clip = EquipItem[1];
				// Same frame reset as the weapon case, applied to Slot_Armor.
				Slot_Armor.Text_Level_Item.text = string.Empty;
				NGUITools.SetActive(Slot_Armor.Empty_Sprite,true);
				NGUITools.SetActive(Slot_Armor.SpriteItem.gameObject, false);
				Slot_Armor.GetComponent<UISprite>().color = RareItemColor[0];
				Slot_Armor.GetComponent<UISprite>().applyGradient = true;
				Slot_Armor.GetComponent<UISprite>().spriteName = "frame";
				NGUITools.SetActive(Slot_Armor.Sprite_Quality.gameObject, false);

				// Same twelve fields as the weapon case, reset on Slot_Armor.
				Slot_Armor.ItemID = 0;
				Slot_Armor.TypeItem = string.Empty;
				Slot_Armor.Rare = 0;
				Slot_Armor.Quality = 0;
				Slot_Armor.Hell_Quality = false;
				Slot_Armor.Level = 0;
				Slot_Armor.isEquiped = false;
				Slot_Armor.Attrib_1 = 0;
				Slot_Armor.Attrib_2 = 0;
				Slot_Armor.CostUp_Gold = 0;
				Slot_Armor.CostUp_Material = 0;
				Slot_Armor.MaterialForBreak = 0;

				// Keys use the "Slot_Armor_" prefix and must stay in step with the field list
				// above.
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Armor_ItemID");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Armor_TypeItem");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Armor_Rare");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Armor_Quality");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Armor_Hell_Quality");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Armor_Level");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Armor_isEquiped");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Armor_Attrib_1");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Armor_Attrib_2");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Armor_CostUp_Gold");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Armor_CostUp_Material");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Armor_MaterialForBreak");
			break;
			case "Boots":
				// Boots also plays clip index 1.
				AS.clip = EquipItem[1];
				// Restores the empty frame look of Slot_Boots.
				Slot_Boots.Text_Level_Item.text = string.Empty;
				NGUITools.SetActive(Slot_Boots.Empty_Sprite,true);
				NGUITools.SetActive(Slot_Boots.SpriteItem.gameObject, false);
				Slot_Boots.GetComponent<UISprite>().color = RareItemColor[0];
				Slot_Boots.GetComponent<UISprite>().applyGradient = true;
				Slot_Boots.GetComponent<UISprite>().spriteName = "frame";
				NGUITools.SetActive(Slot_Boots.Sprite_Quality.gameObject, false);

				// Clears the boots item data in memory.
				Slot_Boots.ItemID = 0;
				Slot_Boots.TypeItem = string.Empty;
				Slot_Boots.Rare = 0;
				Slot_Boots.Quality = 0;
				Slot_Boots.Hell_Quality = false;
				Slot_Boots.Level = 0;
				Slot_Boots.isEquiped = false;
				Slot_Boots.Attrib_1 = 0;
				Slot_Boots.Attrib_2 = 0;
				Slot_Boots.CostUp_Gold = 0;
				Slot_Boots.CostUp_Material = 0;
				Slot_Boots.MaterialForBreak = 0;

				// Deletes the stored "Slot_Boots_" keys, one per field reset above.
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Boots_ItemID");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Boots_TypeItem");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Boots_Rare");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Boots_Quality");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Boots_Hell_Quality");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Boots_Level");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Boots_isEquiped");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Boots_Attrib_1");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Boots_Attrib_2");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Boots_CostUp_Gold");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Boots_CostUp_Material");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Boots_MaterialForBreak");
			break;
			case "Helmet":
				// Helmet is the third type on clip index 1.
				AS.clip = EquipItem[1];
				// Restores the empty frame look of Slot_Helmet.
				Slot_Helmet.Text_Level_Item.text = string.Empty;
				NGUITools.SetActive(Slot_Helmet.Empty_Sprite,true);
				NGUITools.SetActive(Slot_Helmet.SpriteItem.gameObject, false);
				Slot_Helmet.GetComponent<UISprite>().color = RareItemColor[0];
				Slot_Helmet.GetComponent<UISprite>().applyGradient = true;
				Slot_Helmet.GetComponent<UISprite>().spriteName = "frame";
				NGUITools.SetActive(Slot_Helmet.Sprite_Quality.gameObject, false);

				// Zeroes the helmet slot's twelve fields.
				Slot_Helmet.ItemID = 0;
				Slot_Helmet.TypeItem = string.Empty;
				Slot_Helmet.Rare = 0;
				Slot_Helmet.Quality = 0;
				Slot_Helmet.Hell_Quality = false;
				Slot_Helmet.Level = 0;
				Slot_Helmet.isEquiped = false;
				Slot_Helmet.Attrib_1 = 0;
				Slot_Helmet.Attrib_2 = 0;
				Slot_Helmet.CostUp_Gold = 0;
				Slot_Helmet.CostUp_Material = 0;
				Slot_Helmet.MaterialForBreak = 0;

				// Deletes the stored "Slot_Helmet_" keys.
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Helmet_ItemID");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Helmet_TypeItem");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Helmet_Rare");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Helmet_Quality");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Helmet_Hell_Quality");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Helmet_Level");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Helmet_isEquiped");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Helmet_Attrib_1");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Helmet_Attrib_2");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Helmet_CostUp_Gold");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Helmet_CostUp_Material");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Helmet_MaterialForBreak");
			break; 
			case "Shield":
				// Shield is the only type on clip index 3.
				AS.clip = EquipItem[3];
				// Restores the empty frame look of Slot_Shield.
				Slot_Shield.Text_Level_Item.text = string.Empty;
				NGUITools.SetActive(Slot_Shield.Empty_Sprite,true);
				NGUITools.SetActive(Slot_Shield.SpriteItem.gameObject, false);
				Slot_Shield.GetComponent<UISprite>().color = RareItemColor[0];
				Slot_Shield.GetComponent<UISprite>().applyGradient = true;
				Slot_Shield.GetComponent<UISprite>().spriteName = "frame";
				NGUITools.SetActive(Slot_Shield.Sprite_Quality.gameObject, false);

				// Clears the shield item data in memory.
				Slot_Shield.ItemID = 0;
				Slot_Shield.TypeItem = string.Empty;
				Slot_Shield.Rare = 0;
				Slot_Shield.Quality = 0;
				Slot_Shield.Hell_Quality = false;
				Slot_Shield.Level = 0;
				Slot_Shield.isEquiped = false;
				Slot_Shield.Attrib_1 = 0;
				Slot_Shield.Attrib_2 = 0;
				Slot_Shield.CostUp_Gold = 0;
				Slot_Shield.CostUp_Material = 0;
				Slot_Shield.MaterialForBreak = 0;

				// Deletes the stored "Slot_Shield_" keys.
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Shield_ItemID");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Shield_TypeItem");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Shield_Rare");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Shield_Quality");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Shield_Hell_Quality");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Shield_Level");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Shield_isEquiped");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Shield_Attrib_1");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Shield_Attrib_2");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Shield_CostUp_Gold");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Shield_CostUp_Material");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Shield_MaterialForBreak");
			break;
			case "Necklaces":
				// The type string here is the plural "Necklaces", but the slot field and key
				// prefix use the singular Slot_Necklace.
				AS.clip = EquipItem[2];
				// Restores the empty frame look of Slot_Necklace.
				Slot_Necklace.Text_Level_Item.text = string.Empty;
				NGUITools.SetActive(Slot_Necklace.Empty_Sprite,true);
				NGUITools.SetActive(Slot_Necklace.SpriteItem.gameObject, false);
				Slot_Necklace.GetComponent<UISprite>().color = RareItemColor[0];
				Slot_Necklace.GetComponent<UISprite>().applyGradient = true;
				Slot_Necklace.GetComponent<UISprite>().spriteName = "frame";
				NGUITools.SetActive(Slot_Necklace.Sprite_Quality.gameObject, false);

				// Zeroes the necklace slot's twelve fields.
				Slot_Necklace.ItemID = 0;
				Slot_Necklace.TypeItem = string.Empty;
				Slot_Necklace.Rare = 0;
				Slot_Necklace.Quality = 0;
				Slot_Necklace.Hell_Quality = false;
				Slot_Necklace.Level = 0;
				Slot_Necklace.isEquiped = false;
				Slot_Necklace.Attrib_1 = 0;
				Slot_Necklace.Attrib_2 = 0;
				Slot_Necklace.CostUp_Gold = 0;
				Slot_Necklace.CostUp_Material = 0;
				Slot_Necklace.MaterialForBreak = 0;

				// Deletes the stored "Slot_Necklace_" keys.
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Necklace_ItemID");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Necklace_TypeItem");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Necklace_Rare");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Necklace_Quality");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Necklace_Hell_Quality");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Necklace_Level");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Necklace_isEquiped");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Necklace_Attrib_1");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Necklace_Attrib_2");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Necklace_CostUp_Gold");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Necklace_CostUp_Material");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Necklace_MaterialForBreak");
			break;
			case "Ring":
				// Both ring slots share clip index 2, and it is set before the slot is chosen.
				AS.clip = EquipItem[2];
				// Rings use two slots: SlotID -5 selects Slot_Ring_1 and -7 selects Slot_Ring_2.
				// Any other SlotID clears neither ring slot, yet the clip is set and the shared
				// steps after the switch still run.
				if(Item.SelectedItem.SlotID == -5){
				// Restores the empty frame look of Slot_Ring_1.
				Slot_Ring_1.Text_Level_Item.text = string.Empty;
				NGUITools.SetActive(Slot_Ring_1.Empty_Sprite,true);
				NGUITools.SetActive(Slot_Ring_1.SpriteItem.gameObject, false);
				Slot_Ring_1.GetComponent<UISprite>().color = RareItemColor[0];
				Slot_Ring_1.GetComponent<UISprite>().applyGradient = true;
				Slot_Ring_1.GetComponent<UISprite>().spriteName = "frame";
				NGUITools.SetActive(Slot_Ring_1.Sprite_Quality.gameObject, false);

				// Zeroes the first ring slot's fields.
				Slot_Ring_1.ItemID = 0;
				Slot_Ring_1.TypeItem = string.Empty;
				Slot_Ring_1.Rare = 0;
				Slot_Ring_1.Quality = 0;
				Slot_Ring_1.Hell_Quality = false;
				Slot_Ring_1.Level = 0;
				Slot_Ring_1.isEquiped = false;
				Slot_Ring_1.Attrib_1 = 0;
				Slot_Ring_1.Attrib_2 = 0;
				Slot_Ring_1.CostUp_Gold = 0;
				Slot_Ring_1.CostUp_Material = 0;
				Slot_Ring_1.MaterialForBreak = 0;

				// Deletes the stored "Slot_Ring_1_" keys; the second ring slot's keys are left
				// untouched.
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Ring_1_ItemID");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Ring_1_TypeItem");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Ring_1_Rare");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Ring_1_Quality");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Ring_1_Hell_Quality");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Ring_1_Level");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Ring_1_isEquiped");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Ring_1_Attrib_1");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Ring_1_Attrib_2");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Ring_1_CostUp_Gold");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Ring_1_CostUp_Material");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Ring_1_MaterialForBreak");
				}else if(Item.SelectedItem.SlotID == -7){
				// Branch for SlotID -7; same steps as the first ring branch, on Slot_Ring_2 and
				// its "Slot_Ring_2_" keys.
				Slot_Ring_2.Text_Level_Item.text = string.Empty;
				NGUITools.SetActive(Slot_Ring_2.Empty_Sprite,true);
				NGUITools.SetActive(Slot_Ring_2.SpriteItem.gameObject, false);
				Slot_Ring_2.GetComponent<UISprite>().color = RareItemColor[0];
				Slot_Ring_2.GetComponent<UISprite>().applyGradient = true;
				Slot_Ring_2.GetComponent<UISprite>().spriteName = "frame";
				NGUITools.SetActive(Slot_Ring_2.Sprite_Quality.gameObject, false);

				// Zeroes the second ring slot's fields.
				Slot_Ring_2.ItemID = 0;
				Slot_Ring_2.TypeItem = string.Empty;
				Slot_Ring_2.Rare = 0;
				Slot_Ring_2.Quality = 0;
				Slot_Ring_2.Hell_Quality = false;
				Slot_Ring_2.Level = 0;
				Slot_Ring_2.isEquiped = false;
				Slot_Ring_2.Attrib_1 = 0;
				Slot_Ring_2.Attrib_2 = 0;
				Slot_Ring_2.CostUp_Gold = 0;
				Slot_Ring_2.CostUp_Material = 0;
				Slot_Ring_2.MaterialForBreak = 0;

				// Deletes only the stored "Slot_Ring_2_" keys.
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Ring_2_ItemID");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Ring_2_TypeItem");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Ring_2_Rare");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Ring_2_Quality");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Ring_2_Hell_Quality");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Ring_2_Level");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Ring_2_isEquiped");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Ring_2_Attrib_1");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Ring_2_Attrib_2");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Ring_2_CostUp_Gold");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Ring_2_CostUp_Material");
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey("Slot_Ring_2_MaterialForBreak");
				}

			// Closes the ring case, whichever ring branch ran or if neither ran.
			break;
			
			}

			// Plays whichever clip the switch assigned. If TypeItem matched no case, AS.clip keeps
			// the clip from its last assignment and that one plays. With Sound false, the clip is
			// still assigned but nothing plays.
			if(Sound == true)
				AS.Play();

			// Clears the inventory detail texts so no stats of the item that just left the slot
			// remain shown.
			Inv_Text_TypeItem.text = string.Empty;
			Inv_Text_QulityItem.text = string.Empty;
			Inv_Text_HellQualityItem.text = string.Empty;
			Inv_Text_Attrib_1.text = string.Empty;
			Inv_Text_Attrib_2.text = string.Empty;
			Inv_Text_NameItem.text = string.Empty;
			// Hides the attribute icon and the upgrade and unequip buttons, so they are not
			// offered for a slot that is now empty.
			NGUITools.SetActive(Icon_inv_Attrib_1,false);
			NGUITools.SetActive(Button_OpenPanel_Upgrade,false);
			NGUITools.SetActive(Button_Unequip,false);
			// Hides the selection highlight. The next line reads Item.SelectedItem again, so the
			// selection must still be set at this point.
			NGUITools.SetActive(SelectedItemInventory.gameObject,false);
			NGUITools.SetActive(Item.SelectedItem.HellSprite.gameObject,false);
			// Turns the warehouse UIGrid component back on, after AddItemToWarehouse has already
			// run at the start of the method.
			GC.Grid_Warehouse.GetComponent<UIGrid>().enabled = true;

			// Called last, after the slot fields are zeroed, so any slot values it reads already
			// show the slot as empty.
			CheckStats(false,0,0);
		}	
	}
}
