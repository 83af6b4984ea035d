/*
 * Restores the saved game from ObscuredPrefs when the scene loads, then keeps it ticking each
 * frame. Awake reads every persisted value, using a default when a key is missing, and applies it
 * to the UI: language marker, graphics quality, selected craft item, resources, statistics, skill
 * bonuses, unlocked craft slots and the kill target for the location. Start runs after that and
 * sets up the interstitial ad, the speed-hack detector and the experience bar, then either enters
 * the tutorial or spawns the first enemy. Update, unless Cheater is set, adds up play time,
 * refreshes statistics every 5 seconds, saves every 2 seconds and advances auto-craft progress.
 * NewEnemy and the text helpers are also public for calls from outside this class.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using CodeStage.AntiCheat.Detectors;
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using System.Xml.Serialization;
using System.Text;

public partial class Game_Control : MonoBehaviour 
{
	void Awake()
	{   
		// Отключаем таймаут
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // The language defaults to "English"; a stored language other than the three checked below
        // leaves Galka_Language where it already is.
        Localization.language = ObscuredPrefs.GetString("Language", "English");
        PlayerName = ObscuredPrefs.GetString("PlayerName", "Player");
        if(Localization.language == "Russian")
        {
            Galka_Language.transform.parent = Icon_Russian;
            Galka_Language.transform.localPosition = Position_galka_language;
        }
        else if(Localization.language == "English")
        {
            Galka_Language.transform.parent = Icon_English;
            Galka_Language.transform.localPosition = Position_galka_language;
        }
        else if(Localization.language == "German")
        {
            Galka_Language.transform.parent = Icon_German;
            Galka_Language.transform.localPosition = Position_galka_language;
        }
        // Graphics level 3 gives max quality and 2 gives middle; any other stored value, including
        // 1, falls through to min.
        Graphic_Game = ObscuredPrefs.GetInt("Graphic_Game", 3);
        // Графика
        if(Graphic_Game == 3)
        {
            Setting_Quality_Max();
        }
        else if(Graphic_Game == 2)
        {
            Setting_Quality_Middle();
        }
        else
        {
            Setting_Quality_Min();
        }
        Text_player_id.text = "id: " + PlayerID.player_id;
        Application.targetFrameRate = 60;
		GC = this;
		LastSelected = DefaultCraft;
	    otziv = ObscuredPrefs.GetBool("otziv", false);
        Craft_Control.ItemCraftRare = ObscuredPrefs.GetInt("ItemCraftRare", 1);
	    Craft_Control.ItemCraftType = ObscuredPrefs.GetString("ItemCraftType", "Weapon");
	    Warehouse_Have = ObscuredPrefs.GetInt("Warehouse_Have", 0);
	    Warehouse_Max = ObscuredPrefs.GetInt("Warehouse_Max", 12);
	    // The localized "warehouse_value" string is a format with two placeholders, filled with
	    // the current count and the capacity (12 by default).
	    Text_Warehouse_Value.text = string.Format(Localization.Get("warehouse_value"), Warehouse_Have, Warehouse_Max);
        LoadInventory();
		// Локация
		ReadyToNextLoc = false;
        MaxLevel = ObscuredPrefs.GetInt("MaxLevel", 0);
	    LocationComplete = ObscuredPrefs.GetInt("LocationComplete", 0);
		CurrentLocation = ObscuredPrefs.GetInt("CurrentLocation", 1);
		CurrentMonsterKill = ObscuredPrefs.GetInt("CurrentMonsterKill", 0);
		// Крафт
		Craft_Control.Value_toCraft = ObscuredPrefs.GetInt("Value_toCraft", 1);
	    // The quantity suffix is added only when more than one item is crafted at a time; for
	    // example Weapon, rarity 2, Value_toCraft 3 gives the "name_Weapon_2" text followed by "
	    // (x3)".
	    if(Craft_Control.Value_toCraft == 1)
        {
            Text_Name_Item_Craft.text = Localization.Get("name_" + Craft_Control.ItemCraftType + "_" + Craft_Control.ItemCraftRare);
        }
	    else
        {
            Text_Name_Item_Craft.text = Localization.Get("name_" + Craft_Control.ItemCraftType + "_" + Craft_Control.ItemCraftRare) + " (x" + Craft_Control.Value_toCraft + ")";
        }
        // The sprite name is built from type and rarity, so the defaults give "Weapon_1".
        Texture_Current_Item_Craft.spriteName = Craft_Control.ItemCraftType + "_" + Craft_Control.ItemCraftRare;
        Texture_Current_Item_Craft.MarkAsChanged();
	    // Rings get a narrower icon, 60 wide, while every other type is 72 wide.
	    if(Craft_Control.ItemCraftType == "Ring")
	    {
		    Texture_Current_Item_Craft.width = 60;
	    }
	    else
	    {
		    Texture_Current_Item_Craft.width = 72;
	    }
        // RareItemColor is indexed directly by rarity, so it needs at least ItemCraftRare + 1
        // entries.
        Text_Name_Item_Craft.color = RareItemColor[Craft_Control.ItemCraftRare];
        // Slot frames are grouped by fours: rarities 1–4 round up to "Slot_rare_1" and rarity 5
        // gives Math.Ceiling(5 / 4f) = 2, so "Slot_rare_2".
        Button_Current_Craft.spriteName = "Slot_rare_" + Math.Ceiling(Craft_Control.ItemCraftRare / 4f);
        Button_Current_Craft.MarkAsChanged();
		// Характеристики
		Gold = ObscuredPrefs.GetDouble("Gold", 0);
		Materials = ObscuredPrefs.GetDouble("Materials", 0);
		Crystals = ObscuredPrefs.GetInt("Crystals", 0);
		Stat_MonsterKill = ObscuredPrefs.GetInt("Stat_MonsterKill", 0);
        Stat_TreasureKill = ObscuredPrefs.GetInt("Stat_TreasureKill", 0);
		Stat_ItemCreate = ObscuredPrefs.GetInt("Stat_ItemCreate", 0);
		Stat_Click_Monster = ObscuredPrefs.GetInt("Stat_Click_Monster", 0);
		Stat_Click_Craft = ObscuredPrefs.GetInt("Stat_Click_Craft", 0);
		Stat_Player_Dead = ObscuredPrefs.GetInt("Stat_Player_Dead", 0);
		Stat_Break_Item = ObscuredPrefs.GetInt("Stat_Break_Item", 0);
		Stat_Upgrade_Item = ObscuredPrefs.GetInt("Stat_Upgrade_Item", 0);
		Stat_Created_Weapon = ObscuredPrefs.GetInt("Stat_Created_Weapon", 0);
		Stat_Created_Shield = ObscuredPrefs.GetInt("Stat_Created_Shield", 0);
		Stat_Created_Armor = ObscuredPrefs.GetInt("Stat_Created_Armor", 0);
		Stat_Created_Helmet = ObscuredPrefs.GetInt("Stat_Created_Helmet", 0);
		Stat_Created_Boots = ObscuredPrefs.GetInt("Stat_Created_Boots", 0);
		Stat_Created_Necklaces = ObscuredPrefs.GetInt("Stat_Created_Necklaces", 0);
		Stat_Created_Ring = ObscuredPrefs.GetInt("Stat_Created_Ring", 0);
        Stat_Value_Total_Time_In_Game = ObscuredPrefs.GetDouble("Stat_Value_Total_Time_In_Game", 0);
	    CurrentExp = ObscuredPrefs.GetInt("CurrentExp", 0);
	    FreePointSkill = ObscuredPrefs.GetInt("FreePointSkill", 0);
	    // The free point count is appended after a colour tag so that only the number is tinted.
	    Text_Free_Point_Skill.text = Localization.Get("skill_point") + "[00FF00FF]" + FreePointSkill;
		Level = ObscuredPrefs.GetInt("Level", 1);
        Player_HP_Slider.value = 1;
        Curr_Exp_Craft_Weapon = ObscuredPrefs.GetInt("Curr_Exp_Craft_Weapon", 0);
        Curr_Exp_Craft_Armor = ObscuredPrefs.GetInt("Curr_Exp_Craft_Armor", 0);
        Curr_Exp_Craft_Helmet = ObscuredPrefs.GetInt("Curr_Exp_Craft_Helmet", 0);
        Curr_Exp_Craft_Shield = ObscuredPrefs.GetInt("Curr_Exp_Craft_Shield", 0);
        Curr_Exp_Craft_Boots = ObscuredPrefs.GetInt("Curr_Exp_Craft_Boots", 0);
        Curr_Exp_Craft_Ring = ObscuredPrefs.GetInt("Curr_Exp_Craft_Ring", 0);
        Curr_Exp_Craft_Necklaces = ObscuredPrefs.GetInt("Curr_Exp_Craft_Necklaces", 0);
        Level_Craft_Weapon = ObscuredPrefs.GetInt("Level_Craft_Weapon", 1);
        Level_Craft_Armor = ObscuredPrefs.GetInt("Level_Craft_Armor", 1);
        Level_Craft_Helmet = ObscuredPrefs.GetInt("Level_Craft_Helmet", 1);
        Level_Craft_Shield = ObscuredPrefs.GetInt("Level_Craft_Shield", 1);
        Level_Craft_Boots = ObscuredPrefs.GetInt("Level_Craft_Boots", 1);
        Level_Craft_Ring = ObscuredPrefs.GetInt("Level_Craft_Ring", 1);
        Level_Craft_Necklaces = ObscuredPrefs.GetInt("Level_Craft_Necklaces", 1);
	    // Each skill's level is stored under "Skill_Level_" plus its NumberSkill; a level of 0
	    // shows no level text.
	    foreach(Skills skill in Skills_List)
	    {
		    skill.Level = ObscuredPrefs.GetInt("Skill_Level_" + skill.NumberSkill, 0);
		    if(skill.Level > 0)
		    {
				skill.text_level.text = "Ур. [b]" + skill.Level;
		    }
		    else
		    {
			    skill.text_level.text = string.Empty;
		    }
		    // Skill 1 sets the auto-craft rate used per second in Update. Skills 2–8 set the
		    // per-click craft amount for one item type as level + 1, so level 0 still gives 1 per
		    // click. Skills 9 and 10 have no effect here.
		    switch(skill.NumberSkill)
		    {
			    case 1:
				    AutoCraftValue = (int)skill.Level;
				    break;
			    case 2:
				    CraftClickValue_Weapon = skill.Level + 1;
				    break;
			    case 3:
				    CraftClickValue_Armor = skill.Level + 1;
				    break;
			    case 4:
				    CraftClickValue_Helmet = skill.Level + 1;
				    break;
			    case 5:
                    CraftClickValue_Shield = skill.Level + 1;
				    break;
			    case 6:
				    CraftClickValue_Boots = skill.Level + 1;
				    break;
			    case 7:
				    CraftClickValue_Necklaces = skill.Level + 1;
				    break;
			    case 8:
				    CraftClickValue_Ring = skill.Level + 1;
				    break;
			    case 9:
				    break;
			    case 10:
				    break;
			    default:
				    break;
		    }
	    }
	    // Labels are refreshed only after all values above are loaded, so they show saved data
	    // rather than defaults.
	    Text_Check();
		Statistic_Text();
		CheckStats(false, 0, 0);
		// Подгрузка
	    for(int i = 1; i < Level_Craft_Weapon; i++)
	    {
		    if(i < Craft_Slot_Weapon.Length)
		    {
			    NGUITools.SetActive(Craft_Slot_Weapon[i], true);
		    }
	    }
	    if(Level_Craft_Weapon < Craft_Slot_Weapon.Length)
	    {
		    NGUITools.SetActive(Craft_Slot_Weapon[Level_Craft_Weapon], true);
		    NGUITools.SetActive(Craft_Slot_Weapon[Level_Craft_Weapon].GetComponent<Craft_Control>().Icon_Item_Craft.gameObject, false);
		    // Only the weapon row moves the Info_Open_New marker onto its next slot and tints it
		    // with the colour one rarity above the level, which needs RareItemColor to have more
		    // than Level_Craft_Weapon + 1 entries.
		    Info_Open_New.transform.parent = Craft_Slot_Weapon[Level_Craft_Weapon].transform;
		    Info_Open_New.transform.localPosition = Craft_Control.positionSelectedCraft_Rare;
		    Info_Open_New.GetComponent<UISprite>().gradientBottom = RareItemColor[Level_Craft_Weapon + 1];
	    }
	    for (int i = 1; i < Level_Craft_Armor; i++)
	    {
		    if(i < Craft_Slot_Armor.Length)
		    {
			    NGUITools.SetActive(Craft_Slot_Armor[i], true);
		    }
	    }
	    if(Level_Craft_Armor < Craft_Slot_Armor.Length)
	    {
		    NGUITools.SetActive(Craft_Slot_Armor[Level_Craft_Armor], true);
		    NGUITools.SetActive(Craft_Slot_Armor[Level_Craft_Armor].GetComponent<Craft_Control>().Icon_Item_Craft.gameObject, false);
	    }
	    for (int i = 1; i < Level_Craft_Helmet; i++)
	    {
		    if(i < Craft_Slot_Helmet.Length)
		    {
			    NGUITools.SetActive(Craft_Slot_Helmet[i], true);
		    }
	    }
	    if(Level_Craft_Helmet < Craft_Slot_Helmet.Length)
	    {
		    NGUITools.SetActive(Craft_Slot_Helmet[Level_Craft_Helmet], true);
		    NGUITools.SetActive(Craft_Slot_Helmet[Level_Craft_Helmet].GetComponent<Craft_Control>().Icon_Item_Craft.gameObject, false);
	    }
	    for (int i = 1; i < Level_Craft_Shield; i++)
	    {
		    if(i < Craft_Slot_Shield.Length)
		    {
			    NGUITools.SetActive(Craft_Slot_Shield[i], true);
		    }
	    }
	    if(Level_Craft_Shield < Craft_Slot_Shield.Length)
	    {
		    NGUITools.SetActive(Craft_Slot_Shield[Level_Craft_Shield], true);
		    NGUITools.SetActive(Craft_Slot_Shield[Level_Craft_Shield].GetComponent<Craft_Control>().Icon_Item_Craft.gameObject, false);
	    }
	    for (int i = 1; i < Level_Craft_Boots; i++)
	    {
		    if(i < Craft_Slot_Boots.Length)
		    {
			    NGUITools.SetActive(Craft_Slot_Boots[i], true);
		    }
	    }
	    if(Level_Craft_Boots < Craft_Slot_Boots.Length)
	    {
		    NGUITools.SetActive(Craft_Slot_Boots[Level_Craft_Boots], true);
		    NGUITools.SetActive(Craft_Slot_Boots[Level_Craft_Boots].GetComponent<Craft_Control>().Icon_Item_Craft.gameObject, false);
	    }
	    for (int i = 1; i < Level_Craft_Necklaces; i++)
	    {
		    if(i < Craft_Slot_Necklaces.Length)
		    {
			    NGUITools.SetActive(Craft_Slot_Necklaces[i], true);
		    }
	    }
	    if(Level_Craft_Necklaces < Craft_Slot_Necklaces.Length)
	    {
		    NGUITools.SetActive(Craft_Slot_Necklaces[Level_Craft_Necklaces], true);
		    NGUITools.SetActive(Craft_Slot_Necklaces[Level_Craft_Necklaces].GetComponent<Craft_Control>().Icon_Item_Craft.gameObject, false);
	    }
	    for (int i = 1; i < Level_Craft_Ring; i++)
	    {
		    if(i < Craft_Slot_Ring.Length)
		    {
			    NGUITools.SetActive(Craft_Slot_Ring[i], true);
		    }
	    }
	    if(Level_Craft_Ring < Craft_Slot_Ring.Length)
	    {
		    NGUITools.SetActive(Craft_Slot_Ring[Level_Craft_Ring], true);
		    NGUITools.SetActive(Craft_Slot_Ring[Level_Craft_Ring].GetComponent<Craft_Control>().Icon_Item_Craft.gameObject, false);
	    }
	    // Every fifth location is a boss stage with a 30-second timer and one kill needed; for
	    // example location 10 is a boss stage and location 11 needs 10 kills.
	    if(CurrentLocation % 5 == 0)
        {
            timerBoss = 30;
            timerBossActive = true;
            NeedMonsterKill = 1;
        }
        else
        {
	        NeedMonsterKill = 10;
        }
        // Called last, once Level, CurrentExp and the kill targets are all loaded.
        LevelCheck(false);
	}
	void Start()
	{      
		// The ad service is initialized only if not already done, before the keyword is added and
		// an interstitial is requested.
		if(!GoogleMobileAd.IsInited) GoogleMobileAd.Init();
		GoogleMobileAd.AddKeyword("game");
		GoogleMobileAd.LoadInterstitialAd();
		// Запуск обнаружения читов
		SpeedHackDetector.StartDetection( SpeedHack );
		// The bar fills toward 1000 + Level * 100 - 100, which is 900 + 100 * Level: level 1 needs
		// 1000, so 500 experience shows 0.5. The float casts keep the division from truncating to
		// 0.
		Control_Click.CC.Exp_Progress.value = (float)CurrentExp/((1000+(float)Level*100)-100);
		// обучение
		if(Tutorial_Control.CurrentPart < Tutorial_Control.Parts.AllTap)
		{
			NGUITools.SetActive(Tutorial_Control.TC.Tutorial_Panel, true);
			NGUITools.SetActive(Button_Open_Inventory, false);
			NGUITools.SetActive(Control_Click.CC.Button_NewCraft, false);
			NGUITools.SetActive(Control_Click.CC.Monster_Click_Button, false);
			NGUITools.SetActive(Control_Click.CC.Craft_Click_Button, false);
			NGUITools.SetActive(Panel_1, false);
			NGUITools.SetActive(Panel_2, false);
			NGUITools.SetActive(Tutorial_Panel_1, true);
			Tutorial_Control.TC.Invoke("NextStep", 1.5f);
		}
		else
		{
			NewEnemy();
		}
		// по умолчанию перевод
        Text_Name_SelectedSkill.text = Localization.Get("skill_select");
	}
	void Update () 
	{
		// When Cheater is true, play time, statistics refresh, saving and auto-craft all stop.
		if(Cheater == false)
		{
			Stat_Value_Total_Time_In_Game += Time.deltaTime;
	        // The countdown subtracts frame time until it reaches zero or below, then refreshes
	        // the statistics and restarts at 5 seconds.
	        if (timer_statistic > 0)
	        {
	            timer_statistic = timer_statistic - Time.deltaTime;
	        }
	        else
	        {
	            timer_statistic = 5;
	            Statistic_Text();
	        }
	        // Сохранение
	        if (timerSave > 0)
	        {
	            // Saving follows the same countdown pattern with a 2-second period.
	            timerSave = timerSave - Time.deltaTime;
	        }
	        else
	        {
	            timerSave = 2;
	            Save();
	        }
	        // Автокрафт
            if(AutoCraftValue > 0)
	        {
		        if(Control_Click.CC.Panel_Craft.activeSelf && Control_Click.pause_agress == false) 
	            {
		            if (Craft_Control.Current_progress < Craft_Control.Need_Craft)
		            {
			            Craft_Control.Current_progress += AutoCraftValue * Time.deltaTime;
			            Control_Click.CC.Craft_Progress.value = (float)Craft_Control.Current_progress / (float)Craft_Control.Need_Craft;
			            // "{0:#,###0}" rounds to a whole number and groups thousands using the
			            // current culture's separator, so 1234.7 shows as "1,235" in English.
			            Text_Craft_Progress.text = string.Format("{0:#,###0}", Craft_Control.Current_progress) + " / " + string.Format("{0:#,###0}", Craft_Control.Need_Craft);
		            }
		            else
		            {
			            Control_Click.CC.Craft_Click(false);
		            }
	            }
	        }
		}
	}
	
	/// <summary>
	/// Each counter is inserted into its own localized format string. The total play time is split
	/// into days, hours, minutes and seconds.
	/// </summary>
	public void Statistic_Text()
	{
        Text_Stat_click_monster.text = string.Format(Localization.Get("Text_Stat_click_monster"), string.Format("{0:#,###0}", Stat_Click_Monster));
        Text_Stat_click_craft.text = string.Format(Localization.Get("Text_Stat_click_craft"), string.Format("{0:#,###0}", Stat_Click_Craft));
        Text_Stat_kill_monster.text = string.Format(Localization.Get("Text_Stat_kill_monster"), string.Format("{0:#,###0}", Stat_MonsterKill));
        Text_Stat_kill_treasure.text = string.Format(Localization.Get("Text_Stat_kill_treasure"), string.Format("{0:#,###0}", Stat_TreasureKill));
        Text_Stat_max_level_default.text = string.Format(Localization.Get("Text_Stat_max_level_default"), string.Format("{0:#,###0}", MaxLevel));
        Text_Stat_total_create.text = string.Format(Localization.Get("Text_Stat_total_create"), string.Format("{0:#,###0}", Stat_ItemCreate));
        Text_Stat_created_weapon.text = string.Format(Localization.Get("Text_Stat_created_weapon"), string.Format("{0:#,###0}", Stat_Created_Weapon));
        Text_Stat_created_shield.text = string.Format(Localization.Get("Text_Stat_created_shield"), string.Format("{0:#,###0}", Stat_Created_Shield));
        Text_Stat_created_armor.text = string.Format(Localization.Get("Text_Stat_created_armor"), string.Format("{0:#,###0}", Stat_Created_Armor));
        Text_Stat_created_helmet.text = string.Format(Localization.Get("Text_Stat_created_helmet"), string.Format("{0:#,###0}", Stat_Created_Helmet));
        Text_Stat_created_boots.text = string.Format(Localization.Get("Text_Stat_created_boots"), string.Format("{0:#,###0}", Stat_Created_Boots));
        Text_Stat_created_necklaces.text = string.Format(Localization.Get("Text_Stat_created_necklaces"), string.Format("{0:#,###0}", Stat_Created_Necklaces));
        Text_Stat_created_ring.text = string.Format(Localization.Get("Text_Stat_created_ring"), string.Format("{0:#,###0}", Stat_Created_Ring));
        Text_Stat_razbor_item.text = string.Format(Localization.Get("Text_Stat_razbor_item"), string.Format("{0:#,###0}", Stat_Break_Item));
        Text_Stat_upgrade_item.text = string.Format(Localization.Get("Text_Stat_upgrade_item"), string.Format("{0:#,###0}", Stat_Upgrade_Item));
        Text_Stat_player_dead.text = string.Format(Localization.Get("Text_Stat_player_dead"), string.Format("{0:#,###0}", Stat_Player_Dead));
		// Hours are taken modulo 24 and minutes modulo 60, so whole days can be shown separately.
		// For 90061 seconds: 90061 / 3600 = 25, so 1 hour; 90061 / 60 = 1501, so 1 minute; 90061 %
		// 60 = 1 second; plus 1 day.
		Time_Hour_Total = (int)(Stat_Value_Total_Time_In_Game / 3600);
		Time_Hour_Total = Time_Hour_Total % 24;
		if (Time_Hour_Total >= 24)
		{
			Time_Hour_Total = 0;
		}
		Time_Min_Total = (int)(Stat_Value_Total_Time_In_Game / 60);
		Time_Min_Total = Time_Min_Total % 60;
		if (Time_Min_Total >= 60)
		{
			Time_Min_Total = 0;	
		}
		Time_Sec_Total = (int)(Stat_Value_Total_Time_In_Game % 60);
		if(Time_Sec_Total >= 60)
		{
			Time_Sec_Total = 0; 
		}
		// The longest form that applies is chosen: with days "dd:hh:mm:ss", from one hour
		// "hh:mm:ss", otherwise "mm:ss"; "{0:#00}" pads each part to two digits, so 90061 seconds
		// shows "01:01:01:01".
		if (Stat_Value_Total_Time_In_Game >= 86400)
		{
            Text_Stat_total_time_in_game.text = Localization.Get("Text_Stat_total_time_in_game") + string.Format ("{0:#00}", ((int)(Stat_Value_Total_Time_In_Game / 86400))) + ":" + string.Format ("{0:#00}", Time_Hour_Total) + ":" + string.Format ("{0:#00}", Time_Min_Total) + ":" + string.Format ("{0:#00}", Time_Sec_Total);
		}
		else if (Stat_Value_Total_Time_In_Game >= 3600)
		{
            Text_Stat_total_time_in_game.text = Localization.Get("Text_Stat_total_time_in_game") + string.Format ("{0:#00}", Time_Hour_Total) + ":" + string.Format ("{0:#00}", Time_Min_Total) + ":" + string.Format ("{0:#00}", Time_Sec_Total);
		}
		else
		{
            Text_Stat_total_time_in_game.text = Localization.Get("Text_Stat_total_time_in_game") + string.Format ("{0:#00}", Time_Min_Total) + ":" + string.Format ("{0:#00}", Time_Sec_Total);
		}
	}
	
	/// <summary>
	/// Random.Range with float bounds gives a roll that can include 100.
	/// </summary>
	public void NewEnemy()
	{
        random_treasure = UnityEngine.Random.Range(0f,100f);
        
        // When an enemy already exists, it is hidden before the next one is chosen.
        if(Control_Click.CurrentEnemy != null)
        {
            NGUITools.SetActive(Control_Click.CurrentEnemy.gameObject, false);
            // A treasure enemy appears with a chance of 1% plus 0.2% per level of Skills_List[11],
            // so level 5 gives 2%. It can only appear when CanCreateTreasure is true and the
            // location is not a boss stage. Skills_List must therefore hold at least 12 skills.
            if(CanCreateTreasure == true && random_treasure <= (1f + Skills_List[11].Level*0.2f) && CurrentLocation % 5 != 0)
            {
                Control_Click.CurrentEnemy = TreasureDragon;
            }
            else
            {
                // Enemies are drawn at random for as long as the current enemy's name still
                // matches CurrentMonsterName. AllEnemy therefore needs at least one monster with a
                // different name for this loop to end.
                while(Control_Click.CurrentEnemy.NameMonster == CurrentMonsterName)
                {
                    Control_Click.CurrentEnemy = AllEnemy[UnityEngine.Random.Range(0,AllEnemy.Length)];
                }
            }
        }
        else
        {
            // On the first spawn any enemy can be picked; the int overload of Random.Range
            // excludes the upper bound, so the index stays inside the array.
            Control_Click.CurrentEnemy = AllEnemy[UnityEngine.Random.Range(0,AllEnemy.Length)];
        }
        // установка на случайный моб
        Control_Click.CurrentEnemy.SelectMonster();
        NGUITools.SetActive(Control_Click.CurrentEnemy.gameObject, true);
        HP_Monster.value = 1f; 
        // The treasure chance is re-enabled for every new enemy, whatever other code has set
        // before.
        CanCreateTreasure = true; 
        // At the lowest graphics level, the enemy animator is switched on and then switched off
        // again by Animator_off 0.04 seconds later.
        if(Graphic_Game == 1)
        {
	        Control_Click.animEnemy.enabled = true;
	        Invoke("Animator_off", 0.04f);
        }
    }

    void Animator_off()
    {
	    Control_Click.animEnemy.enabled = false;
    }

	/// <summary>
	/// Gold and Materials are doubles shown through DoubleToText.CheckNumber, while the integer
	/// Crystals use plain thousands grouping.
	/// </summary>
	public void Text_Check()
	{
        Text_Gold.text = DoubleToText.CheckNumber(Gold);
        Text_Materials.text = DoubleToText.CheckNumber(Materials);
        Text_Crystals.text = string.Format("{0:#,###0}", Crystals);
        Text_Level_And_Name.text = Level + " - " + PlayerName;
	}
}
