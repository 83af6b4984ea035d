/*
 * Holds the game's shared state as fields only. Currency, combat stats, crafting levels and
 * experience, lifetime statistics and flags are static anti-cheat obscured values, while labels,
 * sliders, panels, equipment slots, enemies and audio are per-instance references. The obscured
 * types from CodeStage AntiCheat keep values encoded in memory and convert implicitly to and from
 * plain numbers, strings and bools, so other code reads and writes them like ordinary fields.
 * Because the state is static, it belongs to the type rather than to the component, and creating a
 * new Game_Control instance does not reset it. The public instance fields are serialized by Unity
 * and can be assigned in the Inspector, and the static GC reference joins the two halves.
 */
using UnityEngine;
using System;
using System.Collections.Generic; // Для List и Dictionary
using CodeStage.AntiCheat.ObscuredTypes;
using System.Security.Cryptography;

public partial class Game_Control : MonoBehaviour
{      
    public UISlider HP_Monster,Player_HP_Slider;

    /// <summary>
    /// Public arrays are Unity-serialized, so their length and contents come from the scene;
    /// indexing into them relies on the scene having filled them.
    /// </summary>
    public Enemy[] AllEnemy;
    public Enemy TreasureDragon;

    public UISprite Texture_Current_Item_Craft;
    public UISprite Craft_Panel_Item_Craft;
    public UISprite Craft_Panel_Ramka_Craft;

    /// <summary>
    /// Each name in this comma list is its own public UILabel field, from the main counters through
    /// the statistics labels down to Text_Stat_total_time_in_game.
    /// </summary>
    public UILabel Text_Gold,
    Text_Materials,
    Text_Crystals,
    Text_Click_Damage,
    Text_Level_And_Name,
    Text_ValueToCraft,
    Text_Warehouse_Value,
    Text_Text_HowMuchForBreak,
    Text_NameItemBreak,
    Text_Cost_Upgrade_Material,
    Text_Cost_Upgrade_Gold,
    Text_Name_SelectedSkill,
    Text_Info_SelectedSkill,
    Text_Info_Skil_NextLevel,
    Text_Name_Selected_Item,
    Inv_Text_TypeItem,
    Inv_Text_QulityItem,
    Inv_Text_HellQualityItem,
    Info_Upgrade_Rare,
    Inv_Text_NameItem,
    Inv_Text_Attrib_1,
    Inv_Text_Attrib_2,
    Text_NeedKill,
    Text_Craft_Progress,
    Text_Current_Attrib_1,
    Text_Next_Attrib_1,
    Text_Free_Point_Skill,
    Text_Name_Item_Craft,
    Text_player_id,
    Text_Skill_Need_Auto,
    Text_Stat_ClickDamage,
    Text_Stat_Chance_Crit,
    Text_Stat_CritValue,
    Text_Stat_Miss,
    Text_Stat_Block,
    Text_Stat_HP,
    Text_Stat_Armor,
    Text_Craft_NeedClickToCraft,
    Text_Craft_NeedGoldToCraft,
    Text_Craft_Name,
    Text_Skill_MaxLevel,
    Text_Craft_Warehouse_check,

    //Statistick
    Text_Stat_click_monster,
    Text_Stat_click_craft,
    Text_Stat_kill_monster,
    Text_Stat_kill_treasure,    
    Text_Stat_max_level_default,    
    Text_Progress_Craft,
    Text_Info_Progress_Craft,
    Text_Gold_ForCancelCraft,
    Text_Craft_Attrib_1,
    Text_Craft_Attrib_2,
    Text_Stat_total_create,
    Text_Stat_created_weapon,
    Text_Stat_created_shield,
    Text_Stat_created_armor,
    Text_Stat_created_helmet,
    Text_Stat_created_boots,
    Text_Stat_created_necklaces,
    Text_Stat_created_ring,
    Text_Stat_razbor_item,
    Text_Stat_upgrade_item,
    Text_Stat_player_dead,   
    Text_Stat_total_time_in_game;

    //statik
    public static ObscuredDouble 
    ClickDamage = 1,
    Materials,
    AutoCraftValue,
    DpsValue,
    CritValue,
    Gold,
    Attrib_01_Check,
    Player_HP_Current,
    Player_HP_Max,
    miss_Chance,
    block_Chance,
    Cost_Material_Upgrade,
    Cost_Gold_Upgrade,
    Material_AddForBreak,
    Stat_Value_Total_Time_In_Game,
    GoldForCancelCraft;

    /// <summary>
    /// This value is a float, unlike the doubles above, and has no initializer, so it starts at its
    /// type's default until assigned.
    /// </summary>
    public static ObscuredFloat random_treasure;


    /// <summary>
    /// Only CurrentLocation, fingerTouch and DefaultCheckClick get starting values here (1, 1 and
    /// 15), and ClickDamage starts at 1 in the double block. Every other static in these blocks
    /// starts from its type's default until code assigns it.
    /// </summary>
    public static ObscuredInt
    CurrentLocation = 1,
    fingerTouch = 1,
    DefaultCheckClick = 15,
    CraftClickValue_Weapon,
    CraftClickValue_Armor,
    CraftClickValue_Helmet,
    CraftClickValue_Shield,
    CraftClickValue_Boots,
    CraftClickValue_Necklaces,
    CraftClickValue_Ring,
    Crystals,
    Warehouse_Have,
    Warehouse_Max,
    LocationComplete,
    NeedMonsterKill,
    CurrentMonsterKill,
    MaxLevel,
    CurrentExp,
    FreePointSkill,
    Stat_Upgrade_Item,
    Stat_Break_Item,
    Stat_Click_Monster,
    Stat_Click_Craft,
    Stat_Player_Dead,
    Stat_MonsterKill,
    Stat_TreasureKill,
    Stat_ItemCreate,
    Level,
    Graphic_Game;



