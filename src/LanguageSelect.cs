/*
 * Switches the UI language and redraws every visible label that depends on it. Each of the three
 * setters assigns Localization.language and then calls LanguageCheck. LanguageCheck saves the
 * choice under "Language" in ObscuredPrefs and rebuilds the texts held by the shared
 * Game_Control.GC instance.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class LanguageSelect : MonoBehaviour {
	public LanguageSelect LS;
	public UILabel NameEnemy;

	void Awake () {
		LS = this;
	}

	public void Rus_Language() {
		Localization.language = "Russian";
		LanguageCheck();
	}

	public void Eng_Language() {
		Localization.language = "English";
		LanguageCheck();
	}

	public void Ger_Language() {
		Localization.language = "German";
		LanguageCheck();
	}

	/// <summary>
	/// Must run after Localization.language is set, because every label below is fetched through
	/// Localization.Get in the new language.
	/// </summary>
	public void LanguageCheck() {
		// Меняем язык для перевода
		NameEnemy.text = Localization.Get(Control_Click.CurrentEnemy.NameMonster);
		// Запоминаем язык приложения
		ObscuredPrefs.SetString("Language", Localization.language);
		// Ставим текст на языке для статистики
		Game_Control.GC.Statistic_Text();
		// Дезактивируем предметы, сбрасываем все
		Game_Control.GC.UnselectInventory();
		Game_Control.GC.Text_Warehouse_Value.text = string.Format(Localization.Get("warehouse_value"), Game_Control.Warehouse_Have, Game_Control.Warehouse_Max);
		Game_Control.GC.Text_Stat_Miss.text = Localization.Get("stat_chancehit") + "[00FF00FF]" + (System.Math.Floor(Game_Control.miss_Chance)) + "%";
		Game_Control.GC.CheckStats(false, 0, 0);
		Game_Control.GC.Text_Free_Point_Skill.text = Localization.Get("skill_point") + "[00FF00FF]" + Game_Control.FreePointSkill;
		/* === Меняем текст выбранных предметов === */
		// Если умение выбрано
		if (Skills.SelectedSkill != null) {
			// Running Select again on the current skill redraws its localized name and info text.
			Skills.SelectedSkill.Select();
		}
		else {
			Game_Control.GC.Text_Name_SelectedSkill.text = Localization.Get("skill_select");
		}
		// Если стаки крафта равны 1, то без (xCraft_value)
		if (Craft_Control.Value_toCraft == 1) {
			Game_Control.GC.Text_Name_Item_Craft.text = Localization.Get("name_" + Craft_Control.ItemCraftType + "_" + Craft_Control.ItemCraftRare);
		}
		else {
			// A stack count other than 1 is appended; for example Value_toCraft of 3 gives the
			// item name followed by " (x3)".
			Game_Control.GC.Text_Name_Item_Craft.text = Localization.Get("name_" + Craft_Control.ItemCraftType + "_" + Craft_Control.ItemCraftRare) + " (x" + Craft_Control.Value_toCraft + ")";
		}
	}
}
