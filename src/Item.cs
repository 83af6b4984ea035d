/*
 * Builds the info panel text for one item, and derives base attribute values from the item's type,
 * rarity, quality and hell flag. ShowInfoItem picks one of two paths. An item with a negative
 * SlotID that is equipped gets its plain stats and the unequip button. An item with SlotID of zero
 * or more gets the break and equip buttons, and if it is not equipped its stats are compared with
 * the item in the matching Game_Control slot, with the differences coloured. Both paths write into
 * labels and selection markers owned by the Game_Control.GC singleton and set the static
 * SelectedItem. The comparison path relies on CheckStats filling Game_Control.Attrib_01_Check just
 * before it is read. CheckAttrib_1 and CheckAttrib_2 return values computed from Rare and Quality,
 * using the shared scratch fields attrib and result.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System;

/// <summary>
/// Inventory or storehouse item view. Fields are Anti-Cheat Toolkit obscured types.
/// </summary>
public class Item : MonoBehaviour
{
    /// <summary>
    /// ShowInfoItem branches on this value. A negative value together with isEquiped takes the
    /// equipped path, and zero or more takes the slot path. A negative value with isEquiped false
    /// matches neither branch, so ShowInfoItem then changes nothing.
    /// </summary>
    public ObscuredInt SlotID;
    /// <summary>
    /// Matched as an exact, case-sensitive string against "Weapon", "Armor", "Helmet", "Shield",
    /// "Boots", "Necklaces" and "Ring". It is also joined into the localization keys "type_" +
    /// TypeItem and "name_" + TypeItem + "_" + Rare. Any other value falls to the empty default
    /// cases: no attribute text is written and both CheckAttrib methods return 0.
    /// </summary>
    public ObscuredString TypeItem;
    public ObscuredString NameItem;
    public ObscuredInt ItemID;
    /// <summary>
    /// Rarity drives the name key and most formulas. For example, the weapon hit chance shown is 75
    /// + Rare - 1, so Rare 3 shows 77%. Armor defence and shield block show Rare * 1.5, so Rare 3
    /// shows 4.5%.
    /// </summary>
    public ObscuredInt Rare;
    /// <summary>
    /// CheckAttrib_1 and CheckAttrib_2 read Quality as 1 to 5, and it also forms the key "quality_"
    /// + Quality. Values outside 1 to 5 take each method's fall-through case rather than raising an
    /// error.
    /// </summary>
    public ObscuredInt Quality;
    /// <summary>
    /// Upgrade level. It scales the displayed weapon damage by 20% per level and adds a " +Level"
    /// suffix to the name when it is not 0.
    /// </summary>
    public ObscuredInt Level;
    /// <summary>
    /// CheckAttrib_1 doubles every result when this is set, and ShowInfoItem then shows the
    /// "Hell_quality" text in place of an empty label.
    /// </summary>
    public ObscuredBool Hell_Quality;
    public ObscuredBool isEquiped;
    public ObscuredBool selectedToUpdateRare;
    public GameObject HellSprite;
    public GameObject Empty_Sprite;
    public GameObject Galka;
    /// <summary>
    /// For Weapon this holds the flat base damage. For the other types the display multiplies it by
    /// 100 and shows it as a percent, so 0.05 reads as "+5.0%".
    /// </summary>
    public ObscuredDouble Attrib_1;
    public ObscuredDouble Attrib_2;
    public ObscuredDouble CostUp_Gold;
    public ObscuredDouble CostUp_Material;
    public ObscuredDouble MaterialForBreak;
    /// <summary>
    /// Scratch value shared by CheckAttrib_1 and CheckAttrib_2, and overwritten on every call to
    /// either.
    /// </summary>
    ObscuredDouble attrib;
    ObscuredDouble result;
    /// <summary>
    /// The item last shown in the info panel. Each ShowInfoItem call that takes either branch
    /// replaces it, so other code reading it sees only the most recent click.
    /// </summary>
    public static Item SelectedItem;
    public UISprite SpriteItem;
    public UISprite Sprite_Quality;
    public UILabel Text_Level_Item;
    /// <summary>
    /// Holds one comparison at a time. Within a single ShowInfoItem call it is reassigned for the
    /// damage line and then again for the second stat line.
    /// </summary>
    ObscuredDouble difference;



    /// <summary>
    /// Fills the shared info panel for this item. The equipped path shows fixed stat values. The
    /// slot path first writes the type, quality and name, then moves the selection marker and sets
    /// the buttons. If the item is not equipped it also calls CheckStats and writes comparison
    /// text. When the slot path runs for an equipped item, neither attribute label is written, so
    /// both keep whatever text they last held.
    /// </summary>
    public void ShowInfoItem()
    {        
        // Only equipped items with a negative SlotID reach this branch, and they use the inventory
        // marker instead of the warehouse one.
        if (SlotID < 0 && isEquiped)
        {
            SelectedItem = this;

            NGUITools.SetActive(Game_Control.GC.Button_OpenPanel_Upgrade, true);

            // The keys are built by string joining, so a TypeItem or Quality with no localization
            // entry goes straight to Localization.Get with that key as given.
            Game_Control.GC.Inv_Text_TypeItem.text = Localization.Get("type_" + TypeItem);
            Game_Control.GC.Inv_Text_QulityItem.text = Localization.Get("quality_" + Quality);
            if (Hell_Quality)
            {
                Game_Control.GC.Inv_Text_HellQualityItem.text = Localization.Get("Hell_quality");
            }
            else
            {
                Game_Control.GC.Inv_Text_HellQualityItem.text = string.Empty;
            }
            NGUITools.SetActive(Game_Control.GC.Icon_inv_Attrib_1, true);
            // The name key uses Rare, not Level. Level is only added as text, so Rare 2 and Level
            // 3 produce the "name_<type>_2" entry plus " +3".
            if (Level != 0)
            {
                Game_Control.GC.Inv_Text_NameItem.text = Localization.Get("name_" + TypeItem + "_" + Rare) + " +" + Level;
            }
            else
            {
                Game_Control.GC.Inv_Text_NameItem.text = Localization.Get("name_" + TypeItem + "_" + Rare);
            }
            switch (TypeItem)
            {
                case "Weapon":
                    // Damage is Attrib_1 scaled by 1 + Level * 0.2, then floored. For example,
                    // Attrib_1 100 and Level 3 gives 100 + 100 * 0.6 = 160. The float 0.2f adds a
                    // tiny error that the floor removes.
                    Game_Control.GC.Inv_Text_Attrib_1.text = Localization.Get("damage") + DoubleToText.CheckNumber(Math.Floor(Attrib_1 + Attrib_1*(Level*0.2f)));
                    // The check is on the global miss_Chance, while the value shown comes from
                    // Rare. At 100 or below, 75 + Rare - 1 is printed, so Rare 1 shows 75%. Above
                    // 100, a flat "100%" is printed.
                    if (Game_Control.miss_Chance <= 100)
                    {
                        Game_Control.GC.Inv_Text_Attrib_2.text = Localization.Get("stat_chancehit") + (75 + Rare - 1) + "%";
                    }
                    else if (Game_Control.miss_Chance > 100)
                    {
                        Game_Control.GC.Inv_Text_Attrib_2.text = Localization.Get("stat_chancehit") + "100%";
                    }
                    break;
                case "Armor":
                    // The "#0.0" format keeps at least one integer digit and one decimal, using
                    // the current culture's decimal separator. Attrib_1 0.125 becomes "12.5", and
                    // the label text after it is a fixed Russian string, not a localization key.
                    Game_Control.GC.Inv_Text_Attrib_1.text = "+" + string.Format("{0:#0.0}", Attrib_1 * 100) + "% бонуса к урону";
                    Game_Control.GC.Inv_Text_Attrib_2.text = "Защита: " + Rare * 1.5f + "%";
                    break;
                case "Helmet":
                    Game_Control.GC.Inv_Text_Attrib_1.text = "+" + string.Format("{0:#0.0}", Attrib_1 * 100) + "% бонуса к урону";
                    // Attrib_2 is joined with default double formatting here, so a value such as
                    // 85 prints as "85" with no decimal.
                    Game_Control.GC.Inv_Text_Attrib_2.text = "Очки жизни: " + Attrib_2;
                    break;
                case "Shield":
                    Game_Control.GC.Inv_Text_Attrib_1.text = "+" + string.Format("{0:#0.0}", Attrib_1 * 100) + "% бонуса к урону";
                    Game_Control.GC.Inv_Text_Attrib_2.text = "Шанс блока: " + Rare * 1.5f + "%";
                    break;
                case "Boots":
                    Game_Control.GC.Inv_Text_Attrib_1.text = "+" + string.Format("{0:#0.0}", Attrib_1 * 100) + "% бонуса к урону";
                    Game_Control.GC.Inv_Text_Attrib_2.text = "Очки жизни: " + Attrib_2;
                    break;
                case "Necklaces":
                    Game_Control.GC.Inv_Text_Attrib_1.text = "+" + string.Format("{0:#0.0}", Attrib_1 * 100) + "% бонуса к урону";
                    Game_Control.GC.Inv_Text_Attrib_2.text = "Шанс крит. удара: " + Rare + "%";
                    break;
                case "Ring":
                    Game_Control.GC.Inv_Text_Attrib_1.text = "+" + string.Format("{0:#0.0}", Attrib_1 * 100) + "% бонуса к урону";
                    // Crit damage prints Attrib_2 with one decimal followed by "x", so 2.6 shows
                    // as "2.6x".
                    Game_Control.GC.Inv_Text_Attrib_2.text = "Крит. урон: " + string.Format("{0:#0.0}", Attrib_2) + "x";
                    break;
            }

            // The marker is reparented under this item, and its local position is zeroed so it
            // sits on the item itself rather than keeping its old offset.
            Game_Control.GC.SelectedItemInventory.transform.parent = transform;
            Game_Control.GC.SelectedItemInventory.transform.localPosition = Vector3.zero;

            // Only one of the two selection markers stays visible, so the warehouse marker is
            // hidden before the inventory marker is shown.
            if (Game_Control.GC.SelectedItemWarehouse.gameObject.activeSelf)
                NGUITools.SetActive(Game_Control.GC.SelectedItemWarehouse.gameObject, false);
            if (!Game_Control.GC.SelectedItemInventory.gameObject.activeSelf)
                NGUITools.SetActive(Game_Control.GC.SelectedItemInventory.gameObject, true);
            // An equipped item can only be unequipped from here, so break and equip are hidden and
            // unequip is shown.
            NGUITools.SetActive(Game_Control.GC.Button_Break, false);
            NGUITools.SetActive(Game_Control.GC.Button_Equip, false);
            NGUITools.SetActive(Game_Control.GC.Button_Unequip, true);

            // A full warehouse only swaps the button sprite to the inactive look. Its collider is
            // not touched here.
            if (Game_Control.Warehouse_Have >= Game_Control.Warehouse_Max)
            {
                Game_Control.GC.Button_Unequip.GetComponent<UISprite>().spriteName = "Innactive_Button_1";
            }
            else {
                Game_Control.GC.Button_Unequip.GetComponent<UISprite>().spriteName = "Button_1";
            }
        }

        // A separate if rather than an else. Only one branch runs because the first one needs
        // SlotID below zero.
        if (SlotID >= 0)
        {
            SelectedItem = this;
            NGUITools.SetActive(Game_Control.GC.Button_OpenPanel_Upgrade, true);


            Game_Control.GC.Inv_Text_TypeItem.text = Localization.Get("type_" + TypeItem);
            Game_Control.GC.Inv_Text_QulityItem.text = Localization.Get("quality_" + Quality);
            if (Hell_Quality)
            {
                Game_Control.GC.Inv_Text_HellQualityItem.text = Localization.Get("Hell_quality");
            }
            else
            {
                Game_Control.GC.Inv_Text_HellQualityItem.text = string.Empty;
            }
            NGUITools.SetActive(Game_Control.GC.Icon_inv_Attrib_1, true);
            if (Level != 0)
            {
                Game_Control.GC.Inv_Text_NameItem.text = Localization.Get("name_" + TypeItem + "_" + Rare) + " +" + Level;
            }
            else
            {
                Game_Control.GC.Inv_Text_NameItem.text = Localization.Get("name_" + TypeItem + "_" + Rare);
            }
            // This branch uses the warehouse marker and hides the inventory one, the mirror of the
            // equipped path.
            Game_Control.GC.SelectedItemWarehouse.transform.parent = transform;
            Game_Control.GC.SelectedItemWarehouse.transform.localPosition = Vector3.zero;

            if (Game_Control.GC.SelectedItemInventory.gameObject.activeSelf)
                NGUITools.SetActive(Game_Control.GC.SelectedItemInventory.gameObject, false);
            if (!Game_Control.GC.SelectedItemWarehouse.gameObject.activeSelf)
                NGUITools.SetActive(Game_Control.GC.SelectedItemWarehouse.gameObject, true);
            // Items in a slot can be broken or equipped, but not unequipped.
            NGUITools.SetActive(Game_Control.GC.Button_Break, true);
            NGUITools.SetActive(Game_Control.GC.Button_Equip, true);
            NGUITools.SetActive(Game_Control.GC.Button_Unequip, false);
            // During the inventory tutorial step, break and upgrade get inactive sprites and their
            // colliders are turned off so they cannot be clicked. Nothing in this method turns
            // them back on.
            if (Tutorial_Control.CurrentPart == Tutorial_Control.Tutorial.Click_Open_Inventory)
            {
                Game_Control.GC.Button_Break.GetComponent<BoxCollider>().enabled = false;
                Game_Control.GC.Button_OpenPanel_Upgrade.GetComponent<BoxCollider>().enabled = false;
                Game_Control.GC.Button_Break.GetComponent<UISprite>().spriteName = "Innactive_Button_1";
                Game_Control.GC.Button_OpenPanel_Upgrade.GetComponent<UISprite>().spriteName = "Innactive_Button_1";
            }
            // difference is reset so each comparison starts at zero. Its sign picks the colour:
            // above zero is green "[00FF00FF]" with a "+", below zero is red "[FF0000FF]", and
            // zero shows no difference text.
            difference = 0;
            // Comparison text is built only for items that are not already equipped. The damage
            // line uses Game_Control.Attrib_01_Check from CheckStats, and the second line compares
            // against the item in the matching Game_Control slot.
            if (!isEquiped)
            {
                switch (TypeItem)
                {
                    case "Weapon":
                        // CheckStats gets this item's damage and a type code from 1 to 8. The code
                        // then reads Game_Control.Attrib_01_Check, so it must be called before
                        // difference is computed.
                        Game_Control.GC.CheckStats(true, Math.Floor(Attrib_1 + Attrib_1 * (Level * 0.2f)), 1);
                        // With a weapon equipped, the gain is the checked damage minus the current
                        // ClickDamage, floored. For example, 250 - 200.4 floors to 49 and shows
                        // "(+49)". With no weapon equipped, the slot weapon's scaled damage plus 1
                        // is subtracted instead. Check 160 with a slot weapon of Attrib_1 100 and
                        // Level 0 gives 160 - 100 - 1 = 59.
                        if (Game_Control.GC.Slot_Weapon.isEquiped)
                        {
                            difference = Math.Floor(Game_Control.Attrib_01_Check - Game_Control.ClickDamage);
                        }
                        else
                        {
                            difference = Math.Floor(Game_Control.Attrib_01_Check - Game_Control.GC.Slot_Weapon.Attrib_1 - (Game_Control.GC.Slot_Weapon.Attrib_1 * (Game_Control.GC.Slot_Weapon.Level * 0.2f) + 1f));
                        }
                        if (difference > 0)
                        {
                            Game_Control.GC.Inv_Text_Attrib_1.text = Localization.Get("damage") + DoubleToText.CheckNumber(Math.Floor(Attrib_1 + Attrib_1 * (Level * 0.2f))) + "[00FF00FF]" + " (+" + DoubleToText.CheckNumber(difference) + ")";
                        }
                        else if (difference < 0)
                        {
                            Game_Control.GC.Inv_Text_Attrib_1.text = Localization.Get("damage") + DoubleToText.CheckNumber(Math.Floor(Attrib_1 + Attrib_1 * (Level * 0.2f))) + "[FF0000FF]" + " (" + DoubleToText.CheckNumber(difference) + ")";
                        }
                        else
                        {
                            Game_Control.GC.Inv_Text_Attrib_1.text = Localization.Get("damage") + DoubleToText.CheckNumber(Math.Floor(Attrib_1 + Attrib_1 * (Level * 0.2f)));
                        }
                        if (Game_Control.GC.Slot_Weapon.isEquiped)
                        {
                            // The two 75s cancel, so this is just Rare minus the equipped weapon's
                            // Rare. Rare 4 against Rare 2 gives "(+2%)".
                            difference = 75 + Rare - (75 + Game_Control.GC.Slot_Weapon.Rare);
                            if (difference > 0)
                            {
                                // The printed chance is capped at 100%, which happens once 75 +
                                // Rare - 1 passes 100 (Rare 27 and up). The difference in brackets
                                // is printed without a cap.
                                if ((75 + Rare - 1) <= 100)
                                {
                                    Game_Control.GC.Inv_Text_Attrib_2.text = Localization.Get("stat_chancehit") + (75 + Rare - 1) + "%" + "[00FF00FF]" + " (+" + difference + "%)";
                                }
                                else if ((75 + Rare - 1) > 100)
                                {
                                    Game_Control.GC.Inv_Text_Attrib_2.text = Localization.Get("stat_chancehit") + "100%" + "[00FF00FF]" + " (+" + difference + "%)";
                                }
                            }
                            else if (difference < 0)
                            {
                                if ((75 + Rare - 1) <= 100)
                                {
                                    Game_Control.GC.Inv_Text_Attrib_2.text = Localization.Get("stat_chancehit") + (75 + Rare - 1) + "%" + "[FF0000FF]" + " (" + difference + "%)";
                                }
                                else if ((75 + Rare - 1) > 100)
                                {
                                    Game_Control.GC.Inv_Text_Attrib_2.text = Localization.Get("stat_chancehit") + "100%" + "[FF0000FF]" + " (" + difference + "%)";
                                }
                            }
                            else if ((75 + Rare - 1) <= 100)
                            {
                                Game_Control.GC.Inv_Text_Attrib_2.text = Localization.Get("stat_chancehit") + (75 + Rare - 1) + "%";
                            }
                            else if ((75 + Rare - 1) > 100)
                            {
                                Game_Control.GC.Inv_Text_Attrib_2.text = Localization.Get("stat_chancehit") + "100%";
                            }
                        }
                        else if ((75 + Rare - 1) <= 100)
                        {
                            Game_Control.GC.Inv_Text_Attrib_2.text = Localization.Get("stat_chancehit") + (75 + Rare - 1) + "%";
                        }
                        else if ((75 + Rare - 1) > 100)
                        {
                            Game_Control.GC.Inv_Text_Attrib_2.text = Localization.Get("stat_chancehit") + "100%";
                        }
                        break;
                    case "Armor":
                        // Armor and every later non-weapon case compare the damage line only when
                        // a weapon is equipped. Otherwise they print the plain percent.
                        Game_Control.GC.CheckStats(true, Attrib_1, 2);
                        if (Game_Control.GC.Slot_Weapon.isEquiped)
                        {
                            difference = Math.Floor(Game_Control.Attrib_01_Check - Game_Control.ClickDamage);
                            if (difference > 0)
                            {
                                Game_Control.GC.Inv_Text_Attrib_1.text = "+" + string.Format("{0:#0.0}", Attrib_1 * 100) + "% бонуса к урону" + "[00FF00FF]" + " (+" + DoubleToText.CheckNumber(difference) + ")";
                            }
                            else if (difference < 0)
                            {
                                Game_Control.GC.Inv_Text_Attrib_1.text = "+" + string.Format("{0:#0.0}", Attrib_1 * 100) + "% бонуса к урону" + "[FF0000FF]" + " (" + DoubleToText.CheckNumber(difference) + ")";
                            }
                            else
                            {
                                Game_Control.GC.Inv_Text_Attrib_1.text = "+" + string.Format("{0:#0.0}", Attrib_1 * 100) + "% бонуса к урону";
                            }
                        }
                        else
                        {
                            Game_Control.GC.Inv_Text_Attrib_1.text = "+" + string.Format("{0:#0.0}", Attrib_1 * 100) + "% бонуса к урону";
                        }
                        if (Game_Control.GC.Slot_Armor.isEquiped)
                        {
                            // The defence difference uses the same 1.5 factor as the display. Rare
                            // 5 against an equipped Rare 3 gives (5 - 3) * 1.5 = 3, shown as
                            // "(+3%)".
                            difference = (Rare - Game_Control.GC.Slot_Armor.Rare) * 1.5f;
                            if (difference > 0)
                            {
                                Game_Control.GC.Inv_Text_Attrib_2.text = "Защита: " + Rare * 1.5f + "%" + "[00FF00FF]" + " (+" + difference + "%)";
                            }
                            else if (difference < 0)
                            {
                                Game_Control.GC.Inv_Text_Attrib_2.text = "Защита: " + Rare * 1.5f + "%" + "[FF0000FF]" + " (" + difference + "%)";
                            }
                            else
                            {
                                Game_Control.GC.Inv_Text_Attrib_2.text = "Защита: " + Rare * 1.5f + "%";
                            }
                        }
                        else
                        {
                            Game_Control.GC.Inv_Text_Attrib_2.text = "Защита: " + Rare * 1.5f + "%";
                        }
                        break;
                    case "Helmet":
                        Game_Control.GC.CheckStats(true, Attrib_1, 3);
                        if (Game_Control.GC.Slot_Weapon.isEquiped)
                        {
                            difference = Math.Floor(Game_Control.Attrib_01_Check - Game_Control.ClickDamage);
                            if (difference > 0)
                            {
                                Game_Control.GC.Inv_Text_Attrib_1.text = "+" + string.Format("{0:#0.0}", Attrib_1 * 100) + "% бонуса к урону" + "[00FF00FF]" + " (+" + DoubleToText.CheckNumber(difference) + ")";
                            }
                            else if (difference < 0)
                            {
                                Game_Control.GC.Inv_Text_Attrib_1.text = "+" + string.Format("{0:#0.0}", Attrib_1 * 100) + "% бонуса к урону" + "[FF0000FF]" + " (" + DoubleToText.CheckNumber(difference) + ")";
                            }
                            else
                            {
                                Game_Control.GC.Inv_Text_Attrib_1.text = "+" + string.Format("{0:#0.0}", Attrib_1 * 100) + "% бонуса к урону";
                            }
                        }
                        else
                        {
                            Game_Control.GC.Inv_Text_Attrib_1.text = "+" + string.Format("{0:#0.0}", Attrib_1 * 100) + "% бонуса к урону";
                        }
                        if (Game_Control.GC.Slot_Helmet.isEquiped)
                        {
                            // The health difference is a plain subtraction of Attrib_2 values. For
                            // example, 85 against an equipped 60 shows "(+25)".
                            difference = Attrib_2 - Game_Control.GC.Slot_Helmet.Attrib_2;
                            if (difference > 0)
                            {
                                Game_Control.GC.Inv_Text_Attrib_2.text = "Очки жизни: " + Attrib_2 + "[00FF00FF]" + " (+" + difference + ")";
                            }
                            else if (difference < 0)
                            {
                                Game_Control.GC.Inv_Text_Attrib_2.text = "Очки жизни: " + Attrib_2 + "[FF0000FF]" + " (" + difference + ")";
                            }
                            else
                            {
                                Game_Control.GC.Inv_Text_Attrib_2.text = "Очки жизни: " + Attrib_2;
                            }
                        }
                        else
                        {
                            Game_Control.GC.Inv_Text_Attrib_2.text ="Очки жизни: "+ Attrib_2;
                        }
                        break;
                    case "Shield":
                        Game_Control.GC.CheckStats(true, Attrib_1, 4);
                        if (Game_Control.GC.Slot_Weapon.isEquiped)
                        {
                            difference = Math.Floor(Game_Control.Attrib_01_Check - Game_Control.ClickDamage);
                            if (difference > 0)
                            {
                                Game_Control.GC.Inv_Text_Attrib_1.text = "+" + string.Format("{0:#0.0}", Attrib_1 * 100) + "% бонуса к урону" + "[00FF00FF]" + " (+" + DoubleToText.CheckNumber(difference) + ")";
                            }
                            else if (difference < 0)
                            {
                                Game_Control.GC.Inv_Text_Attrib_1.text = "+" + string.Format("{0:#0.0}", Attrib_1 * 100) + "% бонуса к урону" + "[FF0000FF]" + " (" + DoubleToText.CheckNumber(difference) + ")";
                            }
                            else
                            {
                                Game_Control.GC.Inv_Text_Attrib_1.text = "+" + string.Format("{0:#0.0}", Attrib_1 * 100) + "% бонуса к урону";
                            }
                        }
                        else
                        {
                            Game_Control.GC.Inv_Text_Attrib_1.text = "+" + string.Format("{0:#0.0}", Attrib_1 * 100) + "% бонуса к урону";
                        }
                        if (Game_Control.GC.Slot_Shield.isEquiped)
                        {
                            // Block chance uses the same Rare * 1.5 scale as armor defence. Rare 2
                            // against Rare 4 gives -3, shown in red as "(-3%)".
                            difference = (Rare - Game_Control.GC.Slot_Shield.Rare) * 1.5f;
                            if (difference > 0)
                            {
                                Game_Control.GC.Inv_Text_Attrib_2.text = "Шанс блока: " + Rare * 1.5f + "%" + "[00FF00FF]" + " (+" + difference + "%)";
                            }
                            else if (difference < 0)
                            {
                                Game_Control.GC.Inv_Text_Attrib_2.text = "Шанс блока: " + Rare * 1.5f + "%" + "[FF0000FF]" + " (" + difference + "%)";
                            }
                            else
                            {
                                Game_Control.GC.Inv_Text_Attrib_2.text = "Шанс блока: " + Rare * 1.5f + "%";
                            }
                        }
                        else
                        {
                            Game_Control.GC.Inv_Text_Attrib_2.text = "Шанс блока: " + Rare * 1.5f + "%";
                        }
                        break;
                    case "Boots":
                        Game_Control.GC.CheckStats(true, Attrib_1, 5);
                        if (Game_Control.GC.Slot_Weapon.isEquiped)
                        {
                            difference = Math.Floor(Game_Control.Attrib_01_Check - Game_Control.ClickDamage);
                            if (difference > 0)
                            {
                                Game_Control.GC.Inv_Text_Attrib_1.text = "+" + string.Format("{0:#0.0}", Attrib_1 * 100) + "% бонуса к урону" + "[00FF00FF]" + " (+" + DoubleToText.CheckNumber(difference) + ")";
                            }
                            else if (difference < 0)
                            {
                                Game_Control.GC.Inv_Text_Attrib_1.text = "+" + string.Format("{0:#0.0}", Attrib_1 * 100) + "% бонуса к урону" + "[FF0000FF]" + " (" + DoubleToText.CheckNumber(difference) + ")";
                            }
                            else
                            {
                                Game_Control.GC.Inv_Text_Attrib_1.text = "+" + string.Format("{0:#0.0}", Attrib_1 * 100) + "% бонуса к урону";
                            }
                        }
                        else
                        {
                            Game_Control.GC.Inv_Text_Attrib_1.text = "+" + string.Format("{0:#0.0}", Attrib_1 * 100) + "% бонуса к урону";
                        }
                        if (Game_Control.GC.Slot_Boots.isEquiped)
                        {
                            difference = Attrib_2 - Game_Control.GC.Slot_Boots.Attrib_2;
                            if (difference > 0)
                            {
                                Game_Control.GC.Inv_Text_Attrib_2.text = "Очки жизни: " + Attrib_2 + "[00FF00FF]" + " (+" + difference + ")";
                            }
                            else if (difference < 0)
                            {
                                Game_Control.GC.Inv_Text_Attrib_2.text = "Очки жизни: " + Attrib_2 + "[FF0000FF]" + " (" + difference + ")";
                            }
                            else
                            {
                                Game_Control.GC.Inv_Text_Attrib_2.text = "Очки жизни: " + Attrib_2;
                            }
                        }
                        else
                        {
                            Game_Control.GC.Inv_Text_Attrib_2.text = "Очки жизни: " + Attrib_2;
                        }
                        break;
                    case "Necklaces":
                        Game_Control.GC.CheckStats(true, Attrib_1, 6);
                        if (Game_Control.GC.Slot_Weapon.isEquiped)
                        {
                            difference = Math.Floor(Game_Control.Attrib_01_Check - Game_Control.ClickDamage);
                            if (difference > 0)
                            {
                                Game_Control.GC.Inv_Text_Attrib_1.text = "+" + string.Format("{0:#0.0}", Attrib_1 * 100) + "% бонуса к урону" + "[00FF00FF]" + " (+" + DoubleToText.CheckNumber(difference) + ")";
                            }
                            else if (difference < 0)
                            {
                                Game_Control.GC.Inv_Text_Attrib_1.text = "+" + string.Format("{0:#0.0}", Attrib_1 * 100) + "% бонуса к урону" + "[FF0000FF]" + " (" + DoubleToText.CheckNumber(difference) + ")";
                            }
                            else
                            {
                                Game_Control.GC.Inv_Text_Attrib_1.text = "+" + string.Format("{0:#0.0}", Attrib_1 * 100) + "% бонуса к урону";
                            }
                        }
                        else
                        {
                            Game_Control.GC.Inv_Text_Attrib_1.text = "+" + string.Format("{0:#0.0}", Attrib_1 * 100) + "% бонуса к урону";
                        }
                        if (Game_Control.GC.Slot_Necklace.isEquiped)
                        {
                            // Crit chance equals Rare, so the difference is the Rare gap. It is
                            // formatted with one decimal, so Rare 4 against Rare 2 shows
                            // "(+2.0%)".
                            difference = (Rare - Game_Control.GC.Slot_Necklace.Rare);
                            if (difference > 0)
                            {
                                Game_Control.GC.Inv_Text_Attrib_2.text = "Шанс крит. удара: " + Rare + "%" + "[00FF00FF]" + " (+" + string.Format("{0:#0.0}", difference) + "%)";
                            }
                            else if (difference < 0)
                            {
                                Game_Control.GC.Inv_Text_Attrib_2.text = "Шанс крит. удара: " + Rare + "%" + "[FF0000FF]" + " (" + string.Format("{0:#0.0}", difference) + "%)";
                            }
                            else
                            {
                                Game_Control.GC.Inv_Text_Attrib_2.text = "Шанс крит. удара: " + Rare + "%";
                            }

                        }
                        else
                        {
                            Game_Control.GC.Inv_Text_Attrib_2.text = "Шанс крит. удара: " + Rare + "%";
                        }
                        break;
                    case "Ring":
                        // Without an equipped weapon, CheckStats is not called at all, and both
                        // lines are written plainly in the else branch below.
                        if (Game_Control.GC.Slot_Weapon.isEquiped)
                        {
                            // With only ring slot 1 filled, CheckStats gets code 7, and the full
                            // Attrib_2 is shown as a gain with default double formatting rather
                            // than "#0.0".
                            if (Game_Control.GC.Slot_Ring_1.isEquiped && !Game_Control.GC.Slot_Ring_2.isEquiped)
                            {
                                Game_Control.GC.CheckStats(true, Attrib_1, 7);
                                Game_Control.GC.Inv_Text_Attrib_2.text = "Крит. урон: " + string.Format("{0:#0.0}", Attrib_2) + "x " + "[00FF00FF]" + " (+" + Attrib_2 + "%)";
                            }
                            else if (Game_Control.GC.Slot_Ring_1.isEquiped && Game_Control.GC.Slot_Ring_2.isEquiped || !Game_Control.GC.Slot_Ring_1.isEquiped && Game_Control.GC.Slot_Ring_2.isEquiped)
                            {
                                Game_Control.GC.CheckStats(true, Attrib_1, 8);
                                if (Game_Control.GC.Slot_Ring_1.isEquiped)
                                {
                                    // For example, Attrib_2 2.6 against ring 1 at 2.2 gives 0.4,
                                    // printed as "(+0.4%)" after rounding to one decimal.
                                    difference = Attrib_2 - Game_Control.GC.Slot_Ring_1.Attrib_2;

                                    if (difference > 0)
                                    {
                                        Game_Control.GC.Inv_Text_Attrib_2.text = "Крит. урон: " + string.Format("{0:#0.0}", Attrib_2) + "x " + "[00FF00FF]" + " (+" + string.Format("{0:#0.0}", difference) + "%)";
                                    } else if (difference < 0)
                                    {
                                        Game_Control.GC.Inv_Text_Attrib_2.text = "Крит. урон: " + string.Format("{0:#0.0}", Attrib_2) + "x " + "[FF0000FF]" + " (" + string.Format("{0:#0.0}", difference) + "%)";
                                    }
                                    else
                                    {
                                        Game_Control.GC.Inv_Text_Attrib_2.text = "Крит. урон: " + string.Format("{0:#0.0}", Attrib_2) + "x";
                                    }
                                }
                                else {
                                    Game_Control.GC.Inv_Text_Attrib_2.text = "Крит. урон: " + string.Format("{0:#0.0}", Attrib_2) + "x " + "[00FF00FF]" + " (+" + Attrib_2 + "%)";
                                }
                            }
                            else if (!Game_Control.GC.Slot_Ring_1.isEquiped)
                            {
                                Game_Control.GC.CheckStats(true, Attrib_1, 7);
                                Game_Control.GC.Inv_Text_Attrib_2.text = "Крит. урон: " + string.Format("{0:#0.0}", Attrib_2) + "x";
                            }
                            // Whichever of codes 7 or 8 was passed above has just set
                            // Attrib_01_Check, so this damage comparison reflects that choice.
                            difference = Math.Floor(Game_Control.Attrib_01_Check - Game_Control.ClickDamage);
                            if (difference > 0)
                            {
                                Game_Control.GC.Inv_Text_Attrib_1.text = "+" + string.Format("{0:#0.0}", Attrib_1 * 100) + "% бонуса к урону" + "[00FF00FF]" + " (+" + DoubleToText.CheckNumber(difference) + ")";
                            }
                            else if (difference < 0)
                            {
                                Game_Control.GC.Inv_Text_Attrib_1.text = "+" + string.Format("{0:#0.0}", Attrib_1 * 100) + "% бонуса к урону" + "[FF0000FF]" + " (" + DoubleToText.CheckNumber(difference) + ")";
                            }
                            else
                            {
                                Game_Control.GC.Inv_Text_Attrib_1.text = "+" + string.Format("{0:#0.0}", Attrib_1 * 100) + "% бонуса к урону";
                            }
                        }
                        else
                        {
                            Game_Control.GC.Inv_Text_Attrib_1.text = "+" + string.Format("{0:#0.0}", Attrib_1 * 100) + "% бонуса к урону";
                            Game_Control.GC.Inv_Text_Attrib_2.text = "Крит. урон: " + string.Format("{0:#0.0}", Attrib_2) + "x";
                        }
                        break;

                    default:
                        break;
                }
            }
        }        
    }
    /// <summary>
    /// Returns the item's base Attrib_1 value without storing it. Weapons get a flat damage number
    /// that grows about threefold or more per rarity step. Every other listed type gets a fraction
    /// equal to 0.01 * Quality * Rare. Hell quality doubles either result, and an unlisted type
    /// gives 0.
    /// </summary>
    public ObscuredDouble CheckAttrib_1()
    {
        // result is reset so an unlisted TypeItem returns 0. attrib and result are shared fields,
        // and this call overwrites them.
        result = 0;
        switch (TypeItem )
        {
            case "Weapon":
                // Starts at 6 and multiplies by (3 + 0.1 * Rare) once for each rarity step above
                // 1. For Rare 3 the factor is 3.3, so 6 * 3.3 * 3.3 comes to about 65.34. For Rare
                // 1 the loop does not run.
                attrib = 6;
                for (int i = 1; i < Rare; i++)
                {
                    attrib = attrib * (3f + 0.1f*(Rare));
                }
                // Rare 1 ignores the loop value and uses a fixed table by quality: 5, 6, 7, 9 or
                // 12. Any other quality keeps the starting 6.
                if (Rare == 1)
                {
                    if (Quality == 1)
                    {
                        attrib = 5;    
                    }
                    else if (Quality == 2)
                    {
                        attrib = 6; 
                    }
                    else if (Quality == 3)
                    {
                        attrib = 7;    
                    }
                    else if (Quality == 4)
                    {
                        attrib = 9; 
                    }
                    else if (Quality == 5)
                    {
                        attrib =  12;    
                    }      
                }
                else
                {
                    // Higher rarities scale by quality: 1 gives half, 2 gives 0.75, 3 leaves the
                    // value unchanged, 4 gives 1.5 and 5 gives double. Rare 3 at Quality 4 gives
                    // about 65.34 * 1.5 = 98.01. Quality values outside 1 to 5 also leave it
                    // unchanged.
                    if (Quality == 1)
                    {
                        attrib = attrib * 0.5;
                    }
                    else if (Quality == 2)
                    {
                        attrib = attrib * 0.75;
                    }
                    else if (Quality == 4)
                    {
                        attrib = attrib * 1.5;
                    }
                    else if (Quality == 5)
                    {
                        attrib = attrib * 2;
                    }
                }
                // The hell bonus is applied after the quality scaling, so Rare 1 at Quality 5 with
                // hell gives 12 * 2 = 24.
                if (Hell_Quality)
                {
                    attrib = attrib * 2;
                }
                result = attrib;
                break;
            case "Armor":
                // The quality branches amount to 0.01 * Quality * Rare, with any quality outside 2
                // to 5 keeping the Quality 1 value. For example, Rare 3 at Quality 4 gives 0.12,
                // displayed as "+12.0%", and 0.24 with hell.
                attrib = (0.01 * Rare);
                if (Quality == 2)
                {
                    attrib = (0.02 * Rare);
                }
                else if (Quality == 3)
                {
                    attrib = (0.03 * Rare);
                }
                else if (Quality == 4)
                {
                    attrib = (0.04 * Rare);
                }
                else if (Quality == 5)
                {
                    attrib = (0.05 * Rare);
                }
                if (Hell_Quality)
                {
                    attrib = attrib * 2;
                }
                result = attrib;               
                break;
            // The Helmet, Shield, Boots, Necklaces and Ring cases below repeat the Armor formula
            // exactly, so a change to one must be made in all six to keep them equal.
            case "Helmet":
                attrib = (0.01 * Rare);
                if (Quality == 2)
                {
                    attrib = (0.02 * Rare);
                }
                else if (Quality == 3)
                {
                    attrib = (0.03 * Rare);
                }
                else if (Quality == 4)
                {
                    attrib = (0.04 * Rare);
                }
                else if (Quality == 5)
                {
                    attrib = (0.05 * Rare);
                }
                if (Hell_Quality)
                {
                    attrib = attrib * 2;
                }
                result = attrib;
                break;
            case "Shield":
                attrib = (0.01 * Rare);
                if (Quality == 2)
                {
                    attrib = (0.02 * Rare);
                }
                else if (Quality == 3)
                {
                    attrib = (0.03 * Rare);
                }
                else if (Quality == 4)
                {
                    attrib = (0.04 * Rare);
                }
                else if (Quality == 5)
                {
                    attrib = (0.05 * Rare);
                }
                if (Hell_Quality)
                {
                    attrib = attrib * 2;
                }
                result = attrib;
                break;
            case "Boots":
                attrib = (0.01 * Rare);
                if (Quality == 2)
                {
                    attrib = (0.02 * Rare);
                }
                else if (Quality == 3)
                {
                    attrib = (0.03 * Rare);
                }
                else if (Quality == 4)
                {
                    attrib = (0.04 * Rare);
                }
                else if (Quality == 5)
                {
                    attrib = (0.05 * Rare);
                }
                if (Hell_Quality)
                {
                    attrib = attrib * 2;
                }
                result = attrib;
                break;
            case "Necklaces":
                attrib = (0.01 * Rare);
                if (Quality == 2)
                {
                    attrib = (0.02 * Rare);
                }
                else if (Quality == 3)
                {
                    attrib = (0.03 * Rare);
                }
                else if (Quality == 4)
                {
                    attrib = (0.04 * Rare);
                }
                else if (Quality == 5)
                {
                    attrib = (0.05 * Rare);
                }
                if (Hell_Quality)
                {
                    attrib = attrib * 2;
                }
                result = attrib;
                break;
            case "Ring":
                attrib = (0.01 * Rare);
                if (Quality == 2)
                {
                    attrib = (0.02 * Rare);
                }
                else if (Quality == 3)
                {
                    attrib = (0.03 * Rare);
                }
                else if (Quality == 4)
                {
                    attrib = (0.04 * Rare);
                }
                else if (Quality == 5)
                {
                    attrib = (0.05 * Rare);
                }
                if (Hell_Quality)
                {
                    attrib = attrib * 2;
                }
                result = attrib; 
                break;
            // An unlisted TypeItem leaves the 0 set at the start as the return value.
            default:
                break;
        }
        
        return result;
    }

    /// <summary>
    /// Returns the item's base Attrib_2 value, computed from Rare and Quality. Helmets and boots
    /// get health, necklaces get crit chance and rings get crit damage. Weapon, Armor and Shield
    /// break out with the 0 set at the start. The call overwrites the shared result field, and for
    /// some types attrib as well.
    /// </summary>
    public ObscuredDouble CheckAttrib_2()
    {
        result = 0;
        switch (TypeItem)
        {
            case "Weapon":
                
                break;
            case "Armor":
                
                break;
            case "Helmet":
            case "Boots":
                
                    // attrib is reset so Quality 5, or any value outside 1 to 4, subtracts nothing.
                    attrib = 0;
                    if (Quality == 1)
                    {
                        attrib = 20;
                    }
                    else if(Quality == 2)
                    {
                        attrib = 15;
                    }
                    else if(Quality == 3)
                    {
                        attrib = 10;
                    }
                    else if (Quality == 4)
                    {
                        attrib = 5;
                    }

                    // Health is 25 per rarity minus a quality penalty. For example, Rare 4 at
                    // Quality 2 gives 100 - 15 = 85, and Quality 5 takes nothing off.
                    result = (Rare * 25) - attrib;   
                break;
            case "Shield":
                break;
            case "Necklaces":
                // Crit chance equals Rare, stored as a double. Rare 5 returns 5.0, which the
                // necklace display then shows as "5%".
                result = Convert.ToInt32(Rare);
                break;
            case "Ring":
                // Crit damage is Rare plus 0.2 per quality step. For example, Quality 3 and Rare 2
                // gives 2.6, which the ring display shows as "2.6x".
                attrib = (0.2 * (Quality)) + Rare;     
                result = attrib;  
                break;
            default:
                break;
        }

        return result;
    }
}
