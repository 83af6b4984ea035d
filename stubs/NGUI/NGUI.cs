// Stand-in for the NGUI interface kit: widgets hold their values; nothing is drawn.
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color { get; set; } = Color.white;
	public int width { get; set; }
	public int depth { get; set; }

	/// <summary>
	/// Empty in this stub; in NGUI it tells the widget's panel that the widget changed so its
	/// geometry is rebuilt.
	/// </summary>
	public void MarkAsChanged() { }
}

public class UILabel : UIWidget
{
	public string text { get; set; } = "";
}

public class UISprite : UIWidget
{
	public string spriteName { get; set; } = "";
	public bool applyGradient { get; set; }
	public Color gradientBottom { get; set; }
}

public class UISlider : MonoBehaviour
{
	public float value { get; set; }
}

public class UIGrid : MonoBehaviour
{
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state) { go.SetActive(state); }

	public static void Destroy(Object target) { Engine.Destroy(target); }
}

/// <summary>Reads Resources/Localization.csv: a KEY column, then one column per language.</summary>
public static class Localization
{
	static Dictionary<string, string[]> table;
	static string[] languages;

	public static string language { get; set; } = "English";

	static void Read()
	{
		table = new Dictionary<string, string[]>();
		string path = Path.Combine(System.AppContext.BaseDirectory, "Resources", "Localization.csv");
		List<string[]> rows = ParseCsv(File.ReadAllText(path));
		languages = rows[0];
		for (int i = 1; i < rows.Count; i++)
		{
			if (rows[i].Length > 0 && rows[i][0].Length > 0) table[rows[i][0]] = rows[i];
		}
	}

	public static string Get(string key)
	{
		if (table == null) Read();
		string[] row;
		int column = System.Array.IndexOf(languages, language);
		if (key != null && table.TryGetValue(key, out row) && column > 0 && column < row.Length)
		{
			return row[column].Replace("\\n", "\n");
		}
		return key;
	}

	static List<string[]> ParseCsv(string text)
	{
		List<string[]> rows = new List<string[]>();
		List<string> fields = new List<string>();
		StringBuilder field = new StringBuilder();
		bool quoted = false;
		for (int i = 0; i < text.Length; i++)
		{
			char c = text[i];
			if (quoted)
			{
				if (c == '"' && i + 1 < text.Length && text[i + 1] == '"') { field.Append('"'); i++; }
				else if (c == '"') quoted = false;
				else field.Append(c);
			}
			else if (c == '"') quoted = true;
			else if (c == ',') { fields.Add(field.ToString()); field.Clear(); }
			else if (c == '\n' || c == '\r')
			{
				if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n') i++;
				fields.Add(field.ToString());
				field.Clear();
				rows.Add(fields.ToArray());
				fields.Clear();
			}
			else field.Append(c);
		}
		if (field.Length > 0 || fields.Count > 0)
		{
			fields.Add(field.ToString());
			rows.Add(fields.ToArray());
		}
		return rows;
	}
}
