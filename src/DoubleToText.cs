/*
 * Turns a double into short display text. Values under six digits are shown whole with group
 * separators; larger values keep their leading three to five digits and get a suffix from
 * m_degree. Working values sit in static fields shared by all calls.
 */
using UnityEngine;

public class DoubleToText
{
    private static string result;
    private static int degree_Char, lenght;
    private static string degree;
    /// <summary>
    /// Suffix table with 52 entries, indexed by the digit-group count minus two. For example, "k"
    /// covers 6 to 8 digits and "m" covers 9 to 11.
    /// </summary>
    static string[] m_degree = new string[]
        {
            "k","m","b","t","q","Q","s","S","O","N","d","U","D",  //1 - 13
            "k!","m!","b!","t!","q!","Q!","s!","S!","O!","N!","d!","U!","D!",  //14 - 26
            "k#","m#","b#","t#","q#","Q#","s#","S#","O#","N#","d#","U#","D#",  //27 - 39
            "k$","m$","b$","t$","q$","Q$","s$","S$","O$","N$","d$","U$","D$"  //40 - 52

        };
    public static string CheckNumber(double value)
    {
       
        result = value.ToString("F0");
        degree_Char = 0;
        lenght = 0;
        // Counts whole three-digit groups, and lenght keeps the leftover digits plus one group.
        // For example, 1234567 has 7 digits, which gives 2 groups, remainder 1 and lenght 4, so
        // the result is "1,234 k".
        degree_Char = result.Length / 3;
        if (result.Length % 3 == 0)
        {
            lenght = 3;
            
        }
        else if (result.Length % 3 == 1)
        {
            lenght = 4;
        }
        else if (result.Length % 3 == 2)
        {
            lenght = 5;
        }
        // A suffix applies only from six digits up; beyond the end of the table the suffix is "+".
        if (degree_Char > 1 && degree_Char < 108 && degree_Char - 2 < m_degree.Length)
        {
            degree = m_degree[degree_Char - 2];
        }
        else
        {
            degree = "+";
        }

        if (result.Length >= 6)
        {
           result= string.Format("{0:#,###0}", System.Convert.ToDouble(result.Substring(0, lenght))) + " " + degree;
        }
        else
        {
            // Below six digits the full number is formatted, so 12345 becomes "12,345".
            result = string.Format("{0:#,###0}", System.Convert.ToDouble(result));
        }


        return result;
    }
}
