/*
 * Shows a video ad and grants one free skill point when it is watched to the end. Update keeps the
 * ad button's sprite and collider in line with whether an ad is ready. ShowVideo registers
 * CallBack as the result handler, and CallBack rewards only a Finished result.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

public class VideoPlay : MonoBehaviour
{
    public UISprite ShowAd_Button;

    public void ShowVideo()
	{
        // If no ad is ready, the tap does nothing.
        if (Advertisement.IsReady())
        {
            var options = new ShowOptions { resultCallback = CallBack };
            Advertisement.Show(null, options);
        }
	}
    private void Update()
    {
        // The sprite name acts as the button's state, so a frame changes something only when
        // readiness flips.
        if (Advertisement.IsReady() && ShowAd_Button.spriteName == "Innactive_Button_1")
        {
            ShowAd_Button.spriteName = "Button_1";
            ShowAd_Button.GetComponent<BoxCollider>().enabled = true;
        }
        else if(!Advertisement.IsReady() && ShowAd_Button.spriteName == "Button_1")
        {
            ShowAd_Button.spriteName = "Innactive_Button_1";
            ShowAd_Button.GetComponent<BoxCollider>().enabled = false;
        }
    }
    private void CallBack(ShowResult res)
    {
        // Skipped or failed views give nothing.
        if (res == ShowResult.Finished)
        {
            Reward();
        }
    }
    /// <summary>
    /// Adds the point, saves it and refreshes the counter label. While the upgrade button shows the
    /// inactive sprite, it calls Select again on the selected skill, if one is set.
    /// </summary>
    public void Reward()
    {
        Game_Control.FreePointSkill += 1;
        ObscuredPrefs.SetInt("FreePointSkill", Game_Control.FreePointSkill);
        Game_Control.GC.Text_Free_Point_Skill.text = Localization.Get("skill_point") + "[00FF00FF]" + Game_Control.FreePointSkill;
        if (Game_Control.GC.Button_Upgrade_Skill.spriteName == "Innactive_Button_1")
        {
            if (Skills.SelectedSkill != null)
            {
                Skills.SelectedSkill.Select();
            }
        }
    }
}
