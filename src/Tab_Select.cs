using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Tab_Select : MonoBehaviour {
	public ObscuredBool isTab;
	// Номер таба, чтобы включить в 1-ый вид при загрузки
	public ObscuredInt TabNumber;
	// Текущий и остальные относительно таба
	public GameObject CurrentTab;
	public GameObject[] OtherTab;
	// Значение глубины у элемента
	public ObscuredInt DepthSprite;
	public UISprite MySprite;
	public UISprite Icon_Tab;

	/// <summary>
	/// Each group's item with TabNumber 1 selects itself on load; isTab picks the inventory-tab
	/// style or the settings-menu style.
	/// </summary>
	public void Awake () {
		// Если это первый таб, то включаем его при загрузке. Только в первый раз для таба.
		if (TabNumber == 1 && isTab) {
			ClickTab();
		}
		// Или это первый пункт меню, то символизируем нажатие
		else if (TabNumber == 1 && !isTab) {
			ClickButtonMenu();
		}
	}

	/// <summary>
	/// Tab style: reparents the shared highlight, restores the previous tab's stored depth and
	/// gradient, then raises this tab (depth 5, icon 7) without gradient.
	/// </summary>
	public void ClickTab () {
		// Активируем подсветку выбранного элемента
		Game_Control.GC.Select_tab_inventory.parent = transform;
		Game_Control.GC.Select_tab_inventory.transform.localPosition = Craft_Control.SelectCraftLight_Position;
		
		// Значение глубины не равно запомненному значению, то возвращаем стандартное значение
		//  и запоминаем в prevTabInventory текущий выбранный элемент
		if (Game_Control.GC.prevTabInventory != MySprite)
		{
			Game_Control.GC.prevTabInventory.depth = Game_Control.GC.prevTabInventory.GetComponent<Tab_Select>().DepthSprite; // ставим стандартное значение глубины
			Game_Control.GC.prevTabInventory.GetComponent<Tab_Select>().Icon_Tab.applyGradient = true; // bool для цветового эффекта
			Game_Control.GC.prevTabInventory.applyGradient = true; // трогать не нужно
			Game_Control.GC.prevTabInventory = MySprite; // запоминаем выбранный элемент
		}
		// Увеличиваем значения глубины, что бы выделить
		MySprite.depth = 5;
		Icon_Tab.depth = 7;
		// bool для цветового эффекта
		MySprite.applyGradient = false;
		Icon_Tab.applyGradient = false;
		
		// Активируем родственные элементы, дезактивируем остальные
		NGUITools.SetActive(CurrentTab, true);
		foreach (GameObject go in OtherTab) {
			NGUITools.SetActive(go, false);
		}
	}
	
	/// <summary>
	/// Menu style: this button gets the "Button_2" sprite and shows its panel; the previous button
	/// goes back to "Button_1" and its panel is hidden.
	/// </summary>
	public void ClickButtonMenu () {
		// Если не совпадает с существующим элементом сделать акцент
		if (Game_Control.GC.prevButtonSettings != MySprite)
		{
			MySprite.spriteName = "Button_2"; // активный элемент
			// MarkAsChanged makes NGUI redraw the new sprite.
			MySprite.MarkAsChanged();
			NGUITools.SetActive(CurrentTab, true);
			
			Game_Control.GC.prevButtonSettings.spriteName = "Button_1"; // неактивный элемент
			Game_Control.GC.prevButtonSettings.MarkAsChanged();
			NGUITools.SetActive(Game_Control.GC.prevButtonSettings.GetComponent<Tab_Select>().CurrentTab, false);
			Game_Control.GC.prevButtonSettings = MySprite; // запоминание элемента
		}
	}
}
