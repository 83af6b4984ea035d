/*
 * Awake makes sure ObscuredPrefs has a lasting encryption key before anything else reads prefs.
 * Start then sets the frame rate, resolves the UI language and loads scene 1.
 */
using System;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class LoadLevel : MonoBehaviour {
	public static ObscuredString KeySave;

	void Awake () {
		KeySave = ObscuredPrefs.GetString("NewKey");
		// With no stored key, four random bytes become a signed int written as decimal text. That
		// text is saved and installed as the CryptoKey for all later reads and writes.
		if (string.IsNullOrEmpty(KeySave))
		{
			byte[] keyBytes = new byte[4];
			using (var rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
			{
				rng.GetBytes(keyBytes);
			}
			string Key = BitConverter.ToInt32(keyBytes, 0).ToString();
			ObscuredPrefs.SetString("NewKey", Key);
			ObscuredPrefs.CryptoKey = Key;
		}
		else
		{
			ObscuredPrefs.CryptoKey = KeySave;
		}
	}

	// Use this for initialization
	void Start () {
		Resources.UnloadUnusedAssets();
		Go ();
	}
	
	public void Go () {
		Application.targetFrameRate = 60;
		/* ================ЯЗЫК================ */
		Game_Control.LanguageSelected = ObscuredPrefs.GetBool ("Language_Selected", false);
		// Если не был выбран
		if (!Game_Control.LanguageSelected)
		{
			// Выбираем, если русский
			if (Application.systemLanguage.ToString () == "Russian")
			{
				Localization.language = "Russian";
			}
			else
			{
				Localization.language = "English";
			}
			// Запоминаем
			Game_Control.LanguageSelected = true;
			// Once this flag is stored, later launches take the else branch and restore the saved
			// language instead of checking the system language.
			ObscuredPrefs.SetBool ("Language_Selected", true);
			ObscuredPrefs.SetString ("Language", Localization.language);
		}
		else
		{
			Localization.language = ObscuredPrefs.GetString("Language", "English");
		}
		Application.LoadLevel (1);
	}
}
