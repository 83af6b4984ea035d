/*
 * Runs the item-crafting tabs of an NGUI screen. SelectCraft runs when a type tab is chosen. It
 * highlights that tab, parks the unlock marker on the type's next slot and clears the detail
 * texts. SelectRare runs for a slot inside the tab and either shows unlock progress or fills in
 * cost, stats and the start button. Change_value_ToCraft and BeginCraft then work from the statics
 * ItemCraftType, ItemCraftRare and Value_toCraft, which all instances share and which hold
 * whatever the last SelectCraft or SelectRare call left there. BeginCraft charges gold and saves
 * the craft state through ObscuredPrefs.
 */
using UnityEngine;
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.Advertisements;

public class Craft_Control : MonoBehaviour 
{
	public static ObscuredInt levelItemCraft = 1; // текущий уровень предмета для открытия на перепродажу
	/// <summary>
	/// Local offset used twice: for Info_Open_New under the next locked slot in SelectCraft, and
	/// for SelectedCraft_Rare under the clicked slot in SelectRare.
	/// </summary>
	public static Vector3 positionSelectedCraft_Rare = new Vector3(0, -7.26f, 0); // координаты на месте положения текущей выбранной ячейки
	/// <summary>
	/// Local offset applied to Select_Craft_Light after SelectCraft reparents it to the chosen tab.
	/// </summary>
	public static Vector3 SelectCraftLight_Position = new Vector3(4, 0, 0); // координаты на месте положения светящейся выбранной ячейки


	/// <summary>
	/// Must equal one of the seven case labels ("Weapon", "Armor", "Helmet", "Shield", "Boots",
	/// "Necklaces", "Ring"), or every switch here matches nothing.
	/// </summary>
	public ObscuredString CurrentType_ItemCraft; // тип предмета вкладки перепродажи
	/// <summary>
	/// Rarity of this slot. SelectRare compares it with the type's unlocked level, and it later
	/// indexes Experience_Table.Cost_Craft, Material_for_break and RareItemColor.
	/// </summary>
	public ObscuredInt CurrentRare_ItemCraft; // ряд предметов (цвет предметов) вкладки перепродажи
	/// <summary>
	/// Depth this tab returns to when another tab takes the highlight (selected tabs use depth 5).
	/// </summary>
	public ObscuredInt DepthSprite; // слой отрисовки вкладки перепродажи
	public static ObscuredString ItemCraftType; // тип текущей выбранной вкладки
	public static ObscuredInt Value_toCraft; // кол-во текущей передаваемых предметов на переработку в результат
	public static ObscuredInt ItemCraftRare; // ряд предметов (цвет предметов) текущей выбранной вкладки
	/// <summary>
	/// Set by BeginCraft to Material_for_break[ItemCraftRare] times Value_toCraft, and saved under
	/// "Need_Craft".
	/// </summary>
	public static ObscuredDouble Need_Craft; // кол-во опыта, которое необходимо набрать на отработку
	/// <summary>
	/// Unlocked level of the current type, copied to a double in SelectRare only so it can be
	/// compared with CurrentRare_ItemCraft.
	/// </summary>
	public static ObscuredDouble checkCurrentCraft; // проверка текущей открытой перепродажи предмета
	public static ObscuredDouble Current_progress; // кол-во очков, приобретённое на отработку предметов (текущее кол-во опыта на отработку)
	/// <summary>
	/// Button_BeginCraft is this instance's own reference. SelectRare swaps its sprite and
	/// collider, while the shared Game_Control.GC.Button_BeginCraft is only shown or hidden.
	/// </summary>
	public Transform Button_BeginCraft, SelectedCraft_Rare; // кнопка "Перепродать" и место положения выбранной ячейки
	public GameObject TargetList; // ячейка перепродажи
	public GameObject[] OtherList; // остальные ячейки кроме текущей
	public ObscuredBool LoadData;
	public UISprite Icon_Item_Craft; // иконка текущей выделенной ячейки
	/// <summary>
	/// Filled by SelectRare only to build the attribute texts. Each call overwrites them for the
	/// shown item.
	/// </summary>
	public ObscuredDouble dam_min, dam_max; // урон оружия или бонус урона предмета (минимальный, максимальный)
	public ObscuredDouble dam_min_2, dam_max_2;  // для здоровья шлема и сапог - минимальное/максимальное значение; для кольца - множитель крит. урона
	public ObscuredDouble b;  // переменная расчёта урона оружия
	

