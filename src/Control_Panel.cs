/*
 * Opens and closes the UI panel held in Target, and runs extra setup chosen by this button's
 * GameObject name: finishing a craft, opening the craft window, the break/upgrade panel or the
 * inventory. It records open panels in two static slots on Control_Click. OpenPanel fills slot 1
 * first, then slot 2, and ClosePanel clears slot 2 before slot 1, so a close always releases the
 * most recent slot. A hidden panel is both deactivated and moved far off screen. RootOpen and
 * RootClose set and clear a shared pause flag.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Control_Panel : MonoBehaviour
{

    public GameObject Target;
    public Tab_Select Target_Tab;
    /// <summary>
    /// Shared by every instance; the craft and inventory branches move Target here after the
    /// generic reset to zero.
    /// </summary>
    public static Vector3 position_window_open = new Vector3(10, 0, 0);
    public static Vector3 position_window_close = new Vector3(-5000, -5000, 0);

    //mở tấm này ra
    public void OpenPanel()
    {
        // With both slots already filled, a further open overwrites slot 2 and the earlier panel
        // in it is no longer tracked.
        if (Control_Click.openedPanel_1 == null)
            Control_Click.openedPanel_1 = Target;
        else Control_Click.openedPanel_2 = Target;
        // Every opened panel starts at the origin; only the craft and inventory branches then move
        // it again.
        Target.transform.localPosition = Vector3.zero;
        NGUITools.SetActive(Target, true);
        //nếu là hoàn thành chế tạo
        if (name == "Button_DoneCraft")
        {
            //nếu tutorial chưa ở bước làm xong chế, thì làm luôn, ko cần click làm xong chế
            if (Tutorial_Control.CurrentPart != Tutorial_Control.Tutorial.Select_Recipe_Done_Craft)
            {
                // Outside the done-craft tutorial step, the craft completes at once and its button
                // is hidden.
                Control_Click.CC.CompleteCraft();
                NGUITools.SetActive(Control_Click.CC.Button_DoneCraft, false);
            }
            else
            {
                // In this branch the step check always holds, so timer_skip_step alone decides;
                // while it is zero or above, the click only shows the panel.
                if (Tutorial_Control.CurrentPart == Tutorial_Control.Tutorial.Select_Recipe_Done_Craft && Tutorial_Control.timer_skip_step < 0)
                {
                    Control_Click.CC.CompleteCraft();
                    NGUITools.SetActive(Control_Click.CC.Button_DoneCraft, false);
                    //chỉ hiện ra nút, ko tương tác được
                    Tutorial_Control.Step_Part = Tutorial_Control.Tutorial.Click_Open_Recipe;
                    Tutorial_Control.TC.NextStep();
                    Tutorial_Control.TC.Button_GetCraft_DoneCraft.spriteName ="Innactive_Button_1";
                    Tutorial_Control.TC.Button_GetCraft_DoneCraft.GetComponent<BoxCollider>().enabled = false;
                }
            }
            //nếu là mở chế tạo trang bị
        }
        else
        {
            if (name == "Button_NewCraft")
            {
                //tutorial, hiện ô chọn kho chứa
                if (Tutorial_Control.CurrentPart == Tutorial_Control.Tutorial.Click_Open_Recipe && Tutorial_Control.timer_skip_step < 0)
                {
                    Tutorial_Control.TC.NextStep();
                }
                Target.transform.localPosition = position_window_open;
                if (Game_Control.GC.LastSelected != null)
                    Game_Control.GC.LastSelected.SelectRare();
                Game_Control.GC.Text_Craft_Warehouse_check.text = Game_Control.Warehouse_Have + " / " + Game_Control.Warehouse_Max;
                // At 50 of 50 slots the count turns light red; at 49 of 50 it stays white.
                if (Game_Control.Warehouse_Have >= Game_Control.Warehouse_Max)
                {
                    Game_Control.GC.Text_Craft_Warehouse_check.color = new Color(1f, 0.4f, 0.4f);
                }
                else
                {
                    Game_Control.GC.Text_Craft_Warehouse_check.color = Color.white;
                }
                System.GC.Collect();
                //nếu là mở tấm hủy trang bị hoặc mở tấm nâng cấp
            }
            else
            {
                if (name == "Button_Break_Item" || name == "Button_OpenPanel_Upgrade")
                {
                    Game_Control.GC.CalculateHowManyAddMaterialForBreak();
                    //nếu là mở tấm túi đồi
                }
                else
                {
                    if (name == "Button_Open_Inventory")
                    {
                        //neu tutorial chỉ mở túi là xong
                        if (Tutorial_Control.CurrentPart == Tutorial_Control.Tutorial.Click_Open_Inventory)
                        {
                            Tutorial_Control.TC.NextStep();
						}
                        // The Unequip button's sprite is only updated when the selected item is
                        // equipped, and shows the inactive sprite while the warehouse is full.
                        if(Item.SelectedItem != null && Item.SelectedItem.isEquiped)
						{
							if(Game_Control.Warehouse_Have >= Game_Control.Warehouse_Max)
                    		{
                        		Game_Control.GC.Button_Unequip.GetComponent<UISprite>().spriteName="Innactive_Button_1";
                    		}
		                    else
		                    {
		                        Game_Control.GC.Button_Unequip.GetComponent<UISprite>().spriteName="Button_1";
		                    }
						}

                        // The "{0:#0}" format drops decimals with rounding, so a current HP of
                        // 12.6 shows as 13.
                        Game_Control.GC.Text_Stat_HP.text = Localization.Get("hp_full") + "[00FF00FF]" + string.Format("{0:#0}", Game_Control.Player_HP_Current) + " / " + Game_Control.Player_HP_Max;
                        Target.transform.localPosition = position_window_open;
                        // If the level-up info is showing, it is hidden and Target_Tab is clicked
                        // to refresh the panel's tab.
                        if (Game_Control.GC.Info_Lvl_Up.activeSelf)
                        {
                            NGUITools.SetActive(Game_Control.GC.Info_Lvl_Up, false);
                            Target_Tab.ClickTab();
                        }
                        System.GC.Collect();
                    }
                }
            }
        }
    }
    //đóng tấm này
    public void ClosePanel()
    {
        // Clears slot 2 first, undoing the last OpenPanel.
        if (Control_Click.openedPanel_2 != null)
            Control_Click.openedPanel_2 = null;
        else Control_Click.openedPanel_1 = null;
        NGUITools.SetActive(Target, false);
        Target.transform.localPosition = position_window_close;
        //nếu đang là ở tấm chờ chế tạo đồ
        if (name == "Button_GetCraft_DoneCraft")
        {
            // Closing the get-craft panel loads an interstitial ad and, during the done-craft
            // tutorial step, advances the tutorial.
            GoogleMobileAd.LoadInterstitialAd();
            if (Tutorial_Control.CurrentPart == Tutorial_Control.Tutorial.Select_Recipe_Done_Craft)
            {
                Tutorial_Control.TC.NextStep();
            }
        }
    }

    public void RootOpen()
    {
        // Sets the static pause_agress flag on Control_Click; RootClose clears it again.
        Control_Click.pause_agress = true;
    }

    public void RootClose()
    {
        Control_Click.pause_agress = false;
    }
}
