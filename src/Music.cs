/*
 * Plays randomly chosen background tracks and keeps the music and sound toggles in step with their
 * button sprites and stored preferences. Awake loads both flags from ObscuredPrefs into
 * Game_Control. Update starts a new clip whenever music is on and the source has stopped. The On
 * and Off methods change the flags that Update reads.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class Music : MonoBehaviour {
	public AudioClip[] Music_List;
	public AudioClip LastMusic;
	public AudioClip Playnow;
	public AudioSource AS;

	public UISprite Button_Music_On;
	public UISprite Button_Music_Off;
	public UISprite Button_Sound_On;
	public UISprite Button_Sound_Off;

	void Awake () {
		/* Проверяем установленную музыку, если выключена, то меняем вид кнопки */
		Game_Control.Music = ObscuredPrefs.GetBool ("Music", true);
		Game_Control.Sound = ObscuredPrefs.GetBool ("Sound", true);
		// Проверяем музыку
		if (Game_Control.Music)
		{
			Music_On ();
		}
		else
		{
			// Music_Off acts only while the flag is true, and the flag was just loaded as false,
			// so the sprites are set here directly.
			Music_Off ();
			Button_Music_On.spriteName = "Button_1";
			Button_Music_Off.spriteName = "Button_2";
		}
		// Проверяем звук
		if (Game_Control.Sound)
		{
			Sound_On ();
		}
		else
		{
			Sound_Off ();
			Button_Sound_On.spriteName = "Button_1";
			Button_Sound_Off.spriteName = "Button_2";
		}
	}

	void Update () {
		if (Game_Control.Music && !(AS.isPlaying)) 
		{
			if (LastMusic != null)
			{
				LastMusic = Playnow;
			}
			Playnow = Music_List [Random.Range(0,Music_List.Length)];
			
			// Picks again until the track differs from LastMusic, so the same track is not played
			// twice in a row.
			while (Playnow == LastMusic)
			{
				Playnow = Music_List [Random.Range(0,Music_List.Length)];
			}
			AS.clip = Playnow;
			AS.Play();
			LastMusic = Playnow;
		}
	}
	
	public void Music_On() {
		if (!Game_Control.Music)
		{
			Button_Music_On.spriteName = "Button_2";
			Button_Music_Off.spriteName = "Button_1";
			// Запоминаем новое значение
			Game_Control.Music = true;
			ObscuredPrefs.SetBool ("Music", true);
		}
	}
	
	public void Music_Off() {
		if (Game_Control.Music)
		{
			Button_Music_On.spriteName = "Button_1";
			Button_Music_Off.spriteName = "Button_2";
			// Запоминаем новое значение
			Game_Control.Music = false;
			ObscuredPrefs.SetBool ("Music", false);
			AS.Stop();
			AS.clip = null;
		}
	}
	
	public void Sound_On() {
		if (!Game_Control.Sound)
		{
			Button_Sound_On.spriteName = "Button_2";
			Button_Sound_Off.spriteName = "Button_1";
			// Запоминаем новое значение
			Game_Control.Sound = true;
			ObscuredPrefs.SetBool ("Sound", true);
		}
	}
	
	public void Sound_Off() {
		// Unlike Sound_On, this writes the sprites and the pref whether or not sound was already
		// off.
		Button_Sound_On.spriteName = "Button_1";
		Button_Sound_Off.spriteName = "Button_2";
		// Запоминаем новое значение
		Game_Control.Sound = false;
		ObscuredPrefs.SetBool ("Sound", false);
	}
}
