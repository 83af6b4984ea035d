/*
 * Applies one of three graphics presets: each method highlights its own button, stores a level (3,
 * 2 or 1) in Graphic_Game and in ObscuredPrefs under "Graphic_Game", then toggles Effects, enemy
 * shadows and Animators. Max turns everything on, Middle hides effects and shadows but keeps enemy
 * animation, and Min also stops enemy animation.
 */
using UnityEngine;
using System.Xml.Serialization;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.Advertisements;

public partial class Game_Control : MonoBehaviour
{
    public void Setting_Quality_Max()
    {
        Button_Graphic_Max.spriteName = "Button_2";
        Button_Graphic_Middle.spriteName = "Button_1";
        Button_Graphic_Min.spriteName = "Button_1";
        Graphic_Game = 3;
        ObscuredPrefs.SetInt("Graphic_Game", 3);
        NGUITools.SetActive(Effects, true);

        // Each AllEnemy entry needs a Shadow and an Animator on both objects, or the enabled
        // assignments throw.
        foreach (Enemy enemy in AllEnemy)
        {
            NGUITools.SetActive(enemy.Shadow.gameObject, true);
            enemy.GetComponent<Animator>().enabled = true;
            enemy.Shadow.GetComponent<Animator>().enabled = true;
        }

        // The current enemy is switched off and back on around showing the dragon shadow; the null
        // branch only shows the shadow.
        if (Control_Click.CurrentEnemy != null)
        {
           NGUITools.SetActive(Control_Click.CurrentEnemy.gameObject, false);
            NGUITools.SetActive(TreasureDragon.Shadow.gameObject, true);
            NGUITools.SetActive(Control_Click.CurrentEnemy.gameObject, true);
        }
        else
        {
            NGUITools.SetActive(TreasureDragon.Shadow.gameObject, true);
        }
    }

    public void Setting_Quality_Middle()
    {
        Button_Graphic_Max.spriteName = "Button_1";
        Button_Graphic_Middle.spriteName = "Button_2";
        Button_Graphic_Min.spriteName = "Button_1";
        Graphic_Game = 2;
        ObscuredPrefs.SetInt("Graphic_Game", 2);
        NGUITools.SetActive(Effects, false);

        foreach (Enemy enemy in AllEnemy)
        {
            NGUITools.SetActive(enemy.Shadow.gameObject, false);
            enemy.GetComponent<Animator>().enabled = true;
            // Middle keeps the enemy body animating while its hidden shadow's Animator stops.
            enemy.Shadow.GetComponent<Animator>().enabled = false;
        }
        NGUITools.SetActive(TreasureDragon.Shadow.gameObject, false);
    }

    public void Setting_Quality_Min()
    {
        Button_Graphic_Max.spriteName = "Button_1";
        Button_Graphic_Middle.spriteName = "Button_1";
        Button_Graphic_Min.spriteName = "Button_2";
        Graphic_Game = 1;
        ObscuredPrefs.SetInt("Graphic_Game", 1);
        NGUITools.SetActive(Effects, false);

        foreach (Enemy enemy in AllEnemy)
        {
            NGUITools.SetActive(enemy.Shadow.gameObject, false);
            // Stopping the enemy Animator is the only difference from the Middle preset.
            enemy.GetComponent<Animator>().enabled = false;
            enemy.Shadow.GetComponent<Animator>().enabled = false;
        }
        NGUITools.SetActive(TreasureDragon.Shadow.gameObject, false);
    }
}
