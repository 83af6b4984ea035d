/*
 * Fills static crafting tables for levels 1 to 20. Each cost is kept both as exact decimal text
 * and as a double, alongside an amount of material for breaking. Slots 0 and 21 of the 22-entry
 * arrays are never assigned and keep their defaults.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Experience_Table : MonoBehaviour
{
   
    public static ObscuredDouble[] Material_for_break = new ObscuredDouble[22];
    public static ObscuredDouble[] Cost_Craft = new ObscuredDouble[22];
    public static ObscuredString[] Cost_Craft_String = new ObscuredString[22];
    /// <summary>
    /// Runs on every Awake and writes the same values each time, so reloading leaves the tables
    /// unchanged.
    /// </summary>
    void Awake()
    {
        // Costs are written as text because most of the larger ones exceed the range of long; the
        // digits here are exact.
        Cost_Craft_String[1] = "5";
        Cost_Craft_String[2] = "100";
        Cost_Craft_String[3] = "2000";
        Cost_Craft_String[4] = "40000";
        Cost_Craft_String[5] = "800000";
        Cost_Craft_String[6] = "16000000";
        Cost_Craft_String[7] = "320000000";
        // Here the step between neighbours changes. Up to index 7 each cost is 20 times the
        // previous one; from 7 to 8 and 8 to 9 it is 200, from 9 to 10 it is 20, and from 10
        // onward it is 200.
        Cost_Craft_String[8] = "64000000000";
        Cost_Craft_String[9] = "12800000000000";
        Cost_Craft_String[10] = "256000000000000";
        Cost_Craft_String[11] = "51200000000000000";
        Cost_Craft_String[12] = "10240000000000000000";
        Cost_Craft_String[13] = "2048000000000000000000";
        Cost_Craft_String[14] = "409600000000000000000000";
        Cost_Craft_String[15] = "81920000000000000000000000";
        Cost_Craft_String[16] = "16384000000000000000000000000";
        Cost_Craft_String[17] = "3276800000000000000000000000000";
        Cost_Craft_String[18] = "655360000000000000000000000000000";
        Cost_Craft_String[19] = "131072000000000000000000000000000000";
        Cost_Craft_String[20] = "26214400000000000000000000000000000000";

        // Each double is parsed from its string, so both arrays come from one set of digits.
        // Values past 2^53, such as index 20, are held as the nearest double.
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
        // Amounts grow unevenly from level to level, by factors between 1.25 and 5.
        Material_for_break[1] = 100;
        Material_for_break[2] = 500;
        Material_for_break[3] = 1000;
        Material_for_break[4] = 2500;
        Material_for_break[5] = 5000;
        Material_for_break[6] = 10000;
        Material_for_break[7] = 25000;
        Material_for_break[8] = 50000;
        Material_for_break[9] = 100000;
        Material_for_break[10] = 500000;
        Material_for_break[11] = 1000000;
        Material_for_break[12] = 5000000;
        Material_for_break[13] = 10000000;
        Material_for_break[14] = 50000000;
        Material_for_break[15] = 100000000;
        Material_for_break[16] = 500000000;
        Material_for_break[17] = 1000000000;
        Material_for_break[18] = 1500000000;
        Material_for_break[19] = 2000000000;
        // 2500000000 exceeds the int range, which is fine because the array holds doubles.
        Material_for_break[20] = 2500000000;
    }
}
