using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System;
public class EnemyStat : MonoBehaviour
{
    public static ObscuredString[]   HP = new ObscuredString[2000];
    public static ObscuredString[] Money = new ObscuredString[2000];

    void Awake()
    {
        // The tables are static, so building them in scene 0 leaves them filled for later scenes.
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
        HP[0] = (ObscuredString)"10";
        HP[1] = (ObscuredString)"28";
        HP[2] = (ObscuredString)"46";
        HP[3] = (ObscuredString)"71";
        HP[4] = (ObscuredString)"1056";
        HP[5] = (ObscuredString)"155";
        HP[6] = (ObscuredString)"228";
        HP[7] = (ObscuredString)"339";
        HP[8] = (ObscuredString)"510";
        HP[9] = (ObscuredString)"7772";
        HP[10] = (ObscuredString)"1200";
        HP[11] = (ObscuredString)"1870";

        Money[0] = (ObscuredString)"1";
        Money[1] = (ObscuredString)"2";
        Money[2] = (ObscuredString)"4";
        Money[3] = (ObscuredString)"5";
        Money[4] = (ObscuredString)"71";
        Money[5] = (ObscuredString)"11";
        Money[6] = (ObscuredString)"16";
        Money[7] = (ObscuredString)"23";
        Money[8] = (ObscuredString)"34";
        Money[9] = (ObscuredString)"519";
        Money[10] = (ObscuredString)"80";
        Money[11] = (ObscuredString)"125";
        double temp12 = 0;
        double temp12_2 = (double)1870;
        double temp13 = 0;
        double temp13_2 = (double)125;
        // From index 12 on, each entry is the running base times 1.42, rounded up. Every fifth
        // index (14, 19, ...) instead stores the base times 14.2, like indexes 4 and 9, while the
        // base still grows by 1.42. E.g. HP[12]=2656, HP[13]=3772, HP[14]=53563, HP[15]=7607.
        for (int i = 12; i < 2000; i++)
        {
            if(i % 5 == 4)
            {
                temp12 = Math.Ceiling(temp12_2 * 14.2f);
                HP[i] = (ObscuredString)temp12.ToString();
                temp12 = Math.Ceiling(temp12_2 * 1.42);
                temp12_2 = temp12;

                temp13 = Math.Ceiling(temp13_2 *  14.2f);
                Money[i] = (ObscuredString)temp13.ToString();
                temp13 = Math.Ceiling(temp13_2 * 1.42f);
                temp13_2 = temp13;
            }
            else
            { 
            temp12 = Math.Ceiling(temp12_2 * 1.42);
            temp12_2 = temp12;
            HP[i] = (ObscuredString)temp12.ToString();

            temp13 = Math.Ceiling(temp13_2 * 1.42f);
            temp13_2 = temp13;
            Money[i] = (ObscuredString)temp13.ToString();
            }
        }
    }
}