	// Вкладка перепродажи с описанием его свойств и последующим выбором на перепродажу предметов
	public void SelectCraft()
	{
		// отчищаем место положения текущей выбранной ячейки (светящаяся ячейка)
		Game_Control.GC.Select_Craft_Light.parent = this.transform;
		// The position is set after reparenting, so the offset is measured from this tab and not
		// from the light's previous parent.
		Game_Control.GC.Select_Craft_Light.transform.localPosition = SelectCraftLight_Position;

		// закрываем слайдер прогресса предметов, необходимых для открытия вкладки перепродажи предметов
		if (Game_Control.GC.Slider_Percent_Progress_Craft.gameObject.activeSelf == true)
		NGUITools.SetActive(Game_Control.GC.Slider_Percent_Progress_Craft.gameObject, false);

		// Later SelectRare and BeginCraft calls switch on this static, so whichever tab was picked
		// last decides the type for all slots.
		ItemCraftType = CurrentType_ItemCraft;
		switch (ItemCraftType)
		{
		// In every case, Level_Craft_X is the index of the slot that gets the marker and, plus
		// one, the RareItemColor index. With level 3 the marker sits on slot index 3 and uses
		// RareItemColor[4], the colour of rarity 4, the lowest rarity SelectRare treats as locked.
		case "Weapon":
			// если текущий уровень предмета меньше чем количество предметов всего, которые имеются для перепродажи...
			if (Game_Control.Level_Craft_Weapon < Game_Control.GC.Craft_Slot_Weapon.Length)
			{
				// привязываем информацию об объекте к текущей вкладке перепродажи предметов и задаём уникальный цвет предмету
				Game_Control.GC.Info_Open_New.transform.parent = Game_Control.GC.Craft_Slot_Weapon[Game_Control.Level_Craft_Weapon].transform;
				Game_Control.GC.Info_Open_New.GetComponent<UISprite>().gradientBottom = Game_Control.GC.RareItemColor[Game_Control.Level_Craft_Weapon + 1];
				Game_Control.GC.Info_Open_New.transform.localPosition = positionSelectedCraft_Rare;
			}
			else
			{
				// если мы открыли все предметы, то вынуждены будем закрыть эту вкладку
				Game_Control.GC.Info_Open_New.transform.position = Control_Panel.position_window_close;
			}
			break;
		// Same pattern as Weapon. Once the level reaches the slot count there is no locked slot
		// left, so the marker moves to the shared off-screen position instead of being indexed
		// past the array.
		case "Armor":
			if (Game_Control.Level_Craft_Armor < Game_Control.GC.Craft_Slot_Armor.Length)
			{
				Game_Control.GC.Info_Open_New.transform.parent = Game_Control.GC.Craft_Slot_Armor[Game_Control.Level_Craft_Armor].transform;
				Game_Control.GC.Info_Open_New.GetComponent<UISprite>().gradientBottom = Game_Control.GC.RareItemColor[Game_Control.Level_Craft_Armor + 1];
				Game_Control.GC.Info_Open_New.transform.localPosition = positionSelectedCraft_Rare;
			}
			else
			{
				Game_Control.GC.Info_Open_New.transform.position = Control_Panel.position_window_close;
			}
			break;
		case "Helmet":
			if (Game_Control.Level_Craft_Helmet < Game_Control.GC.Craft_Slot_Helmet.Length)
			{
				Game_Control.GC.Info_Open_New.transform.parent = Game_Control.GC.Craft_Slot_Helmet[Game_Control.Level_Craft_Helmet].transform;
				Game_Control.GC.Info_Open_New.GetComponent<UISprite>().gradientBottom = Game_Control.GC.RareItemColor[Game_Control.Level_Craft_Helmet + 1];
				Game_Control.GC.Info_Open_New.transform.localPosition = positionSelectedCraft_Rare;
			}
			else
			{
				Game_Control.GC.Info_Open_New.transform.position = Control_Panel.position_window_close;
			}
			break;
		case "Shield":
			if (Game_Control.Level_Craft_Shield < Game_Control.GC.Craft_Slot_Shield.Length)
			{
				Game_Control.GC.Info_Open_New.transform.parent = Game_Control.GC.Craft_Slot_Shield[Game_Control.Level_Craft_Shield].transform;
				Game_Control.GC.Info_Open_New.GetComponent<UISprite>().gradientBottom = Game_Control.GC.RareItemColor[Game_Control.Level_Craft_Shield + 1];
				Game_Control.GC.Info_Open_New.transform.localPosition = positionSelectedCraft_Rare;
			}
			else
			{
				Game_Control.GC.Info_Open_New.transform.position = Control_Panel.position_window_close;
			}
			break;
		case "Boots":
			if (Game_Control.Level_Craft_Boots < Game_Control.GC.Craft_Slot_Boots.Length)
			{
				Game_Control.GC.Info_Open_New.transform.parent = Game_Control.GC.Craft_Slot_Boots[Game_Control.Level_Craft_Boots].transform;
				Game_Control.GC.Info_Open_New.GetComponent<UISprite>().gradientBottom = Game_Control.GC.RareItemColor[Game_Control.Level_Craft_Boots + 1];
				Game_Control.GC.Info_Open_New.transform.localPosition = positionSelectedCraft_Rare;
			}
			else
			{
				Game_Control.GC.Info_Open_New.transform.position = Control_Panel.position_window_close;
			}
			break;
		case "Necklaces":
			if (Game_Control.Level_Craft_Necklaces < Game_Control.GC.Craft_Slot_Necklaces.Length)
			{
				Game_Control.GC.Info_Open_New.transform.parent = Game_Control.GC.Craft_Slot_Necklaces[Game_Control.Level_Craft_Necklaces].transform;
				Game_Control.GC.Info_Open_New.GetComponent<UISprite>().gradientBottom = Game_Control.GC.RareItemColor[Game_Control.Level_Craft_Necklaces + 1];
				Game_Control.GC.Info_Open_New.transform.localPosition = positionSelectedCraft_Rare;
			}
			else
			{
				Game_Control.GC.Info_Open_New.transform.position = Control_Panel.position_window_close;
			}
			break;
		case "Ring":
			if (Game_Control.Level_Craft_Ring < Game_Control.GC.Craft_Slot_Ring.Length)
			{
				Game_Control.GC.Info_Open_New.transform.parent = Game_Control.GC.Craft_Slot_Ring[Game_Control.Level_Craft_Ring].transform;
				Game_Control.GC.Info_Open_New.GetComponent<UISprite>().gradientBottom = Game_Control.GC.RareItemColor[Game_Control.Level_Craft_Ring + 1];
				Game_Control.GC.Info_Open_New.transform.localPosition = positionSelectedCraft_Rare;
			}
			else
			{
				Game_Control.GC.Info_Open_New.transform.position = Control_Panel.position_window_close;
			}
			break;
		}

		// открываем текущую выбранную вкладку ячейки перепродажи
		NGUITools.SetActive(TargetList, true);
		// Restores the previously highlighted tab from its own DepthSprite and gradient.
		// PrevTabCraft must be set and carry a Craft_Control, or this throws. Reselecting the same
		// tab skips the restore.
		if (Game_Control.GC.PrevTabCraft != this.GetComponent<UISprite>())
		{
			Game_Control.GC.PrevTabCraft.depth = Game_Control.GC.PrevTabCraft.GetComponent<Craft_Control>().DepthSprite;
			Game_Control.GC.PrevTabCraft.GetComponent<Craft_Control>().Icon_Item_Craft.applyGradient = true;
			Game_Control.GC.PrevTabCraft.applyGradient = true;
			Game_Control.GC.PrevTabCraft = this.GetComponent<UISprite>();
		}
		// Depth 5 for the tab and 7 for its icon keeps the selection drawn above the others.
		// Turning the gradient off is how the selected tab looks different.
		this.GetComponent<UISprite>().depth = 5;
		Icon_Item_Craft.depth = 7;
		this.GetComponent<UISprite>().applyGradient = false;
		Icon_Item_Craft.applyGradient = false;
		// Only TargetList stays open. The start button and slot frame stay hidden until SelectRare
		// picks an unlocked slot.
		foreach (GameObject Ramka in OtherList) NGUITools.SetActive(Ramka, false);
		if (Game_Control.GC.Button_BeginCraft.activeSelf == true) NGUITools.SetActive(Game_Control.GC.Button_BeginCraft, false); 
		if (SelectedCraft_Rare.gameObject.activeSelf == true) NGUITools.SetActive(SelectedCraft_Rare.gameObject, false); 

		// очищаем информацию о продажах предметов
		Game_Control.GC.Text_Craft_NeedClickToCraft.text = string.Empty;
		// Clearing every detail text means nothing from a slot of the previous tab is left on
		// screen.
		Game_Control.GC.Text_Craft_NeedGoldToCraft.text = string.Empty;
		Game_Control.GC.Text_Craft_Name.text = string.Empty;
		Game_Control.GC.Text_Craft_Attrib_1.text = string.Empty;
		Game_Control.GC.Text_Craft_Attrib_2.text = string.Empty;
		NGUITools.SetActive(Game_Control.GC.Text_Craft_Attrib_1.transform.parent.gameObject, false); 
		NGUITools.SetActive(Game_Control.GC.Text_Craft_Attrib_2.transform.parent.gameObject, false); 
		NGUITools.SetActive(Game_Control.GC.Craft_Panel_Ramka_Craft.gameObject, false); 

		// выводим кол-во перепродажи по-умолчанию 
		Value_toCraft = 1;
		// The quantity resets to 1 on screen and in prefs, so a count chosen under another tab is
		// not reused.
		Game_Control.GC.Text_ValueToCraft.text = "1";
		ObscuredPrefs.SetInt("Value_toCraft", 1);
	

		// Cleared here. Only SelectRare on an unlocked slot sets it again.
		Game_Control.GC.LastSelected = null;
	}

