using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class ResetGame : MonoBehaviour {
	/// <summary>
	/// Deletes every ObscuredPrefs entry and then reloads the "Main" scene.
	/// </summary>
	public void Reset () {
		ObscuredPrefs.DeleteAll ();
		Application.LoadLevel("Main");
	}
}
