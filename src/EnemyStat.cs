/*
 * Builds the 2000-entry health and money tables that Enemy reads by location index. Awake fills
 * them only while scene 0 is loaded, and Start then frees unused assets and forces a garbage
 * collection. The entries are stored as strings.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System;
public class EnemyStat : MonoBehaviour
{
    public static ObscuredString[]   HP = new ObscuredString[2000];
    public static ObscuredString[] Money = new ObscuredString[2000];

    void Awake()
    {
        if (Application.loadedLevel == 0)
        {
            Calculate();
        }
    }
    void Start()
    {
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }
    void Calculate()
    {
        HP[0] = "10";
        HP[1] = "28";
        HP[2] = "46";
        HP[3] = "71";
        HP[4] = "1056";
        HP[5] = "155";
        HP[6] = "228";
        HP[7] = "339";
        HP[8] = "510";
        HP[9] = "7772";
        HP[10] = "1200";
        HP[11] = "1870";

        Money[0] = "1";
        Money[1] = "2";
        Money[2] = "4";
        Money[3] = "5";
        Money[4] = "71";
        Money[5] = "11";
        Money[6] = "16";
        Money[7] = "23";
        Money[8] = "34";
        Money[9] = "519";
        Money[10] = "80";
        Money[11] = "125";
        double hpBase = 1870;
        double moneyBase = 125;
        // From index 12 each base grows by 1.42, rounded up. At every index where i % 5 == 4, the
        // entry instead holds 14.2 times the current base, ten times a normal step, echoing the
        // larger fixed values at indices 4 and 9.
        for (int i = 12; i < 2000; i++)
        {
            if(i % 5 == 4)
            {
                // For example, at i = 14 with hpBase 3772 this stores 53563, then moves the base
                // to 5357, so entry 15 continues the regular curve at 7607.
                HP[i] = Math.Ceiling(hpBase * 14.2f).ToString();
                hpBase = Math.Ceiling(hpBase * 1.42);

                Money[i] = Math.Ceiling(moneyBase *  14.2f).ToString();
                moneyBase = Math.Ceiling(moneyBase * 1.42f);
            }
            else
            { 
                hpBase = Math.Ceiling(hpBase * 1.42);
                HP[i] = hpBase.ToString();

                moneyBase = Math.Ceiling(moneyBase * 1.42f);
                Money[i] = moneyBase.ToString();
            }
        }
    }
}
