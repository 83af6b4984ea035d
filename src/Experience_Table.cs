using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Experience_Table : MonoBehaviour
{
   
    public static ObscuredDouble[] Material_for_break = new ObscuredDouble[22];
    public static ObscuredDouble[] Cost_Craft = new ObscuredDouble[22];
    public static ObscuredString[] Cost_Craft_String = new ObscuredString[22];
    /// <summary>
    /// The tables are 1-based: indexes 0 and 21 are never set. Each Awake rewrites the same values.
    /// </summary>
    void Awake()
    {
        // Costs grow by 20 per tier for tiers 2 to 7 and 10, and by 200 for tiers 8, 9 and 11 to
        // 20. E.g. 320000000 becomes 64000000000.
        Cost_Craft_String[1] = (ObscuredString)"5";
        Cost_Craft_String[2] = (ObscuredString)"100";
        Cost_Craft_String[3] = (ObscuredString)"2000";
        Cost_Craft_String[4] = (ObscuredString)"40000";
        Cost_Craft_String[5] = (ObscuredString)"800000";
        Cost_Craft_String[6] = (ObscuredString)"16000000";
        Cost_Craft_String[7] = (ObscuredString)"320000000";
        Cost_Craft_String[8] = (ObscuredString)"64000000000";
        Cost_Craft_String[9] = (ObscuredString)"12800000000000";
        Cost_Craft_String[10] = (ObscuredString)"256000000000000";
        Cost_Craft_String[11] = (ObscuredString)"51200000000000000";
        Cost_Craft_String[12] = (ObscuredString)"10240000000000000000";
        Cost_Craft_String[13] = (ObscuredString)"2048000000000000000000";
        Cost_Craft_String[14] = (ObscuredString)"409600000000000000000000";
        Cost_Craft_String[15] = (ObscuredString)"81920000000000000000000000";
        Cost_Craft_String[16] = (ObscuredString)"16384000000000000000000000000";
        Cost_Craft_String[17] = (ObscuredString)"3276800000000000000000000000000";
        Cost_Craft_String[18] = (ObscuredString)"655360000000000000000000000000000";
        Cost_Craft_String[19] = (ObscuredString)"131072000000000000000000000000000000";
        Cost_Craft_String[20] = (ObscuredString)"26214400000000000000000000000000000000";

        Cost_Craft[1] = System.Convert.ToDouble(Cost_Craft_String[1]);
        Cost_Craft[2] = System.Convert.ToDouble(Cost_Craft_String[2]);
        Cost_Craft[3] = System.Convert.ToDouble(Cost_Craft_String[3]);
        Cost_Craft[4] = System.Convert.ToDouble(Cost_Craft_String[4]);
        Cost_Craft[5] = System.Convert.ToDouble(Cost_Craft_String[5]);
        Cost_Craft[6] = System.Convert.ToDouble(Cost_Craft_String[6]);
        Cost_Craft[7] = System.Convert.ToDouble(Cost_Craft_String[7]);
        Cost_Craft[8] = System.Convert.ToDouble(Cost_Craft_String[8]);
        Cost_Craft[9] = System.Convert.ToDouble(Cost_Craft_String[9]);
        Cost_Craft[10] = System.Convert.ToDouble(Cost_Craft_String[10]);
        Cost_Craft[11] = System.Convert.ToDouble(Cost_Craft_String[11]);
        Cost_Craft[12] = System.Convert.ToDouble(Cost_Craft_String[12]);
        Cost_Craft[13] = System.Convert.ToDouble(Cost_Craft_String[13]);
        Cost_Craft[14] = System.Convert.ToDouble(Cost_Craft_String[14]);
        Cost_Craft[15] = System.Convert.ToDouble(Cost_Craft_String[15]);
        Cost_Craft[16] = System.Convert.ToDouble(Cost_Craft_String[16]);
        Cost_Craft[17] = System.Convert.ToDouble(Cost_Craft_String[17]);
        Cost_Craft[18] = System.Convert.ToDouble(Cost_Craft_String[18]);
        Cost_Craft[19] = System.Convert.ToDouble(Cost_Craft_String[19]);
        Cost_Craft[20] = System.Convert.ToDouble(Cost_Craft_String[20]);
        // Material gained per tier. Tier 20 (2500000000) is past the int range but is held exactly
        // as a double.
        Material_for_break[1] = (ObscuredDouble)100;
        Material_for_break[2] = (ObscuredDouble)500;
        Material_for_break[3] = (ObscuredDouble)1000;
        Material_for_break[4] = (ObscuredDouble)2500;
        Material_for_break[5] = (ObscuredDouble)5000;
        Material_for_break[6] = (ObscuredDouble)10000;
        Material_for_break[7] = (ObscuredDouble)25000;
        Material_for_break[8] = (ObscuredDouble)50000;
        Material_for_break[9] = (ObscuredDouble)100000;
        Material_for_break[10] = (ObscuredDouble)500000;
        Material_for_break[11] = (ObscuredDouble)1000000;
        Material_for_break[12] = (ObscuredDouble)5000000;
        Material_for_break[13] = (ObscuredDouble)10000000;
        Material_for_break[14] = (ObscuredDouble)50000000;
        Material_for_break[15] = (ObscuredDouble)100000000;
        Material_for_break[16] = (ObscuredDouble)500000000;
        Material_for_break[17] = (ObscuredDouble)1000000000;
        Material_for_break[18] = (ObscuredDouble)1500000000;
        Material_for_break[19] = (ObscuredDouble)2000000000;
        Material_for_break[20] = (ObscuredDouble)2500000000;
    }
}