	// выбор перепродажи на скупку предметов на золото и очки
	public void SelectRare()
	{
		// The same SelectedCraft_Rare frame moves between slots, so only one slot shows as picked
		// at a time.
		if (!SelectedCraft_Rare.gameObject.activeSelf) NGUITools.SetActive(SelectedCraft_Rare.gameObject, true); 

		// отчищаем место положения текущей выбранной ячейки (светящаяся ячейка)
		SelectedCraft_Rare.parent = this.transform;
		// As in SelectCraft, the offset applies after reparenting so it is relative to the clicked
		// slot.
		SelectedCraft_Rare.transform.localPosition = positionSelectedCraft_Rare;

		// Switches on the static type from the last SelectCraft, not this slot's field. Unlock
		// progress is measured against a fixed 10. For example, Curr_Exp_Craft_Weapon = 4 gives
		// slider 0.4, text "4/10" and a message with 6 remaining, naming "name_Weapon_" plus the
		// current level.
		switch (ItemCraftType) 
		{
		case "Weapon":
			// выводим информацию о текущем прогрессе отработанных предметов (на отработку)
			Game_Control.GC.Slider_Percent_Progress_Craft.value = Game_Control.Curr_Exp_Craft_Weapon / 10f;
			Game_Control.GC.Text_Progress_Craft.text = Game_Control.Curr_Exp_Craft_Weapon + "/10";
			Game_Control.GC.Text_Info_Progress_Craft.text = string.Format(Localization.Get("craft_weapon_count"), (10 - Game_Control.Curr_Exp_Craft_Weapon)) + ":\n \n " + '„' + Localization.Get("name_Weapon_" + Game_Control.Level_Craft_Weapon) + '“';
			checkCurrentCraft = (double)Game_Control.Level_Craft_Weapon;
			// The icon is 72 wide for every type except Ring, which uses 60. BeginCraft repeats
			// the same widths for its icon.
			Game_Control.GC.Craft_Panel_Item_Craft.width = 72;
			break;

		case "Armor":
			Game_Control.GC.Slider_Percent_Progress_Craft.value = Game_Control.Curr_Exp_Craft_Armor / 10f;
			Game_Control.GC.Text_Progress_Craft.text = Game_Control.Curr_Exp_Craft_Armor + "/10";
			Game_Control.GC.Text_Info_Progress_Craft.text = string.Format(Localization.Get("craft_armor_count"), (10 - Game_Control.Curr_Exp_Craft_Armor)) + ":\n \n " + '„' + Localization.Get("name_Armor_" + Game_Control.Level_Craft_Armor) + '“';
			checkCurrentCraft = (double)Game_Control.Level_Craft_Armor;
			Game_Control.GC.Craft_Panel_Item_Craft.width = 72;
			break;

		case "Helmet":
			Game_Control.GC.Slider_Percent_Progress_Craft.value = Game_Control.Curr_Exp_Craft_Helmet / 10f;
			Game_Control.GC.Text_Progress_Craft.text = Game_Control.Curr_Exp_Craft_Helmet + "/10";
			Game_Control.GC.Text_Info_Progress_Craft.text = string.Format(Localization.Get("craft_helmet_count"), (10 - Game_Control.Curr_Exp_Craft_Helmet)) + ":\n \n " + '„' + Localization.Get("name_Helmet_" + Game_Control.Level_Craft_Helmet) + '“';
			checkCurrentCraft = (double)Game_Control.Level_Craft_Helmet;
			Game_Control.GC.Craft_Panel_Item_Craft.width = 72;
			break;

		case "Shield":
			Game_Control.GC.Slider_Percent_Progress_Craft.value = Game_Control.Curr_Exp_Craft_Shield / 10f;
			Game_Control.GC.Text_Progress_Craft.text = Game_Control.Curr_Exp_Craft_Shield + "/10";
			Game_Control.GC.Text_Info_Progress_Craft.text = string.Format(Localization.Get("craft_shield_count"), (10 - Game_Control.Curr_Exp_Craft_Shield)) + ":\n \n " + '„' + Localization.Get("name_Shield_" + Game_Control.Level_Craft_Shield) + '“';
			checkCurrentCraft = (double)Game_Control.Level_Craft_Shield;
			Game_Control.GC.Craft_Panel_Item_Craft.width = 72;
			break;

		case "Boots":
			Game_Control.GC.Slider_Percent_Progress_Craft.value = Game_Control.Curr_Exp_Craft_Boots / 10f;
			Game_Control.GC.Text_Progress_Craft.text = Game_Control.Curr_Exp_Craft_Boots + "/10";
			Game_Control.GC.Text_Info_Progress_Craft.text = string.Format(Localization.Get("craft_boots_count"), (10 - Game_Control.Curr_Exp_Craft_Boots)) + ":\n \n " + '„' + Localization.Get("name_Boots_" + Game_Control.Level_Craft_Boots) + '“';
			checkCurrentCraft = (double)Game_Control.Level_Craft_Boots;
			Game_Control.GC.Craft_Panel_Item_Craft.width = 72;
			break;

		case "Necklaces":
			Game_Control.GC.Slider_Percent_Progress_Craft.value = Game_Control.Curr_Exp_Craft_Necklaces / 10f;
			Game_Control.GC.Text_Progress_Craft.text = Game_Control.Curr_Exp_Craft_Necklaces + "/10";
			Game_Control.GC.Text_Info_Progress_Craft.text = string.Format(Localization.Get("craft_necklaces_count"), (10 - Game_Control.Curr_Exp_Craft_Necklaces)) + ":\n \n " + '„' + Localization.Get("name_Necklaces_" + Game_Control.Level_Craft_Necklaces) + '“';
			checkCurrentCraft = (double)Game_Control.Level_Craft_Necklaces;
			Game_Control.GC.Craft_Panel_Item_Craft.width = 72;
			break;

		case "Ring":
			Game_Control.GC.Slider_Percent_Progress_Craft.value = Game_Control.Curr_Exp_Craft_Ring / 10f;
			Game_Control.GC.Text_Progress_Craft.text = Game_Control.Curr_Exp_Craft_Ring + "/10";
			Game_Control.GC.Text_Info_Progress_Craft.text = string.Format(Localization.Get("craft_ring_count"), (10 - Game_Control.Curr_Exp_Craft_Ring)) + ":\n \n " + '„' + Localization.Get("name_Ring_" + Game_Control.Level_Craft_Ring) + '“';
			checkCurrentCraft = (double)Game_Control.Level_Craft_Ring;
			// Narrower ring icon, matching the width BeginCraft sets for rings.
			Game_Control.GC.Craft_Panel_Item_Craft.width = 60;
			break;
		}


		// если вкладка является закрытой...
		if (CurrentRare_ItemCraft > checkCurrentCraft)
		{
			// Locked slot: its rarity is above the unlocked level, for example rarity 4 while
			// level is 3. Stats are hidden and the progress slider shows how far the unlock is.
			if (Game_Control.GC.Panel_Craft_Stats.activeSelf == true) 
				NGUITools.SetActive(Game_Control.GC.Panel_Craft_Stats, false); 

			// открываем информацию о прогрессе предметов, необходимых для открытия вкладки перепродажи
			if (Game_Control.GC.Slider_Percent_Progress_Craft.gameObject.activeSelf == false)
				NGUITools.SetActive(Game_Control.GC.Slider_Percent_Progress_Craft.gameObject, true);
			
			// Leaves early, so the start button stays hidden, LastSelected stays null and the
			// quantity stays as SelectCraft set it.
			return;
		}
		

		// если вкладка является открытой
		if (!Game_Control.GC.Panel_Craft_Stats.activeSelf) 
			NGUITools.SetActive(Game_Control.GC.Panel_Craft_Stats, true); 
		
		// закрываем информацию о прогрессе предметов
		if (Game_Control.GC.Slider_Percent_Progress_Craft.gameObject.activeSelf) 
			NGUITools.SetActive(Game_Control.GC.Slider_Percent_Progress_Craft.gameObject, false); 

		

		// Set only when an unlocked slot is chosen.
		Game_Control.GC.LastSelected = this;

		// предварительная перепродажа - 1 (значение по-умолчанию)
		Value_toCraft = 1;
		// если запас для перепродажи предметов переполнен - закрашиваем запасы в красный цвет, иначе - белый
		if (Value_toCraft + Game_Control.Warehouse_Have > Game_Control.Warehouse_Max)
			Game_Control.GC.Text_Craft_Warehouse_check.color = new Color(1, 0.4f, 0.4f);
		else
			Game_Control.GC.Text_Craft_Warehouse_check.color = Color.white;
		
		// передаём значения типа предмета и степени редкости
		ItemCraftType = CurrentType_ItemCraft;
		// The only place in this class that sets ItemCraftRare. BeginCraft and
		// Change_value_ToCraft use it as a table index, so a slot must be picked here before they
		// run.
		ItemCraftRare = CurrentRare_ItemCraft;

		// Shown for every unlocked slot. Whether it can be clicked depends on its collider, set
		// below.
		if (!Game_Control.GC.Button_BeginCraft.activeSelf) 
			NGUITools.SetActive(Game_Control.GC.Button_BeginCraft, true);

		// переработка предмета 
		Game_Control.GC.Text_Craft_NeedClickToCraft.text = string.Format("{0:#,###0}", Experience_Table.Material_for_break[ItemCraftRare] * Value_toCraft);
		// Shows current gold against the cost of the chosen quantity, which is a single item here.
		Game_Control.GC.Text_Craft_NeedGoldToCraft.text = DoubleToText.CheckNumber(Game_Control.Gold) + " / " + DoubleToText.CheckNumber(Experience_Table.Cost_Craft[ItemCraftRare] * Value_toCraft);
		// проверка на продажу если недостаточно золота
		if (Game_Control.Gold < Experience_Table.Cost_Craft[ItemCraftRare]) 
			Game_Control.GC.Text_Craft_NeedGoldToCraft.color = new Color(1, 0.4f, 0.4f);
		else
			Game_Control.GC.Text_Craft_NeedGoldToCraft.color = Color.white;

		// выводим информацию об отработке предметов
		Game_Control.GC.Text_Craft_Name.text = Localization.Get("name_" + ItemCraftType + "_" + ItemCraftRare);
		// RareItemColor is indexed by rarity directly, unlike SelectCraft's level + 1.
		Game_Control.GC.Text_Craft_Name.color = Game_Control.GC.RareItemColor[ItemCraftRare];

		// выводим на экран текущую выбранную иконку
		Game_Control.GC.Craft_Panel_Item_Craft.spriteName = ItemCraftType + "_" + ItemCraftRare;
        // MarkAsChanged makes NGUI rebuild the widget after the sprite name changes.
        Game_Control.GC.Craft_Panel_Item_Craft.MarkAsChanged();
		// Frame sprites come in groups of four rarities. Rarity 1–4 gives "Slot_rare_1", and
		// rarity 6 gives 6/4 = 1.5, rounded up to 2, so "Slot_rare_2".
		Game_Control.GC.Craft_Panel_Ramka_Craft.spriteName = "Slot_rare_" + Math.Ceiling((double)ItemCraftRare / 4);
        Game_Control.GC.Craft_Panel_Ramka_Craft.MarkAsChanged();

		// выводим рамку и указываем конкретную информацию о свойства текущего предмета
		NGUITools.SetActive(Game_Control.GC.Text_Craft_Attrib_1.transform.parent.gameObject, true); 
		// These parents were hidden by SelectCraft and are shown again only for unlocked slots.
		NGUITools.SetActive(Game_Control.GC.Text_Craft_Attrib_2.transform.parent.gameObject, true); 
		NGUITools.SetActive(Game_Control.GC.Craft_Panel_Ramka_Craft.gameObject, true); 

		// если количество золота хватает для перепродажи предмета и количество предметов меньше максимального места в складе...
		if (Game_Control.Gold >= Experience_Table.Cost_Craft[ItemCraftRare] && Game_Control.Warehouse_Have < Game_Control.Warehouse_Max) 
		{
			// если идёт обучение перепродаже не оружия или не включилась кнопка "взять перепродажу"...
			if (Tutorial_Control.CurrentPart == Tutorial_Control.Tutorial.Click_Open_Recipe && ItemCraftType != "Weapon" || !Tutorial_Control.button_start_craft_ready)
			{
				// удаляем любое значение перепродажи, выводим значение "0"
				Value_toCraft = 0;
				// && binds tighter than ||. The button is disabled either while the tutorial is at
				// Click_Open_Recipe and the type is not Weapon, or at any time while
				// button_start_craft_ready is false.
				Game_Control.GC.Text_ValueToCraft.text = "0";

				// кнопка начала перепродажи становится неактивной
				Button_BeginCraft.GetComponent<UISprite>().spriteName = "Innactive_Button_1";
				// Disabling the BoxCollider is what blocks clicks. The sprite swap only changes
				// how the button looks.
				Button_BeginCraft.GetComponent<BoxCollider>().enabled = false;
			}
			else
			{
				// выводим значение "1" - значение перепродажи по-умолчанию
				Value_toCraft = 1;
				// With gold and storage room available and the tutorial allowing it, the default
				// quantity is 1 and the button works.
				Game_Control.GC.Text_ValueToCraft.text = "1";

				// кнопка перепродажи становится активной
				Button_BeginCraft.GetComponent<UISprite>().spriteName = "Button_1";
				Button_BeginCraft.GetComponent<BoxCollider>().enabled = true;
			}
		}
		// иначе, выводим значение "0" и кнопка перепродажи становится неактивной
		else                                                                                                                      
		{
			// Reached when gold is below the cost of one item or storage is already full
			// (Warehouse_Have >= Warehouse_Max).
			Value_toCraft = 0;
			Game_Control.GC.Text_ValueToCraft.text = "0";

			// кнопка начала перепродажи становится неактивной
			Button_BeginCraft.GetComponent<UISprite>().spriteName = "Innactive_Button_1";
			Button_BeginCraft.GetComponent<BoxCollider>().enabled = false;
		}

		// Saves the same 0 or 1 that is now shown in Text_ValueToCraft.
		ObscuredPrefs.SetInt("Value_toCraft", Value_toCraft);


		// The stats are computed only for display. Rarity R drives every formula below.
		switch (ItemCraftType) // информация о статистики атрибутов предметов
		{
		case "Weapon": // средний урон + шанс попадания
			// расчитываем урон от предметов
			b = 6;
			if (ItemCraftRare == 1) {
				dam_min = 5; dam_max = 12;
			} else {
				for (int i = 1; i < ItemCraftRare; i++) {
					b = b * (3 + (0.1f * ItemCraftRare));
				}
				dam_min = b * 0.5f; dam_max = b * 2;
			}
			Game_Control.GC.Text_Craft_Attrib_1.text = Localization.Get("damage") + DoubleToText.CheckNumber(dam_min) + " - " + DoubleToText.CheckNumber(dam_max);
			// Hit chance is 74 + R, capped at 100. R = 26 gives exactly 100 through the else
			// branch, and R = 27 or higher takes the cap.
			if (75 + ItemCraftRare - 1 > 100) Game_Control.GC.Text_Craft_Attrib_2.text = Localization.Get("stat_chancehit") + "100%";
			else Game_Control.GC.Text_Craft_Attrib_2.text = Localization.Get("stat_chancehit") + (75 + ItemCraftRare - 1) + "%";
			break;
		
		case "Armor": // урон + защита
			// Bonus damage R to 5R percent and armour 1.5R percent, so R = 4 shows 4 – 20% and 6%.
			dam_min = 1 * ItemCraftRare; dam_max = 5 * ItemCraftRare;
			Game_Control.GC.Text_Craft_Attrib_1.text = Localization.Get("bonus_damage") + DoubleToText.CheckNumber(dam_min) + " - " + DoubleToText.CheckNumber(dam_max) + "%";
			Game_Control.GC.Text_Craft_Attrib_2.text = Localization.Get("armor") + ItemCraftRare * 1.5f + "%";
			break;
		
		case "Helmet": // урон + жизни
			dam_min = 1 * ItemCraftRare; dam_max = 5 * ItemCraftRare; 
			// Health is 25R − 20 to 25R, so R = 3 gives 55 – 75. The R = 1 branch gives 5, the
			// same value the formula would.
			if (ItemCraftRare == 1) dam_min_2 = 5;
			else dam_min_2 = ItemCraftRare * 25 - 20; 
			dam_max_2 = ItemCraftRare * 25;
			Game_Control.GC.Text_Craft_Attrib_1.text = Localization.Get("bonus_damage") + DoubleToText.CheckNumber(dam_min) + " - " + DoubleToText.CheckNumber(dam_max) + "%";
			Game_Control.GC.Text_Craft_Attrib_2.text = Localization.Get("hp_full") + dam_min_2 + " - " + dam_max_2;
			break;
		
		case "Shield": // урон + шанс блока
			// Same damage range as Armor, with block chance 1.5R percent.
			dam_min = 1 * ItemCraftRare; dam_max = 5 * ItemCraftRare;
			Game_Control.GC.Text_Craft_Attrib_1.text = Localization.Get("bonus_damage") + DoubleToText.CheckNumber(dam_min) + " - " + DoubleToText.CheckNumber(dam_max) + "%";
			Game_Control.GC.Text_Craft_Attrib_2.text = Localization.Get("block_chance") + ItemCraftRare * 1.5f + "%";
			break;
			
		case "Boots": // урон + жизни
			// Same damage and health formulas as Helmet.
			dam_min = 1 * ItemCraftRare; dam_max = 5 * ItemCraftRare; 
			if (ItemCraftRare == 1) dam_min_2 = 5;
			else dam_min_2 = ItemCraftRare * 25 - 20; 
			dam_max_2 = ItemCraftRare * 25;
			Game_Control.GC.Text_Craft_Attrib_1.text = Localization.Get("bonus_damage") + DoubleToText.CheckNumber(dam_min) + " - " + DoubleToText.CheckNumber(dam_max) + "%";
			Game_Control.GC.Text_Craft_Attrib_2.text = Localization.Get("hp_full") + dam_min_2 + " - " + dam_max_2;
			break;
		
		case "Necklaces": // урон + крит. шанс
			dam_min = 1 * ItemCraftRare; dam_max = 5 * ItemCraftRare;
			Game_Control.GC.Text_Craft_Attrib_1.text = Localization.Get("bonus_damage") + DoubleToText.CheckNumber(dam_min) + " - " + DoubleToText.CheckNumber(dam_max) + "%";
			// Crit chance shown equals the rarity, so R = 5 shows 5%.
			Game_Control.GC.Text_Craft_Attrib_2.text = Localization.Get("crit_chance") + ItemCraftRare + "%";
			break;
		
		case "Ring": // урон + крит. урон
			dam_min = 1 * ItemCraftRare; dam_max = 5 * ItemCraftRare;
			Game_Control.GC.Text_Craft_Attrib_1.text = Localization.Get("bonus_damage") + DoubleToText.CheckNumber(dam_min) + " - " + DoubleToText.CheckNumber(dam_max) + "%";
			// The crit multiplier runs from R + 0.2 to R + 1. 0.20f is a float, and the "#0.0"
			// format rounds the result to one decimal, so R = 2 shows "2.2x - 3x".
			dam_min_2 = 0.20f + ItemCraftRare; dam_max_2 = 1 + ItemCraftRare;
			Game_Control.GC.Text_Craft_Attrib_2.text = Localization.Get("crit_dam") + string.Format("{0:#0.0}", dam_min_2) + "x - " + dam_max_2 + "x";
			break;
		}
	}

