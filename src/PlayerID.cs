/*
 * Gives each install a random nonzero id, stored once in ObscuredPrefs and reused later; zero
 * means none stored yet.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class PlayerID : MonoBehaviour {
	public static ObscuredInt player_id;

	void Awake () {
		player_id = ObscuredPrefs.GetInt ("ID_FLURRY", 0);
		
		if (player_id == 0) {
			player_id = Random.Range (1, int.MaxValue);
			ObscuredPrefs.SetInt ("ID_FLURRY", player_id);
		}
	}
}
