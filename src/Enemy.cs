/*
 * Prepares a monster for combat. SelectMonster publishes its name and animators through the static
 * fields of Game_Control and Control_Click, loads health for the current location from EnemyStat,
 * and shows the shortened health through DoubleToText.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System;


public class Enemy : MonoBehaviour
{
    public ObscuredString   NameMonster;
    public ObscuredDouble    CurrentHP;
    public ObscuredDouble    MaxHP;
    public ObscuredDouble    Money;
    public double    Copy_CurrentHP_ForText;
    public UILabel      NameEnemy;
    public Animator     anim;
    public Transform Shadow ;
    public AudioClip Dead;
    public AudioClip Attack;
    public ObscuredFloat timeStartAudioDead;
    public ObscuredFloat timerStartAudioAttack;
    public AudioSource AS;
    public ObscuredBool isTreasure;
    public void SelectMonster()
    {
        Game_Control.CurrentMonsterName=NameMonster;
        Control_Click.timer_aggres = 3f;
        Control_Click.animEnemy = GetComponent<Animator>();
        Control_Click.animEnemy_shadow = Shadow.GetComponent<Animator>();
        NameEnemy.text = Localization.Get(NameMonster);
        // CurrentLocation is 1-based and must stay within 1..2000 to index EnemyStat.HP. Current
        // and max health start equal.
        CurrentHP = MaxHP= Convert.ToDouble(EnemyStat.HP[Game_Control.CurrentLocation-1]);
        Control_Click.CopyHPForText = CurrentHP;
        // Health is rounded up before it is shortened, and the localized "hp" word is appended
        // after it.
        Control_Click.CC.Text_Enemy_HP.text = string.Format("{0:#,###0}",DoubleToText.CheckNumber(Math.Ceiling(Control_Click.CopyHPForText))) + Localization.Get("hp");
    }
}