	// начать перепродажу предметов
	public void BeginCraft()
	{
		// если количества золота хватает для скупки предметов и есть место в складе...
		if (Game_Control.Gold >= Experience_Table.Cost_Craft[ItemCraftRare] * Value_toCraft && Game_Control.Warehouse_Have + Value_toCraft <= Game_Control.Warehouse_Max)
		{
			// The check covers the whole quantity. With cost 200 and quantity 3, 650 gold passes
			// and 50 remains. Storage passes while Have + quantity <= Max, the same limit
			// Change_value_ToCraft enforces.
			Game_Control.Gold -= Experience_Table.Cost_Craft[ItemCraftRare] * Value_toCraft;
			// Refreshes the gold texts and saves right after the deduction.
			Game_Control.GC.Text_Check();
			Game_Control.GC.Save();

			// Hides the selection list, moves the stats panel to the off-screen position and opens
			// the crafting progress panel.
			NGUITools.SetActive(transform.parent.gameObject, false); 
			Game_Control.GC.Panel_Craft_Stats.transform.parent.gameObject.transform.localPosition = Control_Panel.position_window_close;
			NGUITools.SetActive(Control_Click.CC.Panel_Craft, true);
			NGUITools.SetActive(Control_Click.CC.Button_NewCraft, false);

			// The craft state is saved under these keys with progress starting at 0, along with
			// quantity, rarity and type below.
			Control_Click.CraftInProcess = true;
			ObscuredPrefs.SetBool("CraftInProcess", true);
			Current_progress = 0;
			ObscuredPrefs.SetDouble("Current_progress", Current_progress);
			ObscuredPrefs.SetInt("Value_toCraft", Value_toCraft);
			Control_Click.CC.Craft_Progress.value = 0;
			
			ObscuredPrefs.SetInt("ItemCraftRare", ItemCraftRare);
			ObscuredPrefs.SetString("ItemCraftType", ItemCraftType);
			
			// вычисляем текущее количество опыта к возможной отработке предметов; данные также передаём на сохранение
			Need_Craft = Experience_Table.Material_for_break[ItemCraftRare];
			Need_Craft = Need_Craft * Value_toCraft;
			ObscuredPrefs.SetDouble("Need_Craft", Need_Craft);
			
			// выводим количество опыта для переработки предмета в целом - текущее значние опыта / к значению опыта
			Game_Control.GC.Text_Craft_Progress.text = "0 / " + string.Format("{0:#,###0}", Need_Craft);
			
			// The name gets an "(xN)" suffix only when more than one item is crafted.
			if (Value_toCraft == 1)
				Game_Control.GC.Text_Name_Item_Craft.text = Localization.Get("name_" + ItemCraftType + "_" + ItemCraftRare);
			else
				Game_Control.GC.Text_Name_Item_Craft.text = Localization.Get("name_" + ItemCraftType + "_" + ItemCraftRare) + " (x" + Value_toCraft + ")";
			
			Game_Control.GC.Text_Name_Item_Craft.color = Game_Control.GC.RareItemColor[ItemCraftRare];

			Game_Control.GC.Texture_Current_Item_Craft.spriteName = ItemCraftType + "_" + ItemCraftRare;
			Game_Control.GC.Texture_Current_Item_Craft.MarkAsChanged();

			// Same icon widths as SelectRare: 60 for rings and 72 for the rest.
			if (ItemCraftType == "Ring")
				Game_Control.GC.Texture_Current_Item_Craft.width = 60;
			else
				Game_Control.GC.Texture_Current_Item_Craft.width = 72;

			// Same rarity-group frame rule as SelectRare, for example rarity 5 gives
			// "Slot_rare_2".
			Game_Control.GC.Button_Current_Craft.spriteName = "Slot_rare_" + Math.Ceiling((double)ItemCraftRare / 4);
            Game_Control.GC.Button_Current_Craft.MarkAsChanged();

			// Both static flags on Control_Click are reset once the craft starts.
			Control_Click.pause_agress = false;
			
			Control_Click.openedPanel_1 = null;
		}

		// проводим обучение (если текущая часть тренинга - перепродажа предметов)
		if (Tutorial_Control.CurrentPart == Tutorial_Control.Tutorial.Click_Open_Recipe)
		{
			// This block sits outside the gold check, so the tutorial moves to its next step even
			// if the craft did not start.
			Tutorial_Control.TC.Tutorial_Panel.GetComponent<BoxCollider>().enabled = true;
			Tutorial_Control.TC.NextStep();
		}
	}