    //craft create item statistik
    public static ObscuredInt
    Stat_Created_Weapon,
    Stat_Created_Shield,
    Stat_Created_Armor,
    Stat_Created_Helmet,
    Stat_Created_Boots,
    Stat_Created_Necklaces,
    Stat_Created_Ring,


    //timer statistick
    Time_Sec_Total,
    Time_Min_Total,
    Time_Hour_Total,

    //craft timer
    Level_Craft_Weapon,
    Level_Craft_Armor,
    Level_Craft_Helmet,
    Level_Craft_Shield,
    Level_Craft_Boots,
    Level_Craft_Ring,
    Level_Craft_Necklaces;

    //crat curr exp
    public static ObscuredInt
    Curr_Exp_Craft_Weapon,
    Curr_Exp_Craft_Armor,
    Curr_Exp_Craft_Helmet,
    Curr_Exp_Craft_Shield,
    Curr_Exp_Craft_Boots,
    Curr_Exp_Craft_Ring,
    Curr_Exp_Craft_Necklaces;


    /// <summary>
    /// timerSave and timer_statistic are obscured and start at 2 and 5, while timerBoss is a plain
    /// float, so its value sits unencoded in memory and starts at 0.
    /// </summary>
    public static ObscuredFloat timerSave = 2;
    public static float timerBoss;
    public static ObscuredFloat timer_statistic = 5;

    /// <summary>
    /// Set in Awake, so any static use of GC before that assignment sees null. Every other script reaches the shared labels, panels and slots through this one
    /// reference.
    /// </summary>
    public static Game_Control GC;

    /// <summary>
    /// Warehouse items are an instance array kept apart from the static Warehouse_Have and
    /// Warehouse_Max counts; nothing here ties the array's length to those counts.
    /// </summary>
    public Item[] Warehouse_List;

    public Transform Grid_Warehouse;

    public Transform 
    SelectedItemInventory,
    SelectedItemWarehouse,
    Info_Open_New,
    Select_Craft_Light,
    Select_tab_inventory,
    Galka_Language;

    public Transform 
    Icon_Russian,
    Icon_English,
    Icon_German;



    public GameObject 
    Button_Equip, 
    Button_Break,
    Button_Unequip,    
    Button_OpenPanel_Upgrade,
    Button_BeginCraft,
    Block_LocScroll,
    Skull,
    Timer,
    Selected_Skill_Light,
    Panel_SkullAndTimer,
    Panel_CheatDetected,
    Info_Lvl_Up,
    Panel_Craft_Stats,
    Icon_inv_Attrib_1,
    Effects,
    Button_Open_Inventory;

    public GameObject 
    Panel_1,
    Panel_2,
    Tutorial_Panel_1,
    tut_1,
    tut_2,
    tut_3,
    Panel_otziv;



    //set color 
    public Color[] RareItemColor;
    /// <summary>
    /// These colors are serialized arrays, so how many entries they hold is set in the scene and
    /// not here.
    /// </summary>
    public Color[] QualityItemColor;
    public Color Color_Level_Red;
    public Color Color_Level_Green;
    public Color gray_color;

    //deitail

    public Item
    Slot_Helmet,
    Slot_Weapon,
    Slot_Necklace,
    Slot_Shield, 
    Slot_Ring_1, 
    Slot_Armor, 
    Slot_Ring_2,
    Slot_Boots,
    TempSlot;

    public static ObscuredBool
    LanguageSelected,
    PlayerDead,
    BlockScrollActive,
    ReadyToNextLoc,
    Music,
    Sound,
    timerBossActive,
    Cheater,
    CanCreateTreasure,
    otziv;

    //craft timer detail
    public UISlider Slider_Percent_Progress_Craft;

    //scene hero location

    public Location[] Loc_Scene;

    //skill list

    public Skills[] Skills_List;

    public UISprite 
    PrevTabCraft,
    prevButtonSettings,
    prevTabInventory,

    Button_Current_Craft,
    Button_Upgrade_Item,
    Button_Upgrade_Skill,
    Button_Graphic_Max,
    Button_Graphic_Min,
    Button_Graphic_Middle;

    //craft detail
    public Craft_Control DefaultCraft,LastSelected;

    //сделать слоты активными по разнице ...
    public GameObject[] Craft_Slot_Weapon;
    public GameObject[] Craft_Slot_Armor;
    public GameObject[] Craft_Slot_Helmet;
    public GameObject[] Craft_Slot_Shield;
    public GameObject[] Craft_Slot_Boots;
    public GameObject[] Craft_Slot_Ring;
    public GameObject[] Craft_Slot_Necklaces;

    /// <summary>
    /// Names are kept as obscured strings, so they stay encoded in memory like the numeric state.
    /// </summary>
    public static ObscuredString 
    CurrentMonsterName,
    PlayerName;

    public AudioClip[] EquipItem; //0 = break,1 = unequip,2 = equip, 3 = Sell, 4 = click
    public AudioSource AS;
    /// <summary>
    /// This cached value is per instance and obscured, unlike the static state above.
    /// </summary>
    private ObscuredDouble checkDamage;

    public BoxCollider RateButton;

    /// <summary>
    /// This field is private and not serialized, so the Inspector cannot change it and only code
    /// can. Vector3 is a struct, so each read hands out a copy, and changing that copy leaves the
    /// field as it is.
    /// </summary>
    private Vector3 Position_galka_language = new Vector3(49f, -23f, 0f);
}
