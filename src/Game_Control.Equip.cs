/*
 * Moves the selected inventory item into the equipment slot that matches its type string, and
 * persists the result with ObscuredPrefs. Equip_Item picks a sound clip and a target slot, then
 * hands off to EquipToSlot. EquipToSlot parks any item already in that slot in the shared TempSlot
 * buffer, copies the new item in and saves the slot. It then either calls Break_Item or writes the
 * displaced item back into the selected inventory entry.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public partial class Game_Control : MonoBehaviour
{
    public void Equip_Item()
    {
        // A type string matching no case changes no slot, but the sound, unselect and stats steps
        // below still run.
        switch (Item.SelectedItem.TypeItem)
        {
            case "Weapon":
                AS.clip = EquipItem[0];
                EquipToSlot(Slot_Weapon, "Slot_Weapon");
                // During the open-inventory tutorial step, the first weapon equip enables the
                // unequip and upgrade buttons and advances the tutorial.
                if (Tutorial_Control.CurrentPart == Tutorial_Control.Tutorial.Click_Open_Inventory)
                {
                    Button_Unequip.GetComponent<BoxCollider>().enabled = true;
                    Button_OpenPanel_Upgrade.GetComponent<BoxCollider>().enabled = true;
                    Button_Unequip.GetComponent<UISprite>().spriteName = "Button_1";
                    Button_OpenPanel_Upgrade.GetComponent<UISprite>().spriteName = "Button_1";
                    Tutorial_Control.TC.NextStep();
                }
                break;

            case "Armor":
                AS.clip = EquipItem[1];
                EquipToSlot(Slot_Armor, "Slot_Armor");
                break;

            case "Boots":
                AS.clip = EquipItem[1];
                EquipToSlot(Slot_Boots, "Slot_Boots");
                break;

            case "Helmet":
                AS.clip = EquipItem[1];
                EquipToSlot(Slot_Helmet, "Slot_Helmet");
                break;

            case "Shield":
                AS.clip = EquipItem[3];
                EquipToSlot(Slot_Shield, "Slot_Shield");
                break;

            case "Necklaces":
                AS.clip = EquipItem[2];
                EquipToSlot(Slot_Necklace, "Slot_Necklace");
                break;

            case "Ring":
                AS.clip = EquipItem[2];
                // The second ring slot is used only when the first is filled and the second is
                // empty; in every other case, both-filled included, ring slot 1 is replaced.
                if (Slot_Ring_1.isEquiped && !Slot_Ring_2.isEquiped)
                    EquipToSlot(Slot_Ring_2, "Slot_Ring_2");
                else
                    EquipToSlot(Slot_Ring_1, "Slot_Ring_1");
                break;
        }
        if (Sound)
            AS.Play();

        UnselectInventory();
        // Runs after the slot and inventory data are updated, so it sees the new equipment.
        CheckStats(false, 0d, 0);
    }

    private void EquipToSlot(Item slot, string key)
    {
        if (slot.isEquiped)
            CopyItemData(slot, TempSlot);

        CopyItemData(Item.SelectedItem, slot);
        NGUITools.SetActive(slot.Empty_Sprite, false);
        // Level 3 shows "+3"; level 0 shows an empty label.
        if (slot.Level > 0)
            slot.Text_Level_Item.text = "+" + slot.Level;
        else
            slot.Text_Level_Item.text = string.Empty;

        SaveEquipSlot(slot, key);
        LoadEquip(slot);

        if (!slot.isEquiped)
        {
            Break_Item();
        }
        else
        {
            CopyItemData(TempSlot, Item.SelectedItem);
            SaveInventorySlot(Item.SelectedItem);
            LoadEquip(Item.SelectedItem);
        }
        slot.isEquiped = true;
    }

    /// <summary>
    /// Copies eleven data fields only; SlotID, isEquiped and UI references stay with each Item
    /// object.
    /// </summary>
    private static void CopyItemData(Item from, Item to)
    {
        to.ItemID = from.ItemID;
        to.TypeItem = from.TypeItem;
        to.Rare = from.Rare;
        to.Quality = from.Quality;
        to.Hell_Quality = from.Hell_Quality;
        to.Level = from.Level;
        to.Attrib_1 = from.Attrib_1;
        to.Attrib_2 = from.Attrib_2;
        to.CostUp_Gold = from.CostUp_Gold;
        to.CostUp_Material = from.CostUp_Material;
        to.MaterialForBreak = from.MaterialForBreak;
    }

    /// <summary>
    /// Keys are the slot key plus a suffix, for example "Slot_Weapon_Level". The "_isEquiped" key
    /// is always stored as true.
    /// </summary>
    private static void SaveEquipSlot(Item slot, string key)
    {
        ObscuredPrefs.SetInt(key + "_ItemID", slot.ItemID);
        ObscuredPrefs.SetString(key + "_TypeItem", slot.TypeItem);
        ObscuredPrefs.SetInt(key + "_Rare", slot.Rare);
        ObscuredPrefs.SetInt(key + "_Quality", slot.Quality);
        ObscuredPrefs.SetBool(key + "_Hell_Quality", slot.Hell_Quality);
        ObscuredPrefs.SetInt(key + "_Level", slot.Level);
        ObscuredPrefs.SetBool(key + "_isEquiped", true);
        ObscuredPrefs.SetDouble(key + "_Attrib_1", slot.Attrib_1);
        ObscuredPrefs.SetDouble(key + "_Attrib_2", slot.Attrib_2);
        ObscuredPrefs.SetDouble(key + "_CostUp_Gold", slot.CostUp_Gold);
        ObscuredPrefs.SetDouble(key + "_CostUp_Material", slot.CostUp_Material);
        ObscuredPrefs.SetDouble(key + "_MaterialForBreak", slot.MaterialForBreak);
    }

    /// <summary>
    /// Keys put the slot number last, for example "InventorySlot_Level5" for SlotID 5. No isEquiped
    /// value is written here.
    /// </summary>
    private static void SaveInventorySlot(Item item)
    {
        ObscuredPrefs.SetInt("InventorySlot_ItemID" + item.SlotID, item.ItemID);
        ObscuredPrefs.SetString("InventorySlot_TypeItem" + item.SlotID, item.TypeItem);
        ObscuredPrefs.SetInt("InventorySlot_Rare" + item.SlotID, item.Rare);
        ObscuredPrefs.SetInt("InventorySlot_Quality" + item.SlotID, item.Quality);
        ObscuredPrefs.SetBool("InventorySlot_Hell_Quality" + item.SlotID, item.Hell_Quality);
        ObscuredPrefs.SetInt("InventorySlot_Level" + item.SlotID, item.Level);
        ObscuredPrefs.SetDouble("InventorySlot_Attrib_1" + item.SlotID, item.Attrib_1);
        ObscuredPrefs.SetDouble("InventorySlot_Attrib_2" + item.SlotID, item.Attrib_2);
        ObscuredPrefs.SetDouble("InventorySlot_CostUp_Gold" + item.SlotID, item.CostUp_Gold);
        ObscuredPrefs.SetDouble("InventorySlot_CostUp_Material" + item.SlotID, item.CostUp_Material);
        ObscuredPrefs.SetDouble("InventorySlot_MaterialForBreak" + item.SlotID, item.MaterialForBreak);
    }
}
