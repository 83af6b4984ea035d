/*
 * Each method opens one hard-coded store or community page through Application.OpenURL when a UI
 * button calls it.
 */
using UnityEngine;

public class Link : MonoBehaviour {
	public void OpenURL_SpeedClicker() {
		Application.OpenURL ("market://details?id=com.ElsaRex.Click");
	}

	public void OpenURL_FantasyClicker() {
		Application.OpenURL ("market://details?id=com.ElsaRex.Fantasyclicker");
	}

	public void OpenURL_GalaxyWarClicker() {
		Application.OpenURL ("market://details?id=com.elsarex.galaxywarclicker");
	}

	public void VK_Group() {
		Application.OpenURL ("https://community.example/group");
	}

	public void VK_Author() {
		Application.OpenURL ("https://community.example/author");
	}

	public void Otziv_now() {
		Application.OpenURL ("market://details?id=com.ElsaRex.tapcraft");
	}
}
