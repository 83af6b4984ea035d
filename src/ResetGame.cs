using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class ResetGame : MonoBehaviour {
	/// <summary>
	/// Deletes every ObscuredPrefs entry but the save key, which is written back under the default
	/// key as LoadLevel reads it on the next launch, and then reloads the "Main" scene.
	/// </summary>
	public void Reset () {
		string key = ObscuredPrefs.CryptoKey;
		ObscuredPrefs.DeleteAll ();
		ObscuredPrefs.CryptoKey = "";
		ObscuredPrefs.SetString ("NewKey", key);
		ObscuredPrefs.CryptoKey = key;
		Application.LoadLevel("Main");
	}
}
