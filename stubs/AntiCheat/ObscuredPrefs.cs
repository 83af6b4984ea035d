// Stand-in for the Anti-Cheat Toolkit's ObscuredPrefs: typed values kept XOR-encrypted with CryptoKey in PlayerPrefs.
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public static class ObscuredPrefs
	{
		/// <summary>The key used until one is set, the same on every launch (LoadLevel reads "NewKey" with it).</summary>
		const string DefaultCryptoKey = "e5f7b2c4";

		static string cryptoKey = DefaultCryptoKey;

		/// <summary>Setting null or "" goes back to the default key.</summary>
		public static string CryptoKey
		{
			get { return cryptoKey; }
			set { cryptoKey = string.IsNullOrEmpty(value) ? DefaultCryptoKey : value; }
		}

		const string IntTag = "int:";
		const string DoubleTag = "dbl:";
		const string BoolTag = "bol:";
		const string StringTag = "str:";

		/// <summary>XORs with the SHA-256 of CryptoKey, so keys that differ in one character share no bytes.</summary>
		static byte[] Xor(byte[] data)
		{
			byte[] key = SHA256.HashData(Encoding.UTF8.GetBytes(cryptoKey));
			byte[] result = new byte[data.Length];
			for (int i = 0; i < data.Length; i++)
			{
				result[i] = (byte)(data[i] ^ key[i % key.Length]);
			}
			return result;
		}

		static string PrefsKey(string key)
		{
			return Convert.ToBase64String(Xor(Encoding.UTF8.GetBytes(key ?? "")));
		}

		static void Write(string key, string tag, string text)
		{
			PlayerPrefs.SetString(PrefsKey(key), Convert.ToBase64String(Xor(Encoding.UTF8.GetBytes(tag + text))));
		}

		/// <summary>The stored text after the tag, or null if missing, not decryptable or of another type.</summary>
		static string Read(string key, string tag)
		{
			string prefsKey = PrefsKey(key);
			if (!PlayerPrefs.HasKey(prefsKey)) return null;
			byte[] data;
			try
			{
				data = Convert.FromBase64String(PlayerPrefs.GetString(prefsKey, ""));
			}
			catch (FormatException)
			{
				return null;
			}
			string plain = Encoding.UTF8.GetString(Xor(data));
			return plain.StartsWith(tag, StringComparison.Ordinal) ? plain.Substring(tag.Length) : null;
		}

		public static void SetInt(string key, int value)
		{
			Write(key, IntTag, value.ToString(CultureInfo.InvariantCulture));
		}

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			string text = Read(key, IntTag);
			return text != null && int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
		}

		public static void SetDouble(string key, double value)
		{
			Write(key, DoubleTag, value.ToString("R", CultureInfo.InvariantCulture));
		}

		public static double GetDouble(string key, double defaultValue)
		{
			double value;
			string text = Read(key, DoubleTag);
			return text != null && double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
		}

		public static void SetBool(string key, bool value)
		{
			Write(key, BoolTag, value ? "1" : "0");
		}

		public static bool GetBool(string key, bool defaultValue)
		{
			string text = Read(key, BoolTag);
			if (text == "1") return true;
			if (text == "0") return false;
			return defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Write(key, StringTag, value ?? "");
		}

		public static string GetString(string key)
		{
			return GetString(key, "");
		}

		public static string GetString(string key, string defaultValue)
		{
			return Read(key, StringTag) ?? defaultValue;
		}

		public static void DeleteKey(string key)
		{
			PlayerPrefs.DeleteKey(PrefsKey(key));
		}

		/// <summary>Clears all of PlayerPrefs, not only the encrypted entries.</summary>
		public static void DeleteAll()
		{
			PlayerPrefs.DeleteAll();
		}
	}
}
