// The example: plays Unity's part for the game. It builds the scenes, runs the frame loop and turns
// typed commands into taps, button presses, keys and waiting; after each command it prints every
// shown label whose text changed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;

public static class Program
{
	static Dictionary<UILabel, string> shown = new Dictionary<UILabel, string>();
	static string fps = "";

	/// <summary>What an input's change is bound to.</summary>
	static readonly Dictionary<string, string> InputChange = new Dictionary<string, string> { { "Text_Input_Name", "CheckLenghtName" } };

	/// <summary>What else a button's press calls: the windows that pause the fight open and close with RootOpen and RootClose.</summary>
	static readonly Dictionary<string, string> AlsoBound = new Dictionary<string, string>
	{
		{ "Button_NewCraft OpenPanel", "RootOpen" }, { "Button_Open_Inventory OpenPanel", "RootOpen" }, { "Button_Close_Craft ClosePanel", "RootClose" },
		{ "Button_Close_Inventory ClosePanel", "RootClose" }, { "Button_Exit_No ClosePanel", "RootClose" }, { "Button_Close_Otziv ClosePanel", "RootClose" },
	};

	public static int Main()
	{
		Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
		Console.OutputEncoding = System.Text.Encoding.UTF8;
		Scenes.Register();
		Engine.LoadScene(0);
		Engine.Frame();
		Report();
		string line;
		while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			Run(line);
			Report();
		}
		PlayerPrefs.Save();
		return 0;
	}

	static void Run(string line)
	{
		string[] words = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		GameObject target = words.Length > 1 ? Engine.Find(words[1]) : null;
		switch (words[0])
		{
			case "wait":
				double seconds;
				if (words.Length < 2 || !double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) break;
				Engine.Run(seconds);
				return;
			case "quit":
				Engine.quitRequested = true;
				return;
			case "key":
				KeyCode key;
				if (words.Length < 2 || !Enum.TryParse(words[1], out key)) break;
				Input.ReleaseKey(key);
				Engine.Frame();
				return;
			case "show":
				Show(words.Length > 1 ? words[1] : null);
				return;
		}
		if (target == null || words.Length < 3 && words[0] != "tap")
		{
			Console.WriteLine("? " + line);
			return;
		}
		switch (words[0])
		{
			case "tap":
				Vector3 p = target.transform.position;
				Input.AddTouch(new Vector2(p.x, p.y));
				break;
			case "click":
				BoxCollider box = target.GetComponent<BoxCollider>();
				if (!target.activeInHierarchy || box != null && (!box.enabled || Covered(target, box)))
				{
					Console.WriteLine(words[1] + " is not pressable");
					return;
				}
				// A button calls the method on its own behaviours, else on the behaviour it is bound to.
				if (!target.Components.OfType<MonoBehaviour>().ToList().Aggregate(false, (done, b) => Engine.Call(b, words[2]) || done))
				{
					MonoBehaviour bound = Engine.Objects.SelectMany(o => o.Components.OfType<MonoBehaviour>())
						.FirstOrDefault(b => b.GetType().GetMethod(words[2], Type.EmptyTypes) != null);
					if (bound == null || !Engine.Call(bound, words[2])) Console.WriteLine("? " + line);
				}
				string also;
				if (AlsoBound.TryGetValue(words[1] + " " + words[2], out also)) target.Components.OfType<MonoBehaviour>().ToList().ForEach(b => Engine.Call(b, also));
				break;
			case "type":
				if (target.GetComponent<UILabel>() == null)
				{
					Console.WriteLine("? " + line);
					return;
				}
				target.GetComponent<UILabel>().text = words[2];
				string change;
				if (InputChange.TryGetValue(words[1], out change)) Engine.Call(Engine.Find("Tutorial_Control").GetComponent<Tutorial_Control>(), change);
				break;
			default:
				Console.WriteLine("? " + line);
				return;
		}
		Engine.Frame();
	}

	/// <summary>Whether a collider lies in front of the object's own, as the tutorial panel, the death screen and the lock do.</summary>
	static bool Covered(GameObject target, BoxCollider box)
	{
		RaycastHit hit;
		Vector3 p = target.transform.position + box.center;
		return Physics.Raycast(new Ray(p), out hit) && hit.point.z < p.z;
	}

	static IEnumerable<UILabel> Labels()
	{
		return Engine.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<UILabel>()).Where(l => l != null && l.text.Length > 0);
	}

	/// <summary>Prints each shown label whose text changed since the last command.</summary>
	static void Report()
	{
		Dictionary<UILabel, string> now = Labels().ToDictionary(l => l, l => l.text);
		foreach (KeyValuePair<UILabel, string> label in now)
		{
			string before;
			if (!shown.TryGetValue(label.Key, out before) || before != label.Value) Console.WriteLine(label.Key.name + ": " + label.Value);
		}
		shown = now;
		string gui = string.Join(" ", GUI.labels);
		if (gui != fps && gui.Length > 0) Console.WriteLine("GUI: " + gui);
		fps = gui;
	}

	static void Show(string name)
	{
		if (name == null)
		{
			foreach (UILabel label in Labels()) Console.WriteLine(label.name + ": " + label.text);
			if (GUI.labels.Count > 0) Console.WriteLine("GUI: " + string.Join(" ", GUI.labels));
			return;
		}
		GameObject go = Engine.Find(name);
		if (go == null)
		{
			Console.WriteLine(name + ": none");
			return;
		}
		UILabel text = go.GetComponent<UILabel>();
		UISlider slider = go.GetComponent<UISlider>();
		Console.WriteLine(name + ": " + (go.activeInHierarchy ? "shown" : "hidden")
			+ (go.GetComponent<BoxCollider>().enabled ? "" : ", not pressable")
			+ (text != null ? ", text \"" + text.text + "\"" : "")
			+ ", sprite " + go.GetComponent<UISprite>().spriteName + ", colour " + go.GetComponent<UISprite>().color
			+ (text != null ? ", text colour " + text.color : "")
			+ (slider != null ? ", value " + slider.value.ToString("0.###") : ""));
	}
}
