/*
 * Runs a numbered tutorial in parts and steps. Each NextStep call that gets past a short cooldown
 * shows localized story text keyed by part and step, switches panels, buttons and colliders, and
 * plays animations on the tutorial characters held by Game_Control. Awake reads the part from
 * ObscuredPrefs, and the part is written back as parts end, so a restarted game resumes that part
 * at step 0. The loadgame flag lets the first step of a resumed part reopen what earlier parts
 * would already have opened. Invoke callbacks re-enable colliders or show characters once
 * animations have had time to play.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Tutorial_Control : MonoBehaviour
{
    /// <summary>
    /// Per-part step limits, indexed by part minus one. While the entry is greater than Step_Part,
    /// the step only increments; otherwise the part ends. For example, with Part_value_step[0] =
    /// 12, part 1 runs steps 0 to 12 and moves to part 2 on the call made at step 12.
    /// </summary>
    public ObscuredInt[] Part_value_step;
    /// <summary>
    /// Part in progress, starting at 1. Awake restores it from prefs, and it selects the outer case
    /// in NextStep.
    /// </summary>
    public static ObscuredInt CurrentPart;
    /// <summary>
    /// Step within the current part. It is not saved, so it is 0 after each load, and it goes back
    /// to 0 whenever the part changes.
    /// </summary>
    public static ObscuredInt Step_Part;
    /// <summary>
    /// Loaded in Awake with a default of 0; this class never changes it.
    /// </summary>
    public static ObscuredInt NeedKillForTutorial;
    /// <summary>
    /// Seconds left before NextStep accepts another call. Update counts it down until it is no
    /// longer positive. Each accepted call rearms it to 0.5, or to 1 in parts 7 and 8. Zeroing it
    /// before a recursive NextStep lets the next part start in the same call.
    /// </summary>
    public static ObscuredFloat timer_skip_step = 0.5f;
    /// <summary>
    /// Instance stored in Awake so it can be reached statically.
    /// </summary>
    public static Tutorial_Control TC;

    /// <summary>
    /// Parts that the panels wait for: part 4 opens the forge window, part 5 finishes the craft,
    /// part 6 opens the storehouse.
    /// </summary>
    public static class Tutorial
    {
        public const int Click_Open_Recipe = 4;
        public const int Select_Recipe_Done_Craft = 5;
        public const int Click_Open_Inventory = 6;
    }

    /// <summary>
    /// From part 7 on the whole game is tappable.
    /// </summary>
    public static class Parts
    {
        public const int AllTap = 7;
    }
    public UILabel Text_story_left;
    public UILabel Text_story_right;
    public UILabel Text_Input_Name;
    public UILabel Text_story_blacksmith;
    public GameObject Panel_1;
    public GameObject Panel_2;
    public GameObject Panel_EnterName;
    public GameObject Tutorial_Panel;
    public GameObject Button_Open_Inventory;
    public UISprite Button_Ok_Name;
    public UISprite Button_GetCraft_DoneCraft;
    /// <summary>
    /// True from Awake until some step clears it. A step 0 that sees it true rebuilds the panels,
    /// buttons and enemy that a run through the earlier parts would already have set up.
    /// </summary>
    public static ObscuredBool loadgame;
    /// <summary>
    /// Set by SaveName so that the forced NextStep after it keeps the right label's text.
    /// </summary>
    public static ObscuredBool skip_text_right;
    /// <summary>
    /// Set at the start of part 3 and cleared by Disable_Tutorial_Panel or by the left-text branch
    /// of NextStep.
    /// </summary>
    public static ObscuredBool skip_text_left;
    /// <summary>
    /// Cleared when part 4 starts; set again by EnableColliderCreate and on Awake.
    /// </summary>
    public static ObscuredBool button_start_craft_ready;
    public BoxCollider Button_Start_Craft;
    public BoxCollider Button_newCraft;
    public BoxCollider Button_DoneCraft;
    public BoxCollider Button_Close_Inv;
    public BoxCollider Select_Skill;
    public BoxCollider Selet_Achievement;
    public BoxCollider Select_Setting;

    void Awake()
    {
        // Awake sets both flags; the tutorial steps clear them as they run.
        button_start_craft_ready = true;
        loadgame = true;
        TC = this;
        // A first run starts at part 1 with a counter of 0.
        CurrentPart = ObscuredPrefs.GetInt("CurrentPart", 1);
        NeedKillForTutorial = ObscuredPrefs.GetInt("NeedKillForTutorial", 0);
    }

    void Update()
    {
        if (timer_skip_step > 0)
        {
            timer_skip_step -= Time.deltaTime;
        }
    }

    /// <summary>
    /// Does nothing while the cooldown is running. Otherwise it writes the text for the current
    /// part and step, rearms the cooldown, then runs the current part's case, which usually
    /// advances Step_Part. A part's last step increments CurrentPart, saves it and zeroes
    /// Step_Part. Parts 3, 4 and 5 then zero the cooldown and call NextStep again, so the next
    /// part's step 0 runs in the same call.
    /// </summary>
    public void NextStep()
    {
        if (timer_skip_step <= 0)
        {
            // Outside part 3, text goes to the right label unless skip_text_right is set. In part
            // 3, or when the right side is skipped, it goes to the left label unless
            // skip_text_left is set, and that branch clears both flags. Keys take the form
            // Text_Quest_loc_p2_s3 for part 2, step 3. Many cases overwrite this text afterwards.
            if (CurrentPart != 3 && skip_text_right == false)
            {
                Text_story_right.text = Localization.Get("Text_Quest_loc_p" + CurrentPart + "_s" + Step_Part);
            }
            else if (skip_text_left == false)
            {
                skip_text_right = false;
                skip_text_left = false;
                Text_story_left.text = Localization.Get("Text_Quest_loc_p" + CurrentPart + "_s" + Step_Part);
            }
            // Rearmed before the switch so that cases can override it.
            timer_skip_step = 0.5f;
            switch (CurrentPart)
            {
                case 1:
                    switch (Step_Part)
                    {
                        // Fresh-run start: shows the first character and plays its default
                        // animation. Clearing loadgame here stops later parts from running their
                        // restore branches.
                        case 0:
                            loadgame = false;
                            NGUITools.SetActive(Game_Control.GC.tut_1, true);
                            Game_Control.GC.tut_1.GetComponent<Animation>().Play();
                            Step_Part += 1;
                            break;
                        // Step 9 opens the name panel. SaveName later zeroes the cooldown and
                        // calls NextStep, which moves on from step 10.
                        case 9:
                            NGUITools.SetActive(Panel_EnterName, true);
                            Panel_EnterName.transform.localPosition = new Vector3(0, 162, 0);
                            Step_Part += 1;
                            break;
                        default:
                            if (Part_value_step[0] > Step_Part)
                            {
                                Step_Part += 1;
                            }
                            else
                            {
                                // Only the part is saved, so a resume restarts the new part at
                                // step 0.
                                CurrentPart += 1;
                                ObscuredPrefs.SetInt("CurrentPart", CurrentPart);
                                Step_Part = 0;
                            }
                            break;
                    }
                    break;
                case 2:
                    switch (Step_Part)
                    {
                        case 0:
                            // A resume straight into part 2 has not shown the first character yet,
                            // so it is shown here.
                            if (loadgame == true)
                            {
                                loadgame = false;
                                NGUITools.SetActive(Game_Control.GC.tut_1, true);
                                Game_Control.GC.tut_1.GetComponent<Animation>().Play();
                            }
                            NGUITools.SetActive(Panel_1, true);
                            Step_Part += 1;
                            break;
                        case 2:
                            NGUITools.SetActive(Panel_2, true);
                            Step_Part += 1;
                            break;
                        default:
                            if (Part_value_step[1] > Step_Part)
                            {
                                Step_Part += 1;
                            }
                            else
                            {
                                CurrentPart += 1;
                                ObscuredPrefs.SetInt("CurrentPart", CurrentPart);
                                Step_Part = 0;
                            }
                            break;
                    }
                    break;
                case 3:
                    switch (Step_Part)
                    {
                        case 0:
                            // On a resume, both panels open and the left character shows at once.
                            // Otherwise the right character plays its exit animation and the left
                            // one appears 0.2 s later.
                            if (loadgame == true)
                            {
                                loadgame = false;
                                NGUITools.SetActive(Panel_1, true);
                                NGUITools.SetActive(Panel_2, true);
                                ShowPers_Left();
                            }
                            else
                            {
                                Game_Control.GC.tut_1.GetComponent<Animation>().Play("Tut_Up_Right_down");
                                Invoke("ShowPers_Left", 0.2f);
                            }
                            // Keeps the next call from writing left text; Disable_Tutorial_Panel
                            // clears this again.
                            skip_text_left = true;
                            Game_Control.GC.NewEnemy();
                            Step_Part += 1;
                            break;
                        case 1:
                            // The left character exits, and the tutorial panel closes 0.35 s
                            // later, which also brings back the monster tap button.
                            Game_Control.GC.tut_2.GetComponent<Animation>().Play("Tut_Up_Right_down");
                            Invoke("Disable_Tutorial_Panel", 0.35f);
                            Step_Part += 1;
                            break;
                        default:
                            if (Part_value_step[2] > Step_Part)
                            {
                                Step_Part += 1;
                            }
                            else
                            {
                                CurrentPart += 1;
                                ObscuredPrefs.SetInt("CurrentPart", CurrentPart);
                                Step_Part = 0;
                                // Zeroed so the recursive call is not rejected by the cooldown
                                // that was rearmed at the top.
                                timer_skip_step = 0;
                                NextStep();
                            }
                            break;
                    }
                    break;
                case 4:
                    switch (Step_Part)
                    {
                        case 0:
                            // Set again because the recursive entry from part 3 arrives with the
                            // cooldown at 0.
                            timer_skip_step = 0.5f;
                            if (loadgame == true)
                            {
                                loadgame = false;
                                NGUITools.SetActive(Panel_1, true);
                                NGUITools.SetActive(Panel_2, true);
                                Game_Control.GC.NewEnemy();
                            }
                            // Locks crafting: the start-craft flag and the new-craft collider stay
                            // off until later steps turn them back on. Monster tapping is hidden
                            // while the tutorial panel is up.
                            button_start_craft_ready = false;
                            Button_newCraft.enabled = false;
                            // Writes the right label directly, since the shared code may have
                            // chosen the left one.
                            Text_story_right.text = Localization.Get("Text_Quest_loc_p" + CurrentPart + "_s" + Step_Part);
                            NGUITools.SetActive(Tutorial_Panel, true);
                            NGUITools.SetActive(Control_Click.CC.Monster_Click_Button, false);
                            Game_Control.GC.tut_1.GetComponent<Animation>().Play("Tut_Up_Right_up");
                            Step_Part += 1;
                            break;
                        case 1:
                            Text_story_right.text = Localization.Get("Text_Quest_loc_p" + CurrentPart + "_s" + Step_Part);
                            NGUITools.SetActive(Control_Click.CC.Button_NewCraft, true);
                            NGUITools.SetActive(Control_Click.CC.Craft_Click_Button, true);
                            // The panel's collider goes off so taps reach the new-craft button,
                            // whose collider EnableColliderOpen_Craft turns on 0.45 s later.
                            Tutorial_Panel.GetComponent<BoxCollider>().enabled = false;
                            Invoke("EnableColliderOpen_Craft", 0.45f);
                            Step_Part += 1;
                            break;
                        case 2:
                            Game_Control.GC.tut_1.GetComponent<Animation>().Play("Tut_Up_Right_down");
                            Text_story_blacksmith.text = Localization.Get("Text_Quest_loc_p" + CurrentPart + "_s" + Step_Part);
                            // Panel taps come back, and the third character slides in once the
                            // right character's exit has started.
                            Tutorial_Panel.GetComponent<BoxCollider>().enabled = true;
                            Invoke("ShowTut_3_Left", 0.2f);
                            Step_Part += 1;
                            break;
                        // At step 7 the panel stops taking taps, and 0.45 s later
                        // EnableColliderCreate unlocks the start-craft button with an amount of 1.
                        case 7:
                            Text_story_blacksmith.text = Localization.Get("Text_Quest_loc_p" + CurrentPart + "_s" + Step_Part);
                            Tutorial_Panel.GetComponent<BoxCollider>().enabled = false;
                            Invoke("EnableColliderCreate", 0.45f);
                            Step_Part += 1;
                            break;
                        default:
                            // The other part 4 steps write to the blacksmith label, after the
                            // shared code has filled its own label.
                            Text_story_blacksmith.text = Localization.Get("Text_Quest_loc_p" + CurrentPart + "_s" + Step_Part);
                            if (Part_value_step[3] > Step_Part)
                            {
                                Step_Part += 1;
                            }
                            else
                            {
                                CurrentPart += 1;
                                ObscuredPrefs.SetInt("CurrentPart", CurrentPart);
                                Step_Part = 0;
                                timer_skip_step = 0;
                                NextStep();
                            }
                            break;
                    }
                    break;
                case 5:
                    switch (Step_Part)
                    {
                        case 0:
                            // Resume into part 5: the craft panel reopens only while
                            // Current_progress is below Need_Craft; the craft button and enemy are
                            // restored.
                            if (loadgame == true)
                            {
                                loadgame = false;
                                NGUITools.SetActive(Panel_1, true);
                                NGUITools.SetActive(Panel_2, true);
                                if (Craft_Control.Current_progress < Craft_Control.Need_Craft)
                                {
                                    NGUITools.SetActive(Control_Click.CC.Panel_Craft, true);
                                }
                                NGUITools.SetActive(Control_Click.CC.Craft_Click_Button, true);
                                Game_Control.GC.NewEnemy();
                            }
                            else
                            {
                                Game_Control.GC.tut_3.GetComponent<Animation>().Play("Tut_Up_Right_down");
                            }
                            // While the craft is unfinished, the panel takes taps and the right
                            // character appears 0.2 s later. Once the craft is finished, the panel
                            // stops taking taps.
                            if (Craft_Control.Current_progress < Craft_Control.Need_Craft)
                            {
                                Tutorial_Panel.GetComponent<BoxCollider>().enabled = true;
                                Invoke("ShowPers_Right", 0.2f);
                            }
                            else
                            {
                                Tutorial_Panel.GetComponent<BoxCollider>().enabled = false;
                            }
                            Step_Part += 1;
                            break;
                        case 1:
                            // Step 1 blocks both the current-craft button and the panel.
                            Game_Control.GC.Button_Current_Craft.GetComponent<BoxCollider>().enabled = false;
                            Tutorial_Panel.GetComponent<BoxCollider>().enabled = false;
                            Step_Part += 1;
                            break;
                        case 2:
                            Game_Control.GC.tut_1.GetComponent<Animation>().Play("Tut_Up_Right_down");
                            Step_Part += 1;
                            break;
                        case 4:
                            // Turns the craft button and panel taps back on, and saves part 6
                            // early. A restart from here resumes at part 6, even though
                            // CurrentPart stays 5 in memory until the part ends.
                            Game_Control.GC.tut_2.GetComponent<Animation>().Play();
                            Text_story_left.text = Localization.Get("Text_Quest_loc_p" + CurrentPart + "_s" + Step_Part);
                            Game_Control.GC.Button_Current_Craft.GetComponent<BoxCollider>().enabled = true;
                            Tutorial_Panel.GetComponent<BoxCollider>().enabled = true;
                            ObscuredPrefs.SetInt("CurrentPart", 6);
                            Step_Part += 1;
                            break;
                        default:
                            // At step 8 the panel stops taking taps and the done-craft button
                            // unlocks 0.45 s later. The inner NextStep call meets the cooldown
                            // rearmed at the top, so it returns without doing anything, and this
                            // call then carries on to write text and advance.
                            if (Step_Part == 8)
                            {
                                Tutorial_Panel.GetComponent<BoxCollider>().enabled = false;
                                Invoke("Enable_GetCraft_DoneCraft", 0.45f);
                                NextStep();
                            }
                            // Left label for the current step, written before the step advances or
                            // the part ends.
                            Text_story_left.text = Localization.Get("Text_Quest_loc_p" + CurrentPart + "_s" + Step_Part);
                            if (Part_value_step[4] > Step_Part)
                            {
                                Step_Part += 1;
                            }
                            else
                            {
                                CurrentPart += 1;
                                ObscuredPrefs.SetInt("CurrentPart", CurrentPart);
                                Step_Part = 0;
                                timer_skip_step = 0;
                                NextStep();
                            }
                            break;
                    }
                    break;
                case 6:
                    switch (Step_Part)
                    {
                        case 0:
                            // Resume into part 6 restores the panels, both craft buttons, the
                            // enemy and the left character, with panel taps off.
                            if (loadgame == true)
                            {
                                loadgame = false;
                                NGUITools.SetActive(Panel_1, true);
                                NGUITools.SetActive(Panel_2, true);
                                NGUITools.SetActive(Control_Click.CC.Button_NewCraft, true);
                                NGUITools.SetActive(Control_Click.CC.Craft_Click_Button, true);
                                Tutorial_Panel.GetComponent<BoxCollider>().enabled = false;
                                Game_Control.GC.NewEnemy();
                                ShowPers_Left();
                            }
                            // The inventory button appears with its collider off, and
                            // Enable_Inventory turns it on 0.45 s later. The new-craft button is
                            // locked meanwhile.
                            Button_Open_Inventory.GetComponent<BoxCollider>().enabled = false;
                            Control_Click.CC.Button_NewCraft.GetComponent<BoxCollider>().enabled = false;
                            Text_story_left.text = Localization.Get("Text_Quest_loc_p" + CurrentPart + "_s" + Step_Part);
                            NGUITools.SetActive(Button_Open_Inventory, true);
                            Invoke("Enable_Inventory", 0.45f);
                            Step_Part += 1;
                            break;
                        case 1:
                            // The chained assignment turns off the close-inventory, achievement,
                            // skill and settings colliders together.
                            Button_Close_Inv.enabled = Selet_Achievement.enabled = Select_Skill.enabled = Select_Setting.enabled = Button_Close_Inv.enabled = false;
                            // Moves the third character's parent to a fixed offset on the left
                            // before it is shown.
                            Game_Control.GC.tut_3.transform.parent.localPosition = new Vector3(-455,0, 0);
                            Text_story_blacksmith.text = Localization.Get("Text_Quest_loc_p" + CurrentPart + "_s" + Step_Part);
                            Game_Control.GC.tut_2.GetComponent<Animation>().Play("Tut_Up_Right_down");
                            Invoke("ShowTut_3_Left", 0.2f);
                            Step_Part += 1;
                            break;
                        case 2:
                            // Turns those colliders back on, activates the break and upgrade
                            // buttons with the active sprite, and saves part 7 before this part
                            // ends.
                            Button_Close_Inv.enabled = Selet_Achievement.enabled = Select_Skill.enabled = Select_Setting.enabled = Button_Close_Inv.enabled = true;
                            Text_story_blacksmith.text = Localization.Get("Text_Quest_loc_p" + CurrentPart + "_s" + Step_Part);
                            Game_Control.GC.Button_Break.GetComponent<BoxCollider>().enabled = true;
                            Game_Control.GC.Button_OpenPanel_Upgrade.GetComponent<BoxCollider>().enabled = true;
                            Game_Control.GC.Button_Break.GetComponent<UISprite>().spriteName = "Button_1";
                            Game_Control.GC.Button_OpenPanel_Upgrade.GetComponent<UISprite>().spriteName = "Button_1";
                            ObscuredPrefs.SetInt("CurrentPart", 7);
                            Tutorial_Panel.GetComponent<BoxCollider>().enabled = true;
                            Step_Part += 1;
                            break;
                        default:
                            Text_story_blacksmith.text = Localization.Get("Text_Quest_loc_p" + CurrentPart + "_s" + Step_Part);
                            if (Part_value_step[5] > Step_Part)
                            {
                                Step_Part += 1;
                            }
                            else
                            {
                                // When part 6 ends, new crafting and monster tapping return and
                                // the panel closes. There is no recursive call, so part 7 starts
                                // on a later NextStep.
                                Button_newCraft.enabled = true;
                                NGUITools.SetActive(Control_Click.CC.Monster_Click_Button, true);
                                NGUITools.SetActive(Tutorial_Panel, false);
                                CurrentPart = 7;
                                ObscuredPrefs.SetInt("CurrentPart", 7);
                                Step_Part = 0;
                                timer_skip_step = 0;
                            }
                            break;
                    }
                    break;
                case 7:
                    switch (Step_Part)
                    {
                        case 0:
                            // Part 7 uses a one-second cooldown. It holds
                            // Control_Click.pause_agress true while the panel is up and saves part
                            // 8 as soon as the part starts.
                            timer_skip_step = 1;
                            NGUITools.SetActive(Game_Control.GC.tut_3, false);
                            Control_Click.pause_agress = true;
                            NGUITools.SetActive(Tutorial_Panel, true);
                            Game_Control.GC.tut_2.GetComponent<Animation>().Play();
                            Text_story_left.text = Localization.Get("Text_Quest_loc_p" + CurrentPart + "_s" + Step_Part);
                            ObscuredPrefs.SetInt("CurrentPart", 8);
                            Step_Part += 1;
                            break;
                        default:
                            timer_skip_step = 1;
                            if (Part_value_step[6] > Step_Part)
                            {
                                Text_story_left.text = Localization.Get("Text_Quest_loc_p" + CurrentPart + "_s" + Step_Part);
                                Step_Part += 1;
                            }
                            else
                            {
                                // Last step: releases pause_agress and closes the panel after the
                                // exit animation. Prefs already hold 8.
                                Game_Control.GC.tut_2.GetComponent<Animation>().Play("Tut_Up_Right_down");
                                Control_Click.pause_agress = false;
                                Invoke("Disable_Tutorial_Panel", 0.35f);
                                CurrentPart = 8;
                                Step_Part = 0;
                                timer_skip_step = 0;
                            }
                            break;
                    }
                    break;
                case 8:
                    // Part 8 has no step switch, so every call reruns this setup, saves part 9,
                    // then applies the step-limit check.
                    timer_skip_step = 1;
                    // Resets the boss timer label to a fixed text.
                    Control_Click.CC.Text_Timer_Boss.text = "30.0 сек";
                    NGUITools.SetActive(Game_Control.GC.tut_3, false);
                    Control_Click.pause_agress = true;
                    NGUITools.SetActive(Tutorial_Panel, true);
                    Game_Control.GC.tut_2.GetComponent<Animation>().Play();
                    Text_story_left.text = Localization.Get("Text_Quest_loc_p" + CurrentPart + "_s" + Step_Part);
                    ObscuredPrefs.SetInt("CurrentPart", 9);
                    if (Part_value_step[7] > Step_Part)
                    {
                        Text_story_left.text = Localization.Get("Text_Quest_loc_p" + CurrentPart + "_s" + Step_Part);
                        Step_Part += 1;
                    }
                    else
                    {
                        Game_Control.GC.tut_2.GetComponent<Animation>().Play("Tut_Up_Right_down");
                        Control_Click.pause_agress = false;
                        Invoke("Disable_Tutorial_Panel", 0.35f);
                        CurrentPart = 9;
                        Step_Part = 0;
                        timer_skip_step = 0;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Stores the entered name in Game_Control and prefs, shows it after level 1 in the level
    /// label, and closes the panel. It writes a greeting, the name and the current step's text to
    /// the right label. The flag then sends the forced NextStep into the left-text branch, so the
    /// right text stays.
    /// </summary>
    public void SaveName()
    {
        Game_Control.PlayerName = Text_Input_Name.text;
        ObscuredPrefs.SetString("PlayerName", Game_Control.PlayerName);
        Game_Control.GC.Text_Level_And_Name.text = "1" + " - " + Text_Input_Name.text;
        NGUITools.SetActive(Panel_EnterName, false);
        Text_story_right.text = Localization.Get("Text_Quest_loc_p1_s_name") + Text_Input_Name.text + Localization.Get("Text_Quest_loc_p" + CurrentPart + "_s" + Step_Part);
        skip_text_right = true;
        timer_skip_step = 0;
        NextStep();
    }
    public void EnebleColliderCloseInventory()
    {

    }
    /// <summary>
    /// Invoked 0.45 s after part 6 starts.
    /// </summary>
    public void Enable_Inventory()
    {
        Button_Open_Inventory.GetComponent<BoxCollider>().enabled = true;
    }
    /// <summary>
    /// Invoked from part 5 step 8: shows the done-craft button as active and lets it take taps.
    /// </summary>
    public void Enable_GetCraft_DoneCraft()
    {
        Button_GetCraft_DoneCraft.spriteName = "Button_1";
        Button_GetCraft_DoneCraft.GetComponent<BoxCollider>().enabled = true;
    }

    /// <summary>
    /// Invoke targets that each play one character's default animation. NextStep calls them by name
    /// string, so renaming them breaks those calls silently.
    /// </summary>
    public void ShowPers_Left()
    {
        Game_Control.GC.tut_2.GetComponent<Animation>().Play();
    }
    public void ShowPers_Right()
    {
        Game_Control.GC.tut_1.GetComponent<Animation>().Play();
    }
    public void ShowTut_3_Left()
    {
        Game_Control.GC.tut_3.GetComponent<Animation>().Play();
    }

    /// <summary>
    /// Invoked from part 4 step 7: resets the craft amount to 1 in Craft_Control and in its label,
    /// activates the start button and sets the ready flag.
    /// </summary>
    public void EnableColliderCreate()
    {
        Craft_Control.Value_toCraft = 1;
        Game_Control.GC.Text_ValueToCraft.text = "1";
        Button_Start_Craft.GetComponent<UISprite>().spriteName = "Button_1";
        Button_Start_Craft.enabled = true;
        button_start_craft_ready = true;
    }
    /// <summary>
    /// Invoked 0.45 s into part 4 step 1.
    /// </summary>
    public void EnableColliderOpen_Craft()
    {
        Button_newCraft.GetComponent<BoxCollider>().enabled = true;
    }
    public void EnableColliderDone_Craft()
    {
        Button_DoneCraft.GetComponent<BoxCollider>().enabled = true;
    }
    /// <summary>
    /// Invoked after exit animations: clears skip_text_left, hides the panel and shows the monster
    /// tap button again.
    /// </summary>
    public void Disable_Tutorial_Panel()
    {
        skip_text_left = false;
        NGUITools.SetActive(Tutorial_Panel, false);
        NGUITools.SetActive(Control_Click.CC.Monster_Click_Button, true);
    }

    /// <summary>
    /// Keeps the name OK button in line with the name's length. Under 3 characters it gets the
    /// inactive sprite and no collider; otherwise it is active. For example, "ab" disables it and
    /// "abc" enables it. The sprite name acts as the state, so a change only happens on a
    /// transition, and any other sprite is left alone.
    /// </summary>
    public void CheckLenghtName()
    {
        if (Text_Input_Name.text.Length < 3)
        {
            if (Button_Ok_Name.spriteName == "Button_1")
            {
                Button_Ok_Name.spriteName = "Innactive_Button_1";
                Button_Ok_Name.GetComponent<BoxCollider>().enabled = false;
            }
        }
        else
        {
            if (Button_Ok_Name.spriteName == "Innactive_Button_1")
            {
                Button_Ok_Name.spriteName = "Button_1";
                Button_Ok_Name.GetComponent<BoxCollider>().enabled = true;
            }
        }
    }
}
