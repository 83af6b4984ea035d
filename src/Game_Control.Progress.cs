/*
 * Keeps the player's derived combat stats, the location-progress display and several panels in
 * step with saved progress. CheckStats either rebuilds click damage, crit, miss, block, HP and
 * armor from the equipped slots and writes them to labels, or, in compare mode, computes a what-if
 * click damage into Attrib_01_Check with one slot swapped out. FarmNewLevel and
 * FarmStopBossKillYou move CurrentLocation, store it with ObscuredPrefs, then call LevelCheck,
 * which runs CheckLevel and lays out the five-entry location strip around the current location.
 * The remaining methods refund a cancelled craft, spend skill points, resurrect the player, clear
 * the inventory selection and switch language, sharing fields of this class and members reached
 * through Control_Click and Craft_Control.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System;

public partial class Game_Control : MonoBehaviour
{
	/// <summary>
	/// With compare false, recomputes every displayed stat from the equipped slots. With compare
	/// true, only Attrib_01_Check is written: Item_Type 1 to 8 picks the slot factor to replace,
	/// and any other value leaves it unchanged.
	/// </summary>
	public void CheckStats (bool compare, ObscuredDouble checkValue, ObscuredInt Item_Type)
	{
		if (compare == false) {
			if (Slot_Weapon.isEquiped) {
				// Weapon base gains 20% per weapon level, then each other slot multiplies by
				// (Attrib_1 + 1). For example, Attrib_1 10 at Level 5 gives 10 + 10*1.0 = 20;
				// armor Attrib_1 0.5 makes it 30; slots with Attrib_1 0 multiply by 1, so the
				// floor is 30.
				ClickDamage = Math.Floor ((Slot_Weapon.Attrib_1 + (Slot_Weapon.Attrib_1 * (Slot_Weapon.Level * 0.2f))) * (Slot_Armor.Attrib_1 + 1) * (Slot_Helmet.Attrib_1 + 1) * (Slot_Shield.Attrib_1 + 1) * (Slot_Boots.Attrib_1 + 1) * (Slot_Necklace.Attrib_1 + 1) * (Slot_Ring_1.Attrib_1 + 1) * (Slot_Ring_2.Attrib_1 + 1));
			} else {
				// Without a weapon, damage is a flat 1 and the other slots' multipliers are
				// ignored.
				ClickDamage = 1;
			}
			Text_Stat_ClickDamage.text = Localization.Get ("click_damage_st") + "[00FF00FF]" + DoubleToText.CheckNumber (ClickDamage);

			Text_Click_Damage.text = DoubleToText.CheckNumber (ClickDamage);
		
			// Uses the ClickDamage just set, so it must stay after it: 5% of click damage per
			// level of Skills_List[8]. Level 4 with damage 30 gives 6.
			DpsValue = Skills_List [8].Level * 0.05f * ClickDamage;

			Text_Stat_Chance_Crit.text = Localization.Get ("crit_chance") + "[00FF00FF]" + Slot_Necklace.Attrib_2 + "%";
			// Base multiplier 1.1. Each equipped ring adds its Attrib_2 minus 1, so rings of 1.5
			// and 1.3 give 1.1 + 0.5 + 0.3 = 1.9x.
			CritValue = 1.1f;
			if (Slot_Ring_1.isEquiped || Slot_Ring_2.isEquiped) {
				if (Slot_Ring_1.isEquiped && Slot_Ring_2.isEquiped) {
					CritValue += (Slot_Ring_1.Attrib_2 - 1) + (Slot_Ring_2.Attrib_2 - 1);
				} else if (Slot_Ring_1.isEquiped && !Slot_Ring_2.isEquiped) {
					CritValue += (Slot_Ring_1.Attrib_2 - 1);
				} else if (!Slot_Ring_1.isEquiped && Slot_Ring_2.isEquiped) {
					CritValue += (Slot_Ring_2.Attrib_2 - 1);
				}
			}
			Text_Stat_CritValue.text = Localization.Get ("crit_dam_full") + "[00FF00FF]" + string.Format ("{0:#0.0}", CritValue) + "x";

			//miss
			miss_Chance = 75 + Slot_Weapon.Rare - 1;
			// The value is held between 75 and 100. Rare 1 gives 75 and Rare 10 gives 84, and
			// anything above Rare 26 stays at 100.
			if (miss_Chance < 75) {
				miss_Chance = 75;
			} else if (miss_Chance > 100) {
				miss_Chance = 100;
			}

			//block
			block_Chance = ((0 + Slot_Shield.Rare) * 1.5f);

			//show miss & block
			Text_Stat_Miss.text = Localization.Get ("stat_chancehit") + "[00FF00FF]" + Math.Floor (miss_Chance) + "%";
			// Block is shield Rare times 1.5, so Rare 4 shows 6.0%. A zero result is written as a
			// plain 0%.
			if (block_Chance > 0) {
				Text_Stat_Block.text = Localization.Get ("block_chance") + "[00FF00FF]" + string.Format ("{0:#0.0}", block_Chance) + "%";
			} else {
				Text_Stat_Block.text = Localization.Get ("block_chance") + "[00FF00FF]0%";
			}

			// Max HP is 2 per player level plus 8, plus the Attrib_2 of helmet and boots. Level 3
			// with no bonuses gives 14.
			Player_HP_Max = (Level * 2 + 8) + Slot_Helmet.Attrib_2 + Slot_Boots.Attrib_2;
			// Current HP comes from the slider fraction, so the player keeps the same share of
			// health when the max changes. A slider at 0.5 with max 20 gives 10.
			Player_HP_Current = Player_HP_Max * Player_HP_Slider.value;
			Text_Stat_HP.text = Localization.Get ("hp_full") + "[00FF00FF]" + string.Format ("{0:#0}", Player_HP_Current) + " / " + Player_HP_Max;

			if (!Slot_Armor.isEquiped) {
				Text_Stat_Armor.text = Localization.Get ("armor") + "[00FF00FF]0%";
			} else {
				// Armor percent is armor Rare times 1.5, the same scale as block.
				Text_Stat_Armor.text = Localization.Get ("armor") + "[00FF00FF]" + string.Format ("{0:#0.0}", Slot_Armor.Rare * 1.5f) + "%";
			}
		
		} else {
			// Each case repeats the formula above with checkValue + 1 in place of one slot factor.
			// Case 7 keeps ring 1's factor and case 8 keeps ring 2's.
			switch (Item_Type) { 
			case 1:
				// The weapon comparison reads attribute and level from Item.SelectedItem and does
				// not use checkValue.
				Attrib_01_Check = Math.Floor ((Item.SelectedItem.Attrib_1 + (Item.SelectedItem.Attrib_1 * (Item.SelectedItem.Level * 0.2f))) * (Slot_Armor.Attrib_1 + 1) * (Slot_Helmet.Attrib_1 + 1) * (Slot_Shield.Attrib_1 + 1) * (Slot_Boots.Attrib_1 + 1) * (Slot_Necklace.Attrib_1 + 1) * (Slot_Ring_1.Attrib_1 + 1) * (Slot_Ring_2.Attrib_1 + 1));
				break;
			case 2:
				Attrib_01_Check = Math.Floor ((Slot_Weapon.Attrib_1 + (Slot_Weapon.Attrib_1 * (Slot_Weapon.Level * 0.2f))) * (checkValue + 1) * (Slot_Helmet.Attrib_1 + 1) * (Slot_Shield.Attrib_1 + 1) * (Slot_Boots.Attrib_1 + 1) * (Slot_Necklace.Attrib_1 + 1) * (Slot_Ring_1.Attrib_1 + 1) * (Slot_Ring_2.Attrib_1 + 1));
				break;
			case 3:
				Attrib_01_Check = Math.Floor ((Slot_Weapon.Attrib_1 + (Slot_Weapon.Attrib_1 * (Slot_Weapon.Level * 0.2f))) * (Slot_Armor.Attrib_1 + 1) * (checkValue + 1) * (Slot_Shield.Attrib_1 + 1) * (Slot_Boots.Attrib_1 + 1) * (Slot_Necklace.Attrib_1 + 1) * (Slot_Ring_1.Attrib_1 + 1) * (Slot_Ring_2.Attrib_1 + 1));
				break;
			case 4:
				Attrib_01_Check = Math.Floor ((Slot_Weapon.Attrib_1 + (Slot_Weapon.Attrib_1 * (Slot_Weapon.Level * 0.2f))) * (Slot_Armor.Attrib_1 + 1) * (Slot_Helmet.Attrib_1 + 1) * (checkValue + 1) * (Slot_Boots.Attrib_1 + 1) * (Slot_Necklace.Attrib_1 + 1) * (Slot_Ring_1.Attrib_1 + 1) * (Slot_Ring_2.Attrib_1 + 1));
				break;
			case 5:
				Attrib_01_Check = Math.Floor ((Slot_Weapon.Attrib_1 + (Slot_Weapon.Attrib_1 * (Slot_Weapon.Level * 0.2f))) * (Slot_Armor.Attrib_1 + 1) * (Slot_Helmet.Attrib_1 + 1) * (Slot_Shield.Attrib_1 + 1) * (checkValue + 1) * (Slot_Necklace.Attrib_1 + 1) * (Slot_Ring_1.Attrib_1 + 1) * (Slot_Ring_2.Attrib_1 + 1));
				break;
			case 6:
				Attrib_01_Check = Math.Floor ((Slot_Weapon.Attrib_1 + (Slot_Weapon.Attrib_1 * (Slot_Weapon.Level * 0.2f))) * (Slot_Armor.Attrib_1 + 1) * (Slot_Helmet.Attrib_1 + 1) * (Slot_Shield.Attrib_1 + 1) * (Slot_Boots.Attrib_1 + 1) * (checkValue + 1) * (Slot_Ring_1.Attrib_1 + 1) * (Slot_Ring_2.Attrib_1 + 1));
				break;
			case 7:
				Attrib_01_Check = Math.Floor ((Slot_Weapon.Attrib_1 + (Slot_Weapon.Attrib_1 * (Slot_Weapon.Level * 0.2f))) * (Slot_Armor.Attrib_1 + 1) * (Slot_Helmet.Attrib_1 + 1) * (Slot_Shield.Attrib_1 + 1) * (Slot_Boots.Attrib_1 + 1) * (Slot_Necklace.Attrib_1 + 1) * (checkValue + 1) * (Slot_Ring_1.Attrib_1 + 1));
				break;
			case 8:
				Attrib_01_Check = Math.Floor ((Slot_Weapon.Attrib_1 + (Slot_Weapon.Attrib_1 * (Slot_Weapon.Level * 0.2f))) * (Slot_Armor.Attrib_1 + 1) * (Slot_Helmet.Attrib_1 + 1) * (Slot_Shield.Attrib_1 + 1) * (Slot_Boots.Attrib_1 + 1) * (Slot_Necklace.Attrib_1 + 1) * (Slot_Ring_2.Attrib_1 + 1) * (checkValue + 1));
				break;

			}

		}
	}

	/// <summary>
	/// CheckLevel runs first to set the skull, timer and block state. Unless fromControl is true,
	/// the five entries are then renumbered as CurrentLocation-2 through CurrentLocation+2 before
	/// labels, colors and the block marker are applied.
	/// </summary>
	public void LevelCheck(bool fromControl)
	{
		CheckLevel ();
		if (fromControl == false) {
			Loc_Scene [0].NumberLoc = CurrentLocation - 2;
			Loc_Scene [1].NumberLoc = CurrentLocation - 1;
			Loc_Scene [2].NumberLoc = CurrentLocation;
			Loc_Scene [3].NumberLoc = CurrentLocation + 1;
			Loc_Scene [4].NumberLoc = CurrentLocation + 2;
			
			// Once entry 3 is more than one past MaxLevel, the far-right entry is hidden.
			// Otherwise both right entries are shown.
			if (Loc_Scene [3].NumberLoc > MaxLevel + 1) {
			NGUITools.SetActive (Loc_Scene [4].gameObject, false);
			} else {
				NGUITools.SetActive (Loc_Scene [3].gameObject, true);
				NGUITools.SetActive (Loc_Scene [4].gameObject, true);
			}
			
			// Near the first locations the entries to the left are hidden so that no numbers of 0 or
			// below are shown.
			if (Loc_Scene [2].NumberLoc == 1) {
				NGUITools.SetActive (Loc_Scene [0].gameObject, false);
				NGUITools.SetActive (Loc_Scene [1].gameObject, false);
			} else if (Loc_Scene [2].NumberLoc == 2) {
				NGUITools.SetActive (Loc_Scene [1].gameObject, true);
				NGUITools.SetActive (Loc_Scene [0].gameObject, false);
			} else if (Loc_Scene [2].NumberLoc == 3 || Loc_Scene [2].NumberLoc == MaxLevel) {
				NGUITools.SetActive (Loc_Scene [1].gameObject, true);
				NGUITools.SetActive (Loc_Scene [0].gameObject, true);
			} else if (Loc_Scene [2].NumberLoc == 4 || Loc_Scene [2].NumberLoc == MaxLevel+1) {
				NGUITools.SetActive (Loc_Scene [0].gameObject, true);
			}
		}
			
		foreach (Location LocItem in Loc_Scene) {
			LocItem.Text_Level.text = "" + LocItem.NumberLoc;
			// Numbers divisible by 5 are red. These are the same locations that CheckLevel and
			// FarmNewLevel treat as timed fights with a single kill.
			if (LocItem.NumberLoc % 5 == 0) {
				LocItem.Text_Level.color = Color_Level_Red;
			} else {
				LocItem.Text_Level.color = Color.white;
			}
		}

		foreach (Location LocItem in Loc_Scene) {
			// The scroll blocker is parented to the entry numbered two past LocationComplete. With
			// LocationComplete 6 it sits on entry 8. If no entry matches, its parent stays where
			// it was.
			if (LocItem.NumberLoc == LocationComplete+2) {
				 Block_LocScroll.transform.parent = LocItem.transform;
         		Block_LocScroll.transform.localPosition = Vector3.zero;
				break;
			}
        }

		// The blocker is shown only on entry 3 or 4 when its number still matches and
		// ReadyToNextLoc is false. Entry 3 also requires unfinished kills. The entry's own number
		// text is blanked under it.
		if (Block_LocScroll.transform.parent == Loc_Scene [3].transform) {
			if (Loc_Scene [3].GetComponent<Location> ().NumberLoc == LocationComplete + 2 && CurrentMonsterKill != NeedMonsterKill && !ReadyToNextLoc) {
				NGUITools.SetActive (Block_LocScroll, true);
				BlockScrollActive = true;
				Loc_Scene [3].Text_Level.text = "";
			}
		} else if (Block_LocScroll.transform.parent == Loc_Scene [4].transform) {
			if (Loc_Scene [4].GetComponent<Location> ().NumberLoc == LocationComplete + 2) {
				if (!ReadyToNextLoc) {
					Loc_Scene [4].Text_Level.text = "";
					NGUITools.SetActive (Block_LocScroll, true);
					BlockScrollActive = true;
				}
			} else {
				NGUITools.SetActive (Block_LocScroll, false);
			}
		} else {
			// On any other parent the blocker is hidden.
			NGUITools.SetActive (Block_LocScroll, false);
		}
	}
		

	/// <summary>
	/// There are two cases. Ahead of LocationComplete, it shows the kill counter and, once kills
	/// reach the target, sets ReadyToNextLoc and lifts the blocker. At or behind LocationComplete,
	/// it hides the skull and blocker. In both cases, multiples of 5 turn timerBossActive on.
	/// </summary>
	public void CheckLevel()
	{

		if (CurrentLocation > LocationComplete) {
			NGUITools.SetActive (Skull, true);
			Text_NeedKill.text = "" + CurrentMonsterKill + " / " + NeedMonsterKill;
		
			// For example, 10 / 10 kills marks the location as cleared.
			if (CurrentMonsterKill >= NeedMonsterKill) {
				NGUITools.SetActive (Skull, false);

			
				NGUITools.SetActive (Block_LocScroll, false);
				BlockScrollActive = false;
				ReadyToNextLoc = true;
				if (CurrentLocation % 5 == 0) {
					if (!Panel_SkullAndTimer.activeSelf) {
						NGUITools.SetActive (Panel_SkullAndTimer, true);
					}
				
					NGUITools.SetActive (Timer, true);
					NGUITools.SetActive (Skull, false);
					timerBossActive = true;
				} else {
					NGUITools.SetActive (Timer, false);
				}
			} else {
				if (CurrentLocation % 5 == 0) {
					if (!Panel_SkullAndTimer.activeSelf) {
						NGUITools.SetActive (Panel_SkullAndTimer, true);
					}
					NGUITools.SetActive (Skull, false);
					timerBossActive = true;
				} else {
					if (!Panel_SkullAndTimer.activeSelf) {
						NGUITools.SetActive (Panel_SkullAndTimer, true);
					}
					NGUITools.SetActive (Timer, false);
					timerBossActive = false;
				}
			}
		} else if (CurrentLocation == LocationComplete || CurrentLocation < LocationComplete) {
			NGUITools.SetActive (Skull,false);
			if (CurrentLocation % 5 == 0) {
				if (!Panel_SkullAndTimer.activeSelf) {
					NGUITools.SetActive (Panel_SkullAndTimer, true);
				}
				NGUITools.SetActive (Timer, true);
				NGUITools.SetActive (Skull, false);
				timerBossActive = true;
			} else {
				if (Panel_SkullAndTimer.activeSelf) {
					NGUITools.SetActive (Panel_SkullAndTimer, false);
				}
				NGUITools.SetActive (Timer, false);
				timerBossActive = false;
			}
			NGUITools.SetActive (Block_LocScroll, false);
			BlockScrollActive = false;
		}
	}

	/// <summary>
	/// Order matters here. The counters advance and are saved, the kill target is set, the tutorial
	/// and MaxLevel are updated, then LevelCheck rebuilds the strip.
	/// </summary>
	public void FarmNewLevel()
	{
		LocationComplete++;
		ObscuredPrefs.SetInt ("LocationComplete", LocationComplete);
		CurrentMonsterKill = 0;
		ObscuredPrefs.SetInt ("CurrentMonsterKill", CurrentMonsterKill);

		CurrentLocation++;
		ObscuredPrefs.SetInt ("CurrentLocation", CurrentLocation);

		// LevelCheck only shows the blocker while ReadyToNextLoc is false, so setting it here
		// keeps the blocker hidden during the rebuild. It is cleared again at the end.
		ReadyToNextLoc = true;
	
		// Every fifth location needs one kill and starts a 30-unit timerBoss. All others need 10
		// kills.
		if (CurrentLocation % 5 == 0) {
			NeedMonsterKill = 1;
			NGUITools.SetActive (Timer, false);
			NGUITools.SetActive (Skull, false);
			timerBoss = 30;
			timerBossActive = true;
		} else {
			NeedMonsterKill = 10;
			NGUITools.SetActive (Timer, false);
			timerBossActive = false;

		}

        // Moves the tutorial on when reaching location 2 in part 7. Reaching location 5 in part 8
        // also resets Step_Part to 0 first.
        if (CurrentLocation == 2 && Tutorial_Control.CurrentPart == 7) {
            Tutorial_Control.TC.NextStep();
        } else if (CurrentLocation == 5 && Tutorial_Control.CurrentPart == 8) {
            Tutorial_Control.Step_Part = 0;
            Tutorial_Control.TC.NextStep();
        }

        // MaxLevel only ever rises to LocationComplete. The otziv panel opens once, at
        // LocationComplete 10, and the persisted flag stops it opening again.
        if (LocationComplete > MaxLevel) {
			if ( otziv == false) {
				if (LocationComplete == 10 ) {
                    otziv = true;
                    Control_Click.pause_agress = true;
                    ObscuredPrefs.SetBool("otziv", true);
                    NGUITools.SetActive(Panel_otziv, true);
					Panel_otziv.transform.localPosition = Vector3.zero;
					// The panel takes the first free openedPanel slot.
					if (Control_Click.openedPanel_1 == null) {
                        Control_Click.openedPanel_1 = Panel_otziv;
                    } else {
                        Control_Click.openedPanel_2 = Panel_otziv;
                    }
					// Invoke calls the method by its name string, so renaming EnableColliderRate
					// breaks this one-second delayed enable of RateButton.
					Invoke("EnableColliderRate", 1.0f);
				}
            }
			MaxLevel = LocationComplete;
			ObscuredPrefs.SetInt ("MaxLevel", MaxLevel);
		}
		
		NGUITools.SetActive (Block_LocScroll, false);
		BlockScrollActive = false;

		LevelCheck(false);

		ReadyToNextLoc = false;
	}

    public void EnableColliderRate() {
        RateButton.enabled = true;
    }

	/// <summary>
	/// Steps back one location, stops the boss timer, rebuilds the strip, clears the saved FarmMode
	/// flag and asks Control_Click to resurrect the monster with no delay.
	/// </summary>
	public void FarmStopBossKillYou()
	{
		CurrentLocation--;
		ObscuredPrefs.SetInt ("CurrentLocation", CurrentLocation);

		NGUITools.SetActive (Timer, false);
		timerBossActive = false;

		LevelCheck(false);

		ObscuredPrefs.SetBool ("FarmMode", false);

		Control_Click.TimeRessurectMonster = 0;
		Control_Click.Ressurect = true;
	}

	public void CalculateCancelCraft()
	{
		// The refund is half the craft cost for the current rare times the quantity. A cost of 200
		// with Value_toCraft 3 gives 300. CancelCraft adds this stored value, so this method must
		// run first.
		GoldForCancelCraft = (Experience_Table.Cost_Craft [Craft_Control.ItemCraftRare] * Craft_Control.Value_toCraft)*0.5f;
		Text_Gold_ForCancelCraft.text = DoubleToText.CheckNumber (GoldForCancelCraft);
	}

	/// <summary>
	/// Refunds gold and puts every saved and displayed craft field back to its idle default:
	/// quantity 1, progress 0, and panels and labels empty.
	/// </summary>
	public void CancelCraft()
	{
		Gold += GoldForCancelCraft;
		ObscuredPrefs.SetDouble ("Gold", Gold);
		Text_Check ();
		NGUITools.SetActive (Control_Click.CC.Button_NewCraft, true);
		
		Control_Click.CraftInProcess = false;
		ObscuredPrefs.SetBool ("CraftInProcess", false);

		Craft_Control.Value_toCraft = 1;
		ObscuredPrefs.SetInt ("Value_toCraft", 1);

		Text_ValueToCraft.text = "1";

		NGUITools.SetActive (Control_Click.CC.Panel_Craft, false);

		Craft_Control.Current_progress = 0;
		ObscuredPrefs.SetDouble ("Current_progress", 0);
		Craft_Control.Need_Craft = 0;
		ObscuredPrefs.SetDouble ("Need_Craft", 0);

		Text_Craft_NeedClickToCraft.text = "";
		Text_Craft_NeedGoldToCraft.text = "";
		Text_Craft_Name.text = "";
		Text_Craft_Attrib_1.text = "";
		Text_Craft_Attrib_2.text = "";
		NGUITools.SetActive (Text_Craft_Attrib_1.transform.parent.gameObject, false);
		NGUITools.SetActive (Text_Craft_Attrib_2.transform.parent.gameObject, false);

		NGUITools.SetActive (Craft_Panel_Ramka_Craft.gameObject, false);

		NGUITools.SetActive (Button_BeginCraft, false);
		NGUITools.SetActive (DefaultCraft.SelectedCraft_Rare.gameObject, false);
	}

	public void UpgradeSkill()
	{
		// Does nothing without a free point or a selected skill.
		if (FreePointSkill >= 1 && Skills.SelectedSkill != null) {
			FreePointSkill -= 1;
			ObscuredPrefs.SetInt ("FreePointSkill", FreePointSkill);
			Text_Free_Point_Skill.text = Localization.Get("skill_point") + "[00FF00FF]" + FreePointSkill;

			Skills.SelectedSkill.Level++;
			ObscuredPrefs.SetInt ("Skill_Level_" + Skills.SelectedSkill.NumberSkill, Skills.SelectedSkill.Level);
			Skills.SelectedSkill.text_level.text = "Ур. [b]"+Skills.SelectedSkill.Level;

			// Skill 1 sets AutoCraftValue to the skill level. Skills 2 to 8 set the per-slot craft
			// click value to level + 1, so level 2 gives 3. Skills 9 to 11 change nothing here.
			switch (Skills.SelectedSkill.NumberSkill) {
			case 1:
				AutoCraftValue = (int)Skills.SelectedSkill.Level;
				break;
			case 2:
				CraftClickValue_Weapon = (Skills.SelectedSkill.Level + 1);
				break;
			case 3:
				CraftClickValue_Armor = (Skills.SelectedSkill.Level + 1);
				break;
			case 4:
				CraftClickValue_Helmet = (Skills.SelectedSkill.Level + 1);
				break;
			case 5:
				CraftClickValue_Shield = (Skills.SelectedSkill.Level + 1);
				break;
			case 6:
				CraftClickValue_Boots = (Skills.SelectedSkill.Level + 1);
				break;
			case 7:
				CraftClickValue_Necklaces = (Skills.SelectedSkill.Level + 1);
				break;
			case 8:
				CraftClickValue_Ring = (Skills.SelectedSkill.Level + 1);
				break;
			case 9:
				break;
			case 10:
				break;
			case 11:
				break;
			}
				
			// Recomputes stats so that DpsValue, which depends on Skills_List[8], reflects the new
			// level.
			CheckStats (false, 0, 0);

			if (Sound) {
				Control_Click.CC.Sound_Other.clip = Control_Click.CC.s_lvlUp;
				Control_Click.CC.Sound_Other.Play ();
			}

			// Selecting the skill again refreshes its panel with the new level.
			Skills.SelectedSkill.Select ();
		}
	}
		

	/// <summary>
	/// Clears all item labels and action buttons. The selected item's HellSprite is then shown or
	/// hidden to match its Hell_Quality.
	/// </summary>
	public void UnselectInventory()
	{
		Inv_Text_TypeItem.text = "";
		Inv_Text_QulityItem.text = "";
		Inv_Text_HellQualityItem.text = "";
		Inv_Text_Attrib_1.text = "";
		Inv_Text_Attrib_2.text = "";
		Inv_Text_NameItem.text = "";

		NGUITools.SetActive (Icon_inv_Attrib_1, false);
		NGUITools.SetActive (Button_Break, false);
		NGUITools.SetActive (Button_Equip, false);
		NGUITools.SetActive (Button_Unequip, false);
		NGUITools.SetActive (Button_OpenPanel_Upgrade, false);

		NGUITools.SetActive (SelectedItemWarehouse.gameObject, false);
		NGUITools.SetActive (SelectedItemInventory.gameObject, false);


		if (Item.SelectedItem != null) {	
			if (Item.SelectedItem.Hell_Quality == false) {
				NGUITools.SetActive (Item.SelectedItem.HellSprite.gameObject, false);
			} else {
				NGUITools.SetActive (Item.SelectedItem.HellSprite.gameObject, true);
			}
		}

	}
		
	/// <summary>
	/// Clears the dead state, gives a 3-unit grace before enemy aggression, and refills player HP.
	/// </summary>
	public void Ressurect()
	{
		Control_Click.AdSShowed = false;
		PlayerDead = false;

		Control_Click.timer_aggres = 3.0f;
		Control_Click.pause_agress = false;


		NGUITools.SetActive (Control_Click.CC.DeadScreen, false);
		// Set before CheckStats so that Player_HP_Current comes out equal to the max.
		Player_HP_Slider.value = 1;

		CheckStats (false, 0, 0);
		// EnemyStat.HP is zero-based, so location 1 reads index 0. Current and max HP are both
		// reset to that value.
		Control_Click.CurrentEnemy.CurrentHP = Control_Click.CurrentEnemy.MaxHP = System.Convert.ToDouble(EnemyStat.HP [CurrentLocation-1]);
		Control_Click.CopyHPForText = Control_Click.CurrentEnemy.CurrentHP;
		Control_Click.CC.Text_Enemy_HP.text = string.Format ("{0:#,###0}", DoubleToText.CheckNumber (Math.Ceiling (Control_Click.CopyHPForText))) + Localization.Get ("hp");
		HP_Monster.value = 1;

		if (timerBossActive) {
			// On a boss location the timer restarts from 30.
			timerBoss = 30;
		}

		GoogleMobileAd.LoadInterstitialAd ();
	}

	/// <summary>
	/// Opens the cheat panel, pauses enemy aggression and sets Cheater.
	/// </summary>
	void SpeedHack()
	{
		NGUITools.SetActive (Panel_CheatDetected, true);
		Panel_CheatDetected.transform.localPosition = Vector3.zero;
		Control_Click.pause_agress = true;
		Cheater = true;
	}

	public void ExitGame()
	{
		Application.Quit ();
	}
		
	/// <summary>
	/// Each language method sets Localization.language, moves Galka_Language under that language's
	/// icon and has LanguageSelect refresh the texts.
	/// </summary>
	public void Language_Rus()
	{
		Localization.language ="Russian";
		Galka_Language.transform.parent = Icon_Russian;
		Galka_Language.transform.localPosition = Position_galka_language;
		GetComponent<LanguageSelect>().LS.LanguageCheck ();
	}

	public void Language_Eng()
	{
		Localization.language ="English";
		Galka_Language.transform.parent = Icon_English;
		Galka_Language.transform.localPosition = Position_galka_language;
		GetComponent<LanguageSelect> ().LS.LanguageCheck ();
	}

	public void Language_Ger()
	{
		Localization.language ="German";
		Galka_Language.transform.parent = Icon_German;
		Galka_Language.transform.localPosition = Position_galka_language;
		GetComponent<LanguageSelect>().LS.LanguageCheck ();
	}		

}
