// The example's scenes: the loader scene (index 0) and the main scene "Main" (index 1), built in code
// the way the Inspector wires them. Every public reference field of a game behaviour gets an object
// named after the field (an array element Field[i]); fields of the same name share one object.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public static class Scenes
{
	static readonly string[] Types = { "Weapon", "Armor", "Helmet", "Shield", "Boots", "Necklaces", "Ring" };

	/// <summary>Behaviours that stand many times in the scene: their own fields get objects of their own.</summary>
	static readonly Type[] PerInstance = { typeof(Item), typeof(Enemy), typeof(Skills), typeof(Location), typeof(Craft_Control), typeof(Tab_Select), typeof(Control_Panel) };

	/// <summary>Fields of those behaviours that still point at one shared object.</summary>
	static readonly string[] Shared = { "NameEnemy", "Button_BeginCraft", "SelectedCraft_Rare" };

	/// <summary>Fields named otherwise than the object they point at.</summary>
	static readonly Dictionary<string, string> Alias = new Dictionary<string, string>
	{
		{ "Button_Break", "Button_Break_Item" }, { "Button_newCraft", "Button_NewCraft" }, { "Button_Start_Craft", "Button_BeginCraft" },
		{ "Select_Skill", "Tab_Skills" }, { "Selet_Achievement", "Tab_Statistics" }, { "Select_Setting", "Tab_Settings" },
		{ "Button_Close_Inv", "Button_Close_Inventory" }, { "RateButton", "Button_Otziv" },
	};

	static readonly Dictionary<string, int> Sizes = new Dictionary<string, int>
	{
		{ "Created_Item", 10 }, { "MoneyFall", 4 }, { "ClickEffect", 10 }, { "Crit_sprite", 10 }, { "Damage_info", 20 },
		{ "Craft_anim_sprite", 20 }, { "Craft_anim_text", 20 }, { "EquipItem", 5 }, { "Music_List", 3 }, { "AllEnemy", 4 },
		{ "Warehouse_List", 12 }, { "Loc_Scene", 5 }, { "Skills_List", 13 }, { "RareItemColor", 22 }, { "QualityItemColor", 5 },
	};

	/// <summary>Objects that the scene holds hidden until a script shows them.</summary>
	static readonly string[] Hidden =
	{
		"Window_Craft", "Window_Craft_Done", "Window_Inventory", "Window_Break", "Window_Upgrade", "Window_Cancel_Craft", "Panel_ExitTheGame",
		"DeadScreen", "Panel_EnterName", "Panel_CheatDetected", "Panel_otziv", "Info_Lvl_Up", "Button_DoneCraft", "Panel_Craft",
		"Tutorial_Panel", "Tutorial_Panel_1", "Block_LocScroll", "Button_BeginCraft", "SelectedCraft_Rare", "Panel_Craft_Stats",
		"Button_Equip", "Button_Unequip", "Button_Break_Item", "Button_OpenPanel_Upgrade", "TreasureDragon",
		"Button_NewCraft",
	};

	/// <summary>The windows and dialogs, each layer shown over those before it, the last (the dialogs) over the death screen too; the tutorial panel lies over all.</summary>
	static readonly string[][] Layers =
	{
		new[] { "Window_Craft", "Window_Craft_Done", "Window_Inventory" }, new[] { "Window_Break", "Window_Upgrade", "Window_Cancel_Craft" },
		new[] { "Panel_ExitTheGame", "Panel_otziv", "Panel_CheatDetected" },
	};

	/// <summary>Where objects sit: a window and what it holds.</summary>
	static readonly Dictionary<string, string[]> Children = new Dictionary<string, string[]>
	{
		// A chosen rarity's details sit in Panel_Craft_Stats, which SelectRare hides for a locked one (its progress shows instead)
		// and BeginCraft closes as Begin's parent while it parks the window.
		{ "Window_Craft", new[] { "Panel_Craft_Stats", "Craft_Panel_Item_Craft", "Craft_Panel_Ramka_Craft", "Panel_Progress_Craft", "Button_Close_Craft" } },
		{ "Panel_Progress_Craft", new[] { "Slider_Percent_Progress_Craft" } },
		{ "Slider_Percent_Progress_Craft", new[] { "Text_Progress_Craft", "Text_Info_Progress_Craft" } },
		{ "Panel_Craft_Stats", new[] { "Button_BeginCraft", "Button_Minus", "Button_Plus", "Text_ValueToCraft", "Text_Craft_Warehouse_check", "Text_Craft_NeedClickToCraft",
			"Text_Craft_NeedGoldToCraft", "Text_Craft_Name", "Panel_Craft_Attrib_1", "Panel_Craft_Attrib_2" } },
		{ "Panel_Craft_Attrib_1", new[] { "Text_Craft_Attrib_1" } },
		{ "Panel_Craft_Attrib_2", new[] { "Text_Craft_Attrib_2" } },
		{ "Panel_Craft", new[] { "Craft_Click_Button", "Craft_Progress", "Text_Craft_Progress", "Button_Cancel_Craft" } },
		{ "Window_Craft_Done", new[] { "Button_GetCraft_DoneCraft" } },
		{ "Window_Cancel_Craft", new[] { "Text_Gold_ForCancelCraft", "Button_Yes_Cancel_Craft", "Button_No_Cancel_Craft" } },
		{ "Window_Inventory", new[] { "Tab_Inventory", "Tab_Skills", "Tab_Statistics", "Tab_Settings", "Page_Inventory", "Page_Skills", "Page_Statistics",
			"Page_Settings", "Button_Close_Inventory" } },
		{ "Page_Inventory", new[] { "Grid_Warehouse", "Button_Equip", "Button_Unequip", "Button_Break_Item", "Button_OpenPanel_Upgrade", "Text_Warehouse_Value",
			"Inv_Text_TypeItem", "Inv_Text_QulityItem", "Inv_Text_HellQualityItem", "Inv_Text_NameItem", "Inv_Text_Attrib_1", "Inv_Text_Attrib_2",
			"Text_Name_Selected_Item", "Text_Stat_ClickDamage", "Text_Stat_Chance_Crit", "Text_Stat_CritValue", "Text_Stat_Miss", "Text_Stat_Block",
			"Text_Stat_HP", "Text_Stat_Armor" } },
		{ "Page_Skills", new[] { "Text_Name_SelectedSkill", "Text_Info_SelectedSkill", "Text_Info_Skil_NextLevel", "Text_Free_Point_Skill",
			"Text_Skill_Need_Auto", "Text_Skill_MaxLevel", "Button_Upgrade_Skill", "ShowAd_Button" } },
		{ "Page_Statistics", new[] { "Text_Stat_click_monster", "Text_Stat_click_craft", "Text_Stat_kill_monster", "Text_Stat_kill_treasure",
			"Text_Stat_max_level_default", "Text_Stat_total_create", "Text_Stat_created_weapon", "Text_Stat_created_shield", "Text_Stat_created_armor",
			"Text_Stat_created_helmet", "Text_Stat_created_boots", "Text_Stat_created_necklaces", "Text_Stat_created_ring", "Text_Stat_razbor_item",
			"Text_Stat_upgrade_item", "Text_Stat_player_dead", "Text_Stat_total_time_in_game" } },
		{ "Page_Settings", new[] { "Menu_Language", "Menu_Graphics", "Menu_Sound", "Menu_About", "Page_Language", "Page_Graphics", "Page_Sound", "Page_About" } },
		{ "Page_Language", new[] { "Icon_Russian", "Icon_English", "Icon_German", "Button_Rus_Language", "Button_Eng_Language", "Button_Ger_Language" } },
		{ "Page_Graphics", new[] { "Button_Graphic_Max", "Button_Graphic_Middle", "Button_Graphic_Min" } },
		{ "Page_Sound", new[] { "Button_Music_On", "Button_Music_Off", "Button_Sound_On", "Button_Sound_Off" } },
		{ "Page_About", new[] { "Button_Links", "Button_Mail", "Button_Reset" } },
		{ "Window_Break", new[] { "Text_Text_HowMuchForBreak", "Text_NameItemBreak", "Button_Break_Confirm", "Button_Close_Break" } },
		{ "Window_Upgrade", new[] { "Text_Cost_Upgrade_Material", "Text_Cost_Upgrade_Gold", "Text_Current_Attrib_1", "Text_Next_Attrib_1",
			"Info_Upgrade_Rare", "Button_Upgrade_Item", "Button_Close_Upgrade" } },
		{ "DeadScreen", new[] { "Text_Timer_Ressurect", "Button_Ressurect" } },
		{ "Panel_EnterName", new[] { "Text_Input_Name", "Button_Ok_Name" } },
		{ "Panel_ExitTheGame", new[] { "Button_Exit_Yes", "Button_Exit_No" } },
		{ "Panel_otziv", new[] { "Button_Otziv", "Button_Close_Otziv" } },
		{ "Timer", new[] { "Text_Timer_Boss" } },
		{ "Panel_tut_3", new[] { "tut_3" } },
	};

	static Dictionary<string, GameObject> named;
	static Queue<MonoBehaviour> toWire;
	static int place;

	public static void Register()
	{
		Engine.AddScene("Loader", BuildLoader);
		Engine.AddScene("Main", BuildMain);
	}

	static void Begin()
	{
		named = new Dictionary<string, GameObject>();
		toWire = new Queue<MonoBehaviour>();
		place = 0;
	}

	static void BuildLoader()
	{
		Begin();
		Add<LoadLevel>("LoadLevel");
		Add<EnemyStat>("EnemyStat");
		Add<PlayerID>("PlayerID");
		Add<LogOutputInitializer>("LogOutputInitializer");
	}

	/// <summary>Gets the named object, making it with a widget's parts (sprite, collider, animation, sound) when new.</summary>
	static GameObject Obj(string name)
	{
		GameObject go;
		if (!named.TryGetValue(name, out go))
		{
			go = new GameObject(name);
			go.AddComponent<UISprite>();
			go.AddComponent<BoxCollider>();
			go.AddComponent<Animation>();
			go.AddComponent<Animator>();
			go.AddComponent<AudioSource>();
			// Each object stands at its own spot, so a touch on it hits it alone.
			go.transform.localPosition = new Vector3(++place * 100 + 3, 0, 0);
			named[name] = go;
		}
		return go;
	}

	static Component Get(Type type, string name)
	{
		GameObject go = Obj(name);
		Component c = go.GetComponent(type);
		if (c == null)
		{
			c = go.AddComponent(type);
			if (c is MonoBehaviour && type.Assembly == typeof(Game_Control).Assembly) toWire.Enqueue((MonoBehaviour)c);
		}
		return c;
	}

	static T Add<T>(string name) where T : Component { return (T)Get(typeof(T), name); }

	static void Parent(string child, string parent) { Obj(child).transform.parent = Obj(parent).transform; }

	static void BuildMain()
	{
		Begin();
		Add<Experience_Table>("Experience_Table");
		Game_Control gc = Add<Game_Control>("Game_Control");
		Add<Control_Click>("Control_Click");
		Tutorial_Control tc = Add<Tutorial_Control>("Tutorial_Control");
		Music music = Add<Music>("Music");
		music.AS = music.GetComponent<AudioSource>();
		gc.AS = gc.GetComponent<AudioSource>();
		Add<LanguageSelect>("Game_Control");
		Add<ResetGame>("Button_Reset");
		Add<Link>("Button_Links");
		Add<UIMailButton>("Button_Mail");
		Add<FPS>("FPS");
		Add<VideoPlay>("ShowAd_Button");
		Add<UIGrid>("Grid_Warehouse");
		Add<UILabel>("Text_Input_Name");
		Add<StartClose>("Panel_Start");
		Add<StartClose>("Panel_Start_Hint").justclose = true;
		// The tutorial's last step per part: part 1 ends with the name, part 3 at the fifth kill (its step 2), part 4 when
		// the craft begins (step 8), part 5 when the finished craft is taken (step 9); the others after a few lines.
		tc.Part_value_step = new ObscuredInt[] { 10, 4, 2, 8, 9, 4, 3, 3 };

		// The monsters and the treasure chest.
		for (int i = 0; i < Sizes["AllEnemy"]; i++) Add<Enemy>("AllEnemy[" + i + "]").NameMonster = "monster_" + (i + 1);
		Enemy dragon = Add<Enemy>("TreasureDragon");
		dragon.NameMonster = "treasure_dragon";
		dragon.isTreasure = true;

		// The storehouse slots and the worn equipment: SlotID -1 to -8 in declaration order.
		for (int i = 0; i < Sizes["Warehouse_List"]; i++)
		{
			Add<Item>("Warehouse_List[" + i + "]").SlotID = i;
			Parent("Warehouse_List[" + i + "]", "Grid_Warehouse");
		}
		string[] worn = { "Slot_Helmet", "Slot_Weapon", "Slot_Necklace", "Slot_Shield", "Slot_Ring_1", "Slot_Armor", "Slot_Ring_2", "Slot_Boots" };
		for (int i = 0; i < worn.Length; i++)
		{
			Add<Item>(worn[i]).SlotID = -(i + 1);
			Parent(worn[i], "Page_Inventory");
		}

		// Skills 1 to 13; auto-craft (skill 1) waits on the forge skills 2 to 8; skill 12 has a cap.
		Skills[] skills = new Skills[Sizes["Skills_List"]];
		for (int i = 0; i < skills.Length; i++)
		{
			skills[i] = Add<Skills>("Skills_List[" + i + "]");
			skills[i].NumberSkill = i + 1;
			skills[i].OtherCraft_for_auto = new Skills[0];
			Parent("Skills_List[" + i + "]", "Page_Skills");
		}
		skills[0].OtherCraft_for_auto = skills.Skip(1).Take(7).ToArray();
		skills[11].MaxLevel = 20;
		// The skill page's buttons start on the sprite the Inspector gives them: the scripts read it as their state.
		Obj("Button_Upgrade_Skill").GetComponent<UISprite>().spriteName = "Innactive_Button_1";
		Obj("ShowAd_Button").GetComponent<UISprite>().spriteName = "Button_1";

		// The forge window: a tab per type with its list of 20 rarity slots (slot i is rarity i + 1).
		GameObject[] lists = Types.Select(t => Obj("Craft_List_" + t)).ToArray();
		for (int t = 0; t < Types.Length; t++)
		{
			Craft_Control tab = Add<Craft_Control>("Craft_Tab_" + Types[t]);
			tab.CurrentType_ItemCraft = Types[t];
			tab.DepthSprite = 3;
			tab.TargetList = lists[t];
			tab.OtherList = lists.Where((l, i) => i != t).ToArray();
			Parent("Craft_Tab_" + Types[t], "Window_Craft");
			Parent("Craft_List_" + Types[t], "Window_Craft");
			GameObject[] slots = new GameObject[20];
			for (int r = 0; r < slots.Length; r++)
			{
				string name = "Craft_Slot_" + Types[t] + "[" + r + "]";
				Craft_Control slot = Add<Craft_Control>(name);
				slot.CurrentType_ItemCraft = Types[t];
				slot.CurrentRare_ItemCraft = r + 1;
				slots[r] = slot.gameObject;
				Parent(name, "Craft_List_" + Types[t]);
				if (r > 0) slots[r].SetActive(false);
			}
			typeof(Game_Control).GetField("Craft_Slot_" + Types[t]).SetValue(gc, slots);
			if (t > 0) lists[t].SetActive(false);
		}
		gc.DefaultCraft = Obj("Craft_Slot_Weapon[0]").GetComponent<Craft_Control>();
		gc.PrevTabCraft = Obj("Craft_Tab_Weapon").GetComponent<UISprite>();
		Add<Craft_Control>("Button_BeginCraft");
		Add<Craft_Control>("Button_Minus");
		Add<Craft_Control>("Button_Plus");

		// Buttons that open and close windows.
		Panel("Button_NewCraft", "Window_Craft");
		Panel("Button_Close_Craft", "Window_Craft");
		Panel("Button_DoneCraft", "Window_Craft_Done");
		Panel("Button_GetCraft_DoneCraft", "Window_Craft_Done");
		Panel("Button_Cancel_Craft", "Window_Cancel_Craft");
		Panel("Button_No_Cancel_Craft", "Window_Cancel_Craft");
		Panel("Button_Yes_Cancel_Craft", "Window_Cancel_Craft");
		Panel("Button_Open_Inventory", "Window_Inventory").Target_Tab = Add<Tab_Select>("Tab_Inventory");
		Panel("Button_Close_Inventory", "Window_Inventory");
		Panel("Button_Break_Item", "Window_Break");
		Panel("Button_Close_Break", "Window_Break");
		Panel("Button_OpenPanel_Upgrade", "Window_Upgrade");
		Panel("Button_Close_Upgrade", "Window_Upgrade");
		Panel("Button_Exit_No", "Panel_ExitTheGame");
		Panel("Button_Close_Otziv", "Panel_otziv");

		// The storehouse tabs and the settings menu.
		Tabs(true, new[] { "Tab_Inventory", "Tab_Skills", "Tab_Statistics", "Tab_Settings" }, new[] { "Page_Inventory", "Page_Skills", "Page_Statistics", "Page_Settings" });
		Tabs(false, new[] { "Menu_Language", "Menu_Graphics", "Menu_Sound", "Menu_About" }, new[] { "Page_Language", "Page_Graphics", "Page_Sound", "Page_About" });
		gc.prevTabInventory = Obj("Tab_Inventory").GetComponent<UISprite>();
		gc.prevButtonSettings = Obj("Menu_Language").GetComponent<UISprite>();

		// The location strip.
		for (int i = 0; i < Sizes["Loc_Scene"]; i++) Add<Location>("Loc_Scene[" + i + "]");

		// The finished-craft icons in their window.
		for (int i = 0; i < Sizes["Created_Item"]; i++) { Add<Item>("Created_Item[" + i + "]"); Parent("Created_Item[" + i + "]", "Window_Craft_Done"); }

		while (toWire.Count > 0) Wire(toWire.Dequeue());
		// The name entry's OK waits for a name; the tutorial panel lies over the whole screen and takes every touch while its collider is on.
		Obj("Button_Ok_Name").GetComponent<UISprite>().spriteName = "Innactive_Button_1";
		Obj("Button_Ok_Name").GetComponent<BoxCollider>().enabled = false;
		Obj("Tutorial_Panel").transform.localPosition = new Vector3(0, 0, -1 - Layers.Length);
		Obj("Tutorial_Panel").GetComponent<BoxCollider>().size = new Vector3(1e6f, 1e6f, 1);

		foreach (KeyValuePair<string, string[]> window in Children)
		{
			foreach (string child in window.Value) Parent(child, window.Key);
		}
		// Each shown window lies over the whole screen but for what it holds, and over the windows of the layers before it; the
		// scripts move a window's transform, so its collider's center and its parts sit in front. A window parked off the screen
		// (position_window_close) covers nothing.
		for (int layer = 1; layer <= Layers.Length; layer++)
		{
			foreach (GameObject window in Layers[layer - 1].Select(Obj))
			{
				window.GetComponent<BoxCollider>().size = new Vector3(1e6f, 1e3f, 1);
				window.GetComponent<BoxCollider>().center = new Vector3(0, 0, -layer);
				foreach (Transform part in named.Values.Select(o => o.transform).Where(t => t.parent == window.transform))
				{
					part.localPosition = new Vector3(part.localPosition.x, part.localPosition.y, -layer);
				}
			}
		}
		// The name entry's OK lies over the tutorial panel; the death screen over the whole screen but for what it holds; the lock
		// over the strip's entry it is moved to.
		Obj("Button_Ok_Name").GetComponent<BoxCollider>().center = new Vector3(0, 0, -2 - Layers.Length);
		Obj("DeadScreen").transform.localPosition = new Vector3(0, 0, -1);
		Obj("DeadScreen").GetComponent<BoxCollider>().size = new Vector3(1e6f, 1e6f, 1);
		Obj("Block_LocScroll").GetComponent<BoxCollider>().center = new Vector3(0, 0, -1);
		// The tap effects: each damage and forge number, crit and forge sprite sits in a holder that a tap moves to where it
		// lands; like the other effects, none of them takes a touch.
		string[][] effects = { new[] { "Damage_info", "Damage_holder" }, new[] { "Crit_sprite", "Crit_holder" }, new[] { "Craft_anim_sprite", "Craft_anim" },
			new[] { "Craft_anim_text", "Craft_anim" }, new[] { "ClickEffect", "ClickEffect" }, new[] { "MoneyFall", "MoneyFall" } };
		foreach (string[] effect in effects)
		{
			for (int i = 0; i < Sizes[effect[0]]; i++)
			{
				if (effect[0] != effect[1]) Parent(effect[0] + "[" + i + "]", effect[1] + "[" + i + "]");
				if (effect[0].EndsWith("_info") || effect[0].EndsWith("_text")) Add<UILabel>(effect[0] + "[" + i + "]");
				Obj(effect[0] + "[" + i + "]").GetComponent<BoxCollider>().enabled = Obj(effect[1] + "[" + i + "]").GetComponent<BoxCollider>().enabled = false;
			}
		}
		foreach (Enemy enemy in gc.AllEnemy.Concat(new[] { dragon })) enemy.gameObject.SetActive(false);
		foreach (string name in Hidden) Obj(name).SetActive(false);
		// Storehouse slots stay hidden until an item fills them; no hell mark shows; worn slots start empty.
		foreach (Item slot in gc.Warehouse_List) slot.gameObject.SetActive(false);
		foreach (Item item in named.Values.Select(o => o.GetComponent<Item>()).Where(i => i != null))
		{
			item.HellSprite.SetActive(false);
			if (item.SlotID < 0) { item.SpriteItem.gameObject.SetActive(false); item.Sprite_Quality.gameObject.SetActive(false); }
		}
		Obj("Button_Otziv").GetComponent<BoxCollider>().enabled = false;
	}

	static Control_Panel Panel(string button, string window)
	{
		Control_Panel panel = Add<Control_Panel>(button);
		panel.Target = Obj(window);
		return panel;
	}

	static void Tabs(bool isTab, string[] tabs, string[] pages)
	{
		for (int i = 0; i < tabs.Length; i++)
		{
			Tab_Select tab = Add<Tab_Select>(tabs[i]);
			tab.isTab = isTab;
			tab.TabNumber = i + 1;
			tab.DepthSprite = 3;
			tab.CurrentTab = Obj(pages[i]);
			tab.OtherTab = pages.Where((p, j) => j != i).Select(Obj).ToArray();
			tab.MySprite = tab.GetComponent<UISprite>();
			tab.MySprite.spriteName = i == 0 && !isTab ? "Button_2" : "Button_1";
			if (i > 0) tab.CurrentTab.SetActive(false);
		}
	}

	/// <summary>Fills each public reference field that is still empty, as the Inspector would.</summary>
	static void Wire(MonoBehaviour owner)
	{
		bool own = PerInstance.Contains(owner.GetType());
		foreach (FieldInfo f in owner.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			Type type = f.FieldType;
			object value = f.GetValue(owner);
			string name;
			if (!Alias.TryGetValue(f.Name, out name)) name = f.Name;
			if (own && !Shared.Contains(f.Name)) name = owner.name + "/" + f.Name;
			if (type == typeof(Color))
			{
				if ((Color)value == default(Color)) f.SetValue(owner, f.Name.Contains("Red") ? Color.red : f.Name.Contains("Green") ? Color.green : Color.gray);
				continue;
			}
			if (value != null) continue;
			if (type == typeof(Color[]))
			{
				int n = Sizes[f.Name];
				f.SetValue(owner, Enumerable.Range(0, n).Select(i => new Color(i / (float)n, 1 - i / (float)n, 0.5f)).ToArray());
			}
			else if (type == typeof(AudioClip))
			{
				f.SetValue(owner, new AudioClip { name = name, length = 1f });
			}
			else if (type == typeof(AudioClip[]))
			{
				f.SetValue(owner, Enumerable.Range(0, Sizes[f.Name]).Select(i => new AudioClip { name = name + "[" + i + "]", length = 20f }).ToArray());
			}
			else if (type == typeof(GameObject))
			{
				f.SetValue(owner, Obj(name));
			}
			else if (typeof(Component).IsAssignableFrom(type))
			{
				f.SetValue(owner, Get(type, name));
			}
			else if (type.IsArray && (type.GetElementType() == typeof(GameObject) || typeof(Component).IsAssignableFrom(type.GetElementType())))
			{
				Type element = type.GetElementType();
				int n;
				Sizes.TryGetValue(f.Name, out n);
				Array array = Array.CreateInstance(element, n);
				for (int i = 0; i < n; i++)
				{
					string item = name + "[" + i + "]";
					array.SetValue(element == typeof(GameObject) ? (object)Obj(item) : Get(element, item), i);
				}
				f.SetValue(owner, array);
			}
			else
			{
				continue;
			}
			if (own && !Shared.Contains(f.Name) && named.ContainsKey(name) && named[name].transform.parent == null && named[name] != owner.gameObject)
			{
				named[name].transform.parent = owner.transform;
			}
		}
	}
}
