/*
 * Restores and persists player state through ObscuredPrefs, the anti-cheat library's key-value
 * store. Save writes experience, gold, two crafting values read from Craft_Control, and three
 * click and time counters under fixed string keys. LoadInventory first walks the warehouse slots,
 * rebuilding each occupied one from keys formed by a field prefix plus the slot's SlotID and
 * refreshing its visuals. It then reads eight named equipment slots, whose keys use the slot name
 * as prefix, and passes each one to LoadEquip once its fields are set. A key that was never
 * written silently yields the default given at the call, so key strings here must match those used
 * wherever the values are written.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public partial class Game_Control : MonoBehaviour
{
    /// <summary>
    /// Each call overwrites the previous value under the same key, so renaming a key here means
    /// later reads of the old key fall back to their defaults.
    /// </summary>
    public  void Save()
    {
        // The experience value and the two click counters use the int setter, while the others use
        // the double setter.
        ObscuredPrefs.SetInt("CurrentExp", CurrentExp);
        ObscuredPrefs.SetDouble("Gold", Gold);
        // Both crafting values are taken from Craft_Control's fields rather than from this class.
        ObscuredPrefs.SetDouble("Current_progress", Craft_Control.Current_progress);
        ObscuredPrefs.SetDouble("Need_Craft", Craft_Control.Need_Craft);
        ObscuredPrefs.SetInt("Stat_Click_Monster", Stat_Click_Monster);
        ObscuredPrefs.SetInt("Stat_Click_Craft", Stat_Click_Craft);
        ObscuredPrefs.SetDouble("Stat_Value_Total_Time_In_Game", Stat_Value_Total_Time_In_Game);
    }

    /// <summary>
    /// Warehouse slots are filled only when a stored ItemID is found, whereas every equipment slot
    /// is overwritten with stored values or defaults.
    /// </summary>
    public void LoadInventory()
    {
        for (int i = 0; i < GC.Warehouse_List.Length; i++)
        {
            // ItemID is read first with default 0. For a slot with SlotID 5 the key is
            // "InventorySlot_ItemID5". A result of 0 skips the whole slot, so its other fields,
            // its visibility and its label keep whatever they held before this call.
            Warehouse_List[i].ItemID = ObscuredPrefs.GetInt("InventorySlot_ItemID" + Warehouse_List[i].SlotID,0);
            if (Warehouse_List[i].ItemID != 0)
            {
                Warehouse_List[i].Quality = ObscuredPrefs.GetInt("InventorySlot_Quality" + Warehouse_List[i].SlotID, 0);
                Warehouse_List[i].Rare = ObscuredPrefs.GetInt("InventorySlot_Rare" + Warehouse_List[i].SlotID,0);
                // TypeItem falls back to an empty string and the numeric fields fall back to 0
                // when their keys are absent.
                Warehouse_List[i].TypeItem = ObscuredPrefs.GetString("InventorySlot_TypeItem" + Warehouse_List[i].SlotID,string.Empty);
                Warehouse_List[i].Hell_Quality = ObscuredPrefs.GetBool("InventorySlot_Hell_Quality" + Warehouse_List[i].SlotID, false);
                Warehouse_List[i].Level = ObscuredPrefs.GetInt("InventorySlot_Level" + Warehouse_List[i].SlotID,0);
                Warehouse_List[i].Attrib_1 = ObscuredPrefs.GetDouble("InventorySlot_Attrib_1" + Warehouse_List[i].SlotID,0);
                Warehouse_List[i].Attrib_2 = ObscuredPrefs.GetDouble("InventorySlot_Attrib_2" + Warehouse_List[i].SlotID,0);
                Warehouse_List[i].CostUp_Gold = ObscuredPrefs.GetDouble("InventorySlot_CostUp_Gold" + Warehouse_List[i].SlotID,0);
                Warehouse_List[i].CostUp_Material = ObscuredPrefs.GetDouble("InventorySlot_CostUp_Material" + Warehouse_List[i].SlotID,0);
                Warehouse_List[i].MaterialForBreak = ObscuredPrefs.GetDouble("InventorySlot_MaterialForBreak" + Warehouse_List[i].SlotID,0);
                
                // The hell-quality sprite is switched only when its current active state differs
                // from the stored flag, so an already correct sprite is left untouched.
                if (Warehouse_List[i].Hell_Quality == true)
                {
                    if (!Warehouse_List[i].HellSprite.activeSelf)
                    {
                        NGUITools.SetActive(Warehouse_List[i].HellSprite, true);
                    }
                }
                else if (Warehouse_List[i].HellSprite.activeSelf != false)
                {
                    NGUITools.SetActive(Warehouse_List[i].HellSprite, false);

                }
                // Only filled slots are activated here; empty slots are never deactivated by this
                // method.
                NGUITools.SetActive(Warehouse_List[i].gameObject, true);
                // The level label shows a plus sign and the number, so a Level of 3 gives "+3",
                // while 0 or any negative level clears the text.
                if (Warehouse_List[i].Level > 0)
                {
                    Warehouse_List[i].Text_Level_Item.text = "+" + Warehouse_List[i].Level;
                }
                else
                {
                    Warehouse_List[i].Text_Level_Item.text = "";
                }
                // LoadImageInventory runs last for the slot, after every field it could read has
                // been assigned.
                LoadImageInventory(Warehouse_List[i]);

            }
        }
        // The grid component is enabled after the loop, once every filled slot's GameObject is
        // active.
        Grid_Warehouse.GetComponent<UIGrid>().enabled = true;


        // Equipment keys are "Slot_Weapon_" plus the field name. Unlike the warehouse, the fields
        // are read without checking ItemID first, so an empty slot gets ItemID 0 and default
        // values for everything else.
        Slot_Weapon.ItemID = ObscuredPrefs.GetInt("Slot_Weapon_ItemID",0);
        Slot_Weapon.TypeItem = ObscuredPrefs.GetString("Slot_Weapon_TypeItem",string.Empty);
        Slot_Weapon.Rare = ObscuredPrefs.GetInt("Slot_Weapon_Rare",0);
        Slot_Weapon.Quality = ObscuredPrefs.GetInt("Slot_Weapon_Quality",0);
        Slot_Weapon.Hell_Quality = ObscuredPrefs.GetBool("Slot_Weapon_Hell_Quality", false);
        // isEquiped is read only for equipment slots; the warehouse loop never sets it.
        Slot_Weapon.isEquiped = ObscuredPrefs.GetBool("Slot_Weapon_isEquiped", false);
        Slot_Weapon.Level = ObscuredPrefs.GetInt("Slot_Weapon_Level", 0);
        Slot_Weapon.Attrib_1 = ObscuredPrefs.GetDouble("Slot_Weapon_Attrib_1", 0);
        Slot_Weapon.Attrib_2 = ObscuredPrefs.GetDouble("Slot_Weapon_Attrib_2", 0);
        Slot_Weapon.MaterialForBreak = ObscuredPrefs.GetDouble("Slot_Weapon_MaterialForBreak", 0);
        Slot_Weapon.CostUp_Gold = ObscuredPrefs.GetDouble("Slot_Weapon_CostUp_Gold", 0);
        Slot_Weapon.CostUp_Material = ObscuredPrefs.GetDouble("Slot_Weapon_CostUp_Material", 0);

        // LoadEquip receives the slot after all twelve of its fields are assigned, so any display
        // or stat work it does sees the loaded values.
        LoadEquip(Slot_Weapon);

        // Armor uses the same twelve fields and order as the weapon, with "Slot_Armor_" as the key
        // prefix.
        Slot_Armor.ItemID = ObscuredPrefs.GetInt("Slot_Armor_ItemID", 0);
        Slot_Armor.TypeItem = ObscuredPrefs.GetString("Slot_Armor_TypeItem", string.Empty);
        Slot_Armor.Rare = ObscuredPrefs.GetInt("Slot_Armor_Rare", 0);
        Slot_Armor.Quality = ObscuredPrefs.GetInt("Slot_Armor_Quality", 0);
        Slot_Armor.Hell_Quality = ObscuredPrefs.GetBool("Slot_Armor_Hell_Quality", false);
        Slot_Armor.isEquiped = ObscuredPrefs.GetBool("Slot_Armor_isEquiped", false);
        Slot_Armor.Level = ObscuredPrefs.GetInt("Slot_Armor_Level", 0);
        Slot_Armor.Attrib_1 = ObscuredPrefs.GetDouble("Slot_Armor_Attrib_1", 0);
        Slot_Armor.Attrib_2 = ObscuredPrefs.GetDouble("Slot_Armor_Attrib_2", 0);
        Slot_Armor.MaterialForBreak = ObscuredPrefs.GetDouble("Slot_Armor_MaterialForBreak", 0);
        Slot_Armor.CostUp_Gold = ObscuredPrefs.GetDouble("Slot_Armor_CostUp_Gold", 0);
        Slot_Armor.CostUp_Material = ObscuredPrefs.GetDouble("Slot_Armor_CostUp_Material", 0);

        LoadEquip(Slot_Armor);

        // Boots follow the same pattern, with "Slot_Boots_" as the key prefix.
        Slot_Boots.ItemID = ObscuredPrefs.GetInt("Slot_Boots_ItemID", 0);
        Slot_Boots.TypeItem = ObscuredPrefs.GetString("Slot_Boots_TypeItem", string.Empty);
        Slot_Boots.Rare = ObscuredPrefs.GetInt("Slot_Boots_Rare", 0);
        Slot_Boots.Quality = ObscuredPrefs.GetInt("Slot_Boots_Quality", 0);
        Slot_Boots.Hell_Quality = ObscuredPrefs.GetBool("Slot_Boots_Hell_Quality", false);
        Slot_Boots.isEquiped = ObscuredPrefs.GetBool("Slot_Boots_isEquiped", false);
        Slot_Boots.Level = ObscuredPrefs.GetInt("Slot_Boots_Level", 0);
        Slot_Boots.Attrib_1 = ObscuredPrefs.GetDouble("Slot_Boots_Attrib_1", 0);
        Slot_Boots.Attrib_2 = ObscuredPrefs.GetDouble("Slot_Boots_Attrib_2", 0);
        Slot_Boots.MaterialForBreak = ObscuredPrefs.GetDouble("Slot_Boots_MaterialForBreak", 0);
        Slot_Boots.CostUp_Gold = ObscuredPrefs.GetDouble("Slot_Boots_CostUp_Gold", 0);
        Slot_Boots.CostUp_Material = ObscuredPrefs.GetDouble("Slot_Boots_CostUp_Material", 0);

        LoadEquip(Slot_Boots);

        // The helmet follows the same pattern, with "Slot_Helmet_" as the key prefix.
        Slot_Helmet.ItemID = ObscuredPrefs.GetInt("Slot_Helmet_ItemID", 0);
        Slot_Helmet.TypeItem = ObscuredPrefs.GetString("Slot_Helmet_TypeItem", string.Empty);
        Slot_Helmet.Rare = ObscuredPrefs.GetInt("Slot_Helmet_Rare", 0);
        Slot_Helmet.Quality = ObscuredPrefs.GetInt("Slot_Helmet_Quality", 0);
        Slot_Helmet.Hell_Quality = ObscuredPrefs.GetBool("Slot_Helmet_Hell_Quality", false);
        Slot_Helmet.isEquiped = ObscuredPrefs.GetBool("Slot_Helmet_isEquiped", false);
        Slot_Helmet.Level = ObscuredPrefs.GetInt("Slot_Helmet_Level", 0);
        Slot_Helmet.Attrib_1 = ObscuredPrefs.GetDouble("Slot_Helmet_Attrib_1", 0);
        Slot_Helmet.Attrib_2 = ObscuredPrefs.GetDouble("Slot_Helmet_Attrib_2", 0);
        Slot_Helmet.MaterialForBreak = ObscuredPrefs.GetDouble("Slot_Helmet_MaterialForBreak", 0);
        Slot_Helmet.CostUp_Gold = ObscuredPrefs.GetDouble("Slot_Helmet_CostUp_Gold", 0);
        Slot_Helmet.CostUp_Material = ObscuredPrefs.GetDouble("Slot_Helmet_CostUp_Material", 0);

        LoadEquip(Slot_Helmet);

        // The shield follows the same pattern, with "Slot_Shield_" as the key prefix.
        Slot_Shield.ItemID = ObscuredPrefs.GetInt("Slot_Shield_ItemID", 0);
        Slot_Shield.TypeItem = ObscuredPrefs.GetString("Slot_Shield_TypeItem", string.Empty);
        Slot_Shield.Rare = ObscuredPrefs.GetInt("Slot_Shield_Rare", 0);
        Slot_Shield.Quality = ObscuredPrefs.GetInt("Slot_Shield_Quality", 0);
        Slot_Shield.Hell_Quality = ObscuredPrefs.GetBool("Slot_Shield_Hell_Quality", false);
        Slot_Shield.isEquiped = ObscuredPrefs.GetBool("Slot_Shield_isEquiped", false);
        Slot_Shield.Level = ObscuredPrefs.GetInt("Slot_Shield_Level", 0);
        Slot_Shield.Attrib_1 = ObscuredPrefs.GetDouble("Slot_Shield_Attrib_1", 0);
        Slot_Shield.Attrib_2 = ObscuredPrefs.GetDouble("Slot_Shield_Attrib_2", 0);
        Slot_Shield.MaterialForBreak = ObscuredPrefs.GetDouble("Slot_Shield_MaterialForBreak", 0);
        Slot_Shield.CostUp_Gold = ObscuredPrefs.GetDouble("Slot_Shield_CostUp_Gold", 0);
        Slot_Shield.CostUp_Material = ObscuredPrefs.GetDouble("Slot_Shield_CostUp_Material", 0);

        LoadEquip(Slot_Shield);


        // The necklace follows the same pattern, with "Slot_Necklace_" as the key prefix.
        Slot_Necklace.ItemID = ObscuredPrefs.GetInt("Slot_Necklace_ItemID", 0);
        Slot_Necklace.TypeItem = ObscuredPrefs.GetString("Slot_Necklace_TypeItem", string.Empty);
        Slot_Necklace.Rare = ObscuredPrefs.GetInt("Slot_Necklace_Rare", 0);
        Slot_Necklace.Quality = ObscuredPrefs.GetInt("Slot_Necklace_Quality", 0);
        Slot_Necklace.Hell_Quality = ObscuredPrefs.GetBool("Slot_Necklace_Hell_Quality", false);
        Slot_Necklace.isEquiped = ObscuredPrefs.GetBool("Slot_Necklace_isEquiped", false);
        Slot_Necklace.Level = ObscuredPrefs.GetInt("Slot_Necklace_Level", 0);
        Slot_Necklace.Attrib_1 = ObscuredPrefs.GetDouble("Slot_Necklace_Attrib_1", 0);
        Slot_Necklace.Attrib_2 = ObscuredPrefs.GetDouble("Slot_Necklace_Attrib_2", 0);
        Slot_Necklace.MaterialForBreak = ObscuredPrefs.GetDouble("Slot_Necklace_MaterialForBreak", 0);
        Slot_Necklace.CostUp_Gold = ObscuredPrefs.GetDouble("Slot_Necklace_CostUp_Gold", 0);
        Slot_Necklace.CostUp_Material = ObscuredPrefs.GetDouble("Slot_Necklace_CostUp_Material", 0);

        LoadEquip(Slot_Necklace);

        // The two ring slots are separate fields with separate key prefixes, "Slot_Ring_1_" and
        // "Slot_Ring_2_". This keeps their stored values apart even when both hold the same kind
        // of item.
        Slot_Ring_1.ItemID = ObscuredPrefs.GetInt("Slot_Ring_1_ItemID", 0);
        Slot_Ring_1.TypeItem = ObscuredPrefs.GetString("Slot_Ring_1_TypeItem", string.Empty);
        Slot_Ring_1.Rare = ObscuredPrefs.GetInt("Slot_Ring_1_Rare", 0);
        Slot_Ring_1.Quality = ObscuredPrefs.GetInt("Slot_Ring_1_Quality", 0);
        Slot_Ring_1.Hell_Quality = ObscuredPrefs.GetBool("Slot_Ring_1_Hell_Quality", false);
        Slot_Ring_1.isEquiped = ObscuredPrefs.GetBool("Slot_Ring_1_isEquiped", false);
        Slot_Ring_1.Level = ObscuredPrefs.GetInt("Slot_Ring_1_Level", 0);
        Slot_Ring_1.Attrib_1 = ObscuredPrefs.GetDouble("Slot_Ring_1_Attrib_1", 0);
        Slot_Ring_1.Attrib_2 = ObscuredPrefs.GetDouble("Slot_Ring_1_Attrib_2", 0);
        Slot_Ring_1.MaterialForBreak = ObscuredPrefs.GetDouble("Slot_Ring_1_MaterialForBreak", 0);
        Slot_Ring_1.CostUp_Gold = ObscuredPrefs.GetDouble("Slot_Ring_1_CostUp_Gold", 0);
        Slot_Ring_1.CostUp_Material = ObscuredPrefs.GetDouble("Slot_Ring_1_CostUp_Material", 0);

        LoadEquip(Slot_Ring_1);

        // The second ring is read the same way and is the last equipment slot loaded.
        Slot_Ring_2.ItemID = ObscuredPrefs.GetInt("Slot_Ring_2_ItemID", 0);
        Slot_Ring_2.TypeItem = ObscuredPrefs.GetString("Slot_Ring_2_TypeItem", string.Empty);
        Slot_Ring_2.Rare = ObscuredPrefs.GetInt("Slot_Ring_2_Rare", 0);
        Slot_Ring_2.Quality = ObscuredPrefs.GetInt("Slot_Ring_2_Quality", 0);
        Slot_Ring_2.Hell_Quality = ObscuredPrefs.GetBool("Slot_Ring_2_Hell_Quality", false);
        Slot_Ring_2.isEquiped = ObscuredPrefs.GetBool("Slot_Ring_2_isEquiped", false);
        Slot_Ring_2.Level = ObscuredPrefs.GetInt("Slot_Ring_2_Level", 0);
        Slot_Ring_2.Attrib_1 = ObscuredPrefs.GetDouble("Slot_Ring_2_Attrib_1", 0);
        Slot_Ring_2.Attrib_2 = ObscuredPrefs.GetDouble("Slot_Ring_2_Attrib_2", 0);
        Slot_Ring_2.MaterialForBreak = ObscuredPrefs.GetDouble("Slot_Ring_2_MaterialForBreak", 0);
        Slot_Ring_2.CostUp_Gold = ObscuredPrefs.GetDouble("Slot_Ring_2_CostUp_Gold", 0);
        Slot_Ring_2.CostUp_Material = ObscuredPrefs.GetDouble("Slot_Ring_2_CostUp_Material", 0);

        // After this final LoadEquip, all eight equipment slots and every occupied warehouse slot
        // reflect the stored values.
        LoadEquip(Slot_Ring_2);
    }
}
