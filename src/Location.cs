using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Location : MonoBehaviour {
	public ObscuredInt NumberLoc;

	public UILabel Text_Level;

	void Start () {
	}

	/// <summary>
	/// Both branches use the same boss rule: a location number divisible by 5 is a boss needing 1
	/// kill and a timer, e.g. 10 is a boss, 7 needs 10 kills.
	/// </summary>
	public void ChangeLocation () {
		// Ignored until the tutorial reaches the AllTap part.
		if (Tutorial_Control.CurrentPart >= Tutorial_Control.Parts.AllTap) {
			// Убираем добычу сундуков
			Game_Control.CanCreateTreasure = false;
			// Если класс локации равен текущему классу
			if (NumberLoc == Game_Control.CurrentLocation)
			{
				// Если делится на 5 без остатка, значит босс, то нужно убить 1-го монстра
				if (Game_Control.CurrentLocation % 5 == 0)
				{
					Game_Control.NeedMonsterKill = 1;
					StartTimer();
				}
				else
				{
					Game_Control.NeedMonsterKill = 10;
					StopTimer();
				}
			}
			else
			{
				// Иначе выбираем новый класс локации
				Game_Control.CurrentLocation = NumberLoc;
				
				// Saved only when the location changes; choosing the current location again just
				// resets the kill count and timer.
				ObscuredPrefs.SetInt("CurrentLocation", Game_Control.CurrentLocation);
				
				// Если делится на 5 без остатка, значит босс, то нужно убить 1-го монстра
				if (Game_Control.CurrentLocation % 5 == 0)
				{
					Game_Control.NeedMonsterKill = 1;
					StartTimer();
				}
				else
				{
					Game_Control.NeedMonsterKill = 10;
					StopTimer();
				}
			}
			// Активируем проверку локаций если есть
			Game_Control.GC.LevelCheck(false);

			// Starts the respawn with a zero delay so the next enemy comes from the selected
			// location.
			if (Control_Click.CurrentEnemy != null && !Control_Click.Ressurect)
			{
				Control_Click.TimeRessurectMonster = 0;
				Control_Click.Ressurect = true;
			}
		}
	}
	
	public void StartTimer () {
		// Активируем таймер
		NGUITools.SetActive(Control_Click.CC.Timer, true);
		Control_Click.CC.Skull.SetActive(false);
		// Boss time limit in seconds.
		Game_Control.timerBoss = 30;
		Game_Control.timerBossActive = true;
	}
	
	public void StopTimer () {
		// Дезактивируем таймер
		NGUITools.SetActive(Control_Click.CC.Timer, false);
		Game_Control.timerBossActive = false;
	}
}
