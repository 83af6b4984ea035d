/*
 * Drives the skill upgrade panel on Game_Control.GC. Select stores this skill as SelectedSkill,
 * moves the highlight under it and names it, then calls InfoTextUpdate. InfoTextUpdate fills the
 * info labels and sets the shared upgrade button. Skill 1 is gated by the levels of its linked
 * skills, other skills by player level and MaxLevel, and every skill by free points. The button
 * state is overwritten step by step, so the order of the checks decides the final state.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Skills : MonoBehaviour {
	/// <summary>
	/// Static so that LanguageSelect can run Select again on the last chosen skill after a language
	/// change.
	/// </summary>
	static public Skills SelectedSkill;
	
	public ObscuredInt NumberSkill;
	public ObscuredInt Level;
	public ObscuredInt MaxLevel;
	
	public UILabel text_level;
	
	public Skills[] OtherCraft_for_auto;
	
	/// <summary>
	/// One colour code per linked skill, filled into the "text_need_auto" format; an entry is red
	/// when that skill's level is not above this one.
	/// </summary>
	public ObscuredString[] color_auto_need = new ObscuredString[7];
	/// <summary>
	/// Assigned only for skill 1, so other skills keep the default false and reach the enabling
	/// branch below.
	/// </summary>
	ObscuredBool block_auto;
	
	public void Select () {
		SelectedSkill = this;
		
		// Если не достиг лимита и доступен
		if (Game_Control.GC.Button_Upgrade_Skill.spriteName == "Innactive_Button_1"
		    && Game_Control.FreePointSkill >= 1)
		{
			Game_Control.GC.Button_Upgrade_Skill.spriteName = "Button_1";
		}
		// Активируем подсветку выбранного умения
		Game_Control.GC.Selected_Skill_Light.transform.parent = transform;
		Game_Control.GC.Selected_Skill_Light.transform.localPosition = Vector3.zero;
		
		Game_Control.GC.Text_Name_SelectedSkill.text = Localization.Get("skill_" + NumberSkill);
		
		InfoTextUpdate();
	}

	public void InfoTextUpdate () {
		// Если умение лимитное
		if (NumberSkill == 1) {
			// Skill 1 can be raised only while every linked skill is above it. For example, Level
			// 3 with one linked skill at 3 turns that entry red and blocks the button.
			block_auto = false;
			// Проверяем, можно ли апгрейдить лимитное
			for (int i = 0; i < OtherCraft_for_auto.Length; i++)
			{
				// Проверяем, доступно ли прокачивание для этого предмета
				if (OtherCraft_for_auto[i].Level <= Level)
				{
					// Требует красный
					color_auto_need[i] = "FF8181FF";
					
					// Запрещаем прокачку
					block_auto = true;
				}
				else
				{
					// Удовлетворяет зеленый
					color_auto_need[i] = "00FF00FF";
				}
			}
			if (block_auto)
			{
				Game_Control.GC.Button_Upgrade_Skill.spriteName = "Innactive_Button_1";
				Game_Control.GC.Button_Upgrade_Skill.GetComponent<BoxCollider>().enabled = false;
			}
		}
		// Если навык не лимитного, то разрешаем прокачку
		if (!block_auto)
		{
			Game_Control.GC.Button_Upgrade_Skill.spriteName = "Button_1";
			Game_Control.GC.Button_Upgrade_Skill.GetComponent<BoxCollider>().enabled = true;
		}
		
		// The shown value depends on the skill. For 9 and 10, Level 4 shows 20, then 25 next. For
		// 11, Level 3 shows 0.6. For 12, Level 3 shows 1.6.
		switch (NumberSkill) 
		{
		case 1:
			Game_Control.GC.Text_Info_SelectedSkill.text = string.Format(Localization.Get("info_skill_" + NumberSkill), Level);
			Game_Control.GC.Text_Info_Skil_NextLevel.text = string.Format(Localization.Get("info_skill_nextLevel_" + NumberSkill), Level+1);
			Game_Control.GC.Text_Skill_Need_Auto.text = string.Format(Localization.Get("text_need_auto"), Level+1, color_auto_need[0], color_auto_need[1], color_auto_need[2], color_auto_need[3], color_auto_need[4], color_auto_need[5], color_auto_need[6]);
			break;
		case 2:
		case 3:
		case 4:
		case 5:
		case 6:
		case 7:
		case 8:
			Game_Control.GC.Text_Info_SelectedSkill.text = string.Format(Localization.Get("info_skill_" + NumberSkill), Level+1);
			Game_Control.GC.Text_Info_Skil_NextLevel.text = string.Format(Localization.Get("info_skill_nextLevel_" + NumberSkill), Level+2);
			break;
		case 9:
		case 10:
			Game_Control.GC.Text_Info_SelectedSkill.text = string.Format(Localization.Get("info_skill_" + NumberSkill), Level*5);
			Game_Control.GC.Text_Info_Skil_NextLevel.text = string.Format(Localization.Get("info_skill_nextLevel_" + NumberSkill), (Level+1)*5);
			break;
		case 11:
			Game_Control.GC.Text_Info_SelectedSkill.text = string.Format(Localization.Get("info_skill_" + NumberSkill), string.Format("{0:#0.0}", Level*0.2f));
			Game_Control.GC.Text_Info_Skil_NextLevel.text = string.Format(Localization.Get("info_skill_nextLevel_" + NumberSkill), string.Format("{0:#0.0}", (Level+1)*0.2f));
			break;
		case 12:
			Game_Control.GC.Text_Info_SelectedSkill.text = string.Format(Localization.Get("info_skill_" + NumberSkill), string.Format("{0:#0.0}", Level*0.2f+1f));
			if(Level >= MaxLevel) Game_Control.GC.Text_Info_Skil_NextLevel.text = Localization.Get("GetMaxLevel");
			else Game_Control.GC.Text_Info_Skil_NextLevel.text = string.Format(Localization.Get("info_skill_nextLevel_" + NumberSkill), string.Format("{0:#0.0}", (Level+1)*0.2f+1f));
			Game_Control.GC.Text_Skill_MaxLevel.text = string.Format(Localization.Get("MaxLevel"), (MaxLevel));
			break;
		case 13:
			Game_Control.GC.Text_Info_SelectedSkill.text = string.Format(Localization.Get("info_skill_" + NumberSkill), Level*20);
			Game_Control.GC.Text_Info_Skil_NextLevel.text = string.Format(Localization.Get("info_skill_nextLevel_" + NumberSkill), (Level+1)*20);
			break;
		}

		if(NumberSkill != 1)
		{
			if(Level > 0)
			{
				// Example: Level 5 with player level 5 blocks the button and shows the requirement
				// for level 6 in red.
				if((Level >= Game_Control.Level) || (MaxLevel != 0 && Level >= MaxLevel))
				{
					Game_Control.GC.Text_Skill_Need_Auto.text = string.Format(Localization.Get("text_need_lvl"), Level+1, "FF8181FF");
					Game_Control.GC.Button_Upgrade_Skill.spriteName = "Innactive_Button_1";
					Game_Control.GC.Button_Upgrade_Skill.GetComponent<BoxCollider>().enabled = false;
					// At MaxLevel there is no next level, so the requirement text is cleared.
					if (MaxLevel != 0 && Level >= MaxLevel) Game_Control.GC.Text_Skill_Need_Auto.text = string.Empty;
				}
				else
				{
					Game_Control.GC.Text_Skill_Need_Auto.text = string.Format(Localization.Get("text_need_lvl"), Level+1, "00FF00FF");
					Game_Control.GC.Button_Upgrade_Skill.spriteName = "Button_1";
					Game_Control.GC.Button_Upgrade_Skill.GetComponent<BoxCollider>().enabled = true;
				}
			}
			else
			{
				// A skill at level 0 is never held back by the level checks.
				Game_Control.GC.Text_Skill_Need_Auto.text = string.Empty;
				Game_Control.GC.Button_Upgrade_Skill.spriteName = "Button_1";
				Game_Control.GC.Button_Upgrade_Skill.GetComponent<BoxCollider>().enabled = true;
			}
		}


		// Если свободных очков не достаточно
		if (Game_Control.GC.Button_Upgrade_Skill.spriteName == "Button_1" && Game_Control.FreePointSkill == 0)
		{
			// Runs after the branches above, so having no free points dims the button whichever
			// branch set it active.
			Game_Control.GC.Button_Upgrade_Skill.spriteName = "Innactive_Button_1";
		}

		// Only skill 12 uses the max-level label, so it is cleared for every other skill.
		if(NumberSkill != 12) Game_Control.GC.Text_Skill_MaxLevel.text = string.Empty;
	}
}