	// изменить кол-во предметов для перепродажи
	public void Change_value_ToCraft()
	{
		// удаление информации
		if (this.name == "Button_Minus")
		{
			// Minus works only from 2 upwards, so the count never drops below 1. Gold is not
			// checked because a smaller count costs less.
			if (Value_toCraft >= 2)
			{
				// делаем цвет восстановленным (после еррора)
				Game_Control.GC.Text_Craft_Warehouse_check.color = Color.white;
				
				Value_toCraft--;
				// The storage text returns to white because a smaller count cannot overflow it.
				Game_Control.GC.Text_Craft_Warehouse_check.text = Game_Control.Warehouse_Have + " / " + Game_Control.Warehouse_Max;
				Game_Control.GC.Text_ValueToCraft.text = "" + Value_toCraft;
				// Both cost texts are rebuilt for the new count, as in SelectRare.
				Game_Control.GC.Text_Craft_NeedClickToCraft.text = string.Format("{0:#,###0}", Experience_Table.Material_for_break[ItemCraftRare] * Value_toCraft);
				Game_Control.GC.Text_Craft_NeedGoldToCraft.text = DoubleToText.CheckNumber(Game_Control.Gold) + " / " + DoubleToText.CheckNumber(Experience_Table.Cost_Craft[ItemCraftRare] * Value_toCraft);
			}
		}
		// добавление информации
		else if (this.name == "Button_Plus")
		{
			// Plus stops at 10 and needs enough gold for the larger count. The button's GameObject
			// name decides the action, and any other name does nothing.
			if (Value_toCraft < 10 && Game_Control.Gold >= Experience_Table.Cost_Craft[ItemCraftRare] * (Value_toCraft + 1))
			{
				// если запас для перепродажи переполнен...
				if (Value_toCraft + Game_Control.Warehouse_Have >= Game_Control.Warehouse_Max)
				{
					// красим текст в красный цвет (еррор)
					Game_Control.GC.Text_Craft_Warehouse_check.color = new Color(1, 0.4f, 0.4f);
					
					// The >= test runs before incrementing. With Have 48, Max 50 and count 2, it
					// blocks going to 3, which would need 51 places, while count 1 may still
					// become 2.
					Game_Control.GC.Text_Craft_Warehouse_check.text = Game_Control.Warehouse_Have + " / " + Game_Control.Warehouse_Max;
					
					// Returns with the count unchanged, leaving only the red storage text.
					return;
				}
				
				// делаем цвет восстановленным (после еррора)
				Game_Control.GC.Text_Craft_Warehouse_check.color = Color.white;
				
				// Only reached when the larger count fits both gold and storage.
				Value_toCraft++;
				Game_Control.GC.Text_Craft_Warehouse_check.text = Game_Control.Warehouse_Have + " / " + Game_Control.Warehouse_Max;
				Game_Control.GC.Text_ValueToCraft.text = "" + Value_toCraft;
				// Texts are refreshed with the new count, like the minus branch.
				Game_Control.GC.Text_Craft_NeedClickToCraft.text = string.Format("{0:#,###0}", Experience_Table.Material_for_break[ItemCraftRare] * Value_toCraft);
				Game_Control.GC.Text_Craft_NeedGoldToCraft.text = DoubleToText.CheckNumber(Game_Control.Gold) + " / " + DoubleToText.CheckNumber(Experience_Table.Cost_Craft[ItemCraftRare] * Value_toCraft);
			}
		}
	}
}
