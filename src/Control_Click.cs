/*
 * Runs the tap-combat and crafting loop. Update turns touches into raycasts that either attack the
 * current enemy or add progress to the current craft. FixedUpdate applies regeneration, passive
 * damage per second and the enemy's strike every three seconds. Kills go through DeadMonster,
 * which pays gold, updates the kill counters and sets Ressurect so FixedUpdate spawns the next
 * enemy after a short delay; player death pauses combat and starts a resurrect countdown in
 * Update. Finished crafts go through CompleteCraft, which writes new items into empty warehouse
 * slots and advances mastery for the crafted type. Much of the state is static and shared with
 * Game_Control, Craft_Control and Tutorial_Control, progress is saved to ObscuredPrefs as it
 * changes, and Update and FixedUpdate do no work while Game_Control.Cheater is set.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Awake stores this instance in the static CC, and CompleteCraft reaches Button_NewCraft through
/// that reference; most combat timers and flags are static, so they are shared game-wide rather
/// than held per instance.
/// </summary>
public class Control_Click : MonoBehaviour
{
    // Скрипт контроля объектов в игре. Атака врагов, получение и нанесение урона.
    public Camera MainCamera;
    /// <summary>
    /// Holds the latest raycast result from the touch loop in Update; Monster_Click and Craft_Click
    /// read hit.point to place their effects, so if they are called outside that loop the effects
    /// appear at the previous touch's point.
    /// </summary>
    private RaycastHit hit;

    //GameObjects _____________________________

    public GameObject Monster_Click_Button; // КликПоМонстру
	/// <summary>
	/// Both click targets are compared by reference with the collider object the touch ray hits.
	/// </summary>
	public GameObject Craft_Click_Button; // КликПоКрафту
	public GameObject Panel_Craft; // ОкноКрафта
	public GameObject Button_NewCraft; // КнопкаНачатьСоздаватьНовыйПредмет
	/// <summary>
	/// Shown once Current_progress reaches Need_Craft, both when Awake restores a saved craft and
	/// on the finishing tap in Craft_Click.
	/// </summary>
	public GameObject Button_DoneCraft; // КнопкаЗавершитьСоздаватьПредмет
    public GameObject Skull; // Череп
	public GameObject Timer; // Timer
	public GameObject DeadScreen; // Окно, если умер ГГ
	public GameObject Panel_ExitTheGame; // Окно выхода из игры

    /// <summary>
    /// Indexed by CheckHowMuchCreate, one icon per item made in a single CompleteCraft batch.
    /// </summary>
    public GameObject[] Created_Item; // 10 Иконок предметов на окне успешного крафта

    // ___________________________________________

    // Check_________________________________________

    private ObscuredInt checkClick;                      // Сколько касаний ещё разрешено в текущую секунду
    /// <summary>
    /// Rotates through 0 to 3 over the MoneyFall emitters, so consecutive kills use different
    /// particle systems.
    /// </summary>
    private ObscuredInt checkMoneyFall;                  // Золото, что падает, если убил монстра
	/// <summary>
	/// Rotates through 0 to 9 over Crit_sprite and ClickEffect, and advances only when a tap lands,
	/// not on a miss.
	/// </summary>
	private ObscuredInt checkHit;						// Спрайт и Звуки урона по монстру
	/// <summary>
	/// Rotates through 0 to 19 and is shared by Damage_info, Craft_anim_text and Craft_anim_sprite,
	/// so monster taps and craft taps advance the same ring.
	/// </summary>
	private ObscuredInt checkDamage_text;				// Очередь в цикле по эффектам отображения урона
	/// <summary>
	/// Reset by CompleteCraft and incremented after each AddItemToWarehouse(1) call, so each new
	/// item fills the next success icon.
	/// </summary>
	private ObscuredInt CheckHowMuchCreate;			     // Проверка, сколько создалось предметов

    // Timers_______________________________________

    public static ObscuredFloat timer_ressurect;			// Таймер воскрешения после смерти. По истечении дает возможность воскреситься
	/// <summary>
	/// Set to 200 when CompleteCraft shows an ad and counted down in Update; CompleteCraft shows
	/// the next ad only once it is at or below zero.
	/// </summary>
	public static ObscuredFloat timer_ad;    // Таймер между показами рекламы после крафта

	/// <summary>
	/// Counts down in FixedUpdate while Ressurect is set; once it is below zero the next enemy
	/// spawns and it is reset to 0.6.
	/// </summary>
	public static ObscuredFloat TimeRessurectMonster = 0.6f; // Таймер воскрешения врагов
	/// <summary>
	/// Seconds until the enemy's next strike. It is reset to 3 after each strike and on every kill,
	/// so a fresh enemy waits the full interval before hitting.
	/// </summary>
	public static ObscuredFloat timer_aggres = 3; // Таймер нанесения урона монстром, после подготовки атаки
    /// <summary>
    /// One-second window for the click budget. When it expires Update refills checkClick to
    /// Game_Control.DefaultCheckClick, and each began touch whose ray hits any collider spends one
    /// point of that budget.
    /// </summary>
    private float timer_checkClick;  // Таймер разрешения для нажатия

    /// <summary>
    /// Rolled between 0 and 100 on every tap. The tap lands when the roll is below
    /// Game_Control.miss_Chance; otherwise the miss label is shown.
    /// </summary>
    public ObscuredFloat check_miss;   // Для рандома на промах по монстру
	/// <summary>
	/// Rolled between 0 and 100 on a landed tap; the tap is a crit when the roll is below the
	/// equipped necklace's Attrib_2.
	/// </summary>
	public ObscuredFloat check_crit;   // Для рандома на крит по монстру
	/// <summary>
	/// Rolled between 0 and 101 on each enemy strike; the strike is blocked when the roll is at or
	/// below Game_Control.block_Chance.
	/// </summary>
	public ObscuredFloat check_block;   // Для рандома на чек на спасительный щит


    /// <summary>
    /// AddGoldForKill uses these in turn at indices 0 to 3, and Awake moves them according to the
    /// screen's aspect.
    /// </summary>
    public ParticleSystem[] MoneyFall;                              // Эффект, если убил монстра. Всегда вверх, чтобы не мешало кликать

    /// <summary>
    /// Indexed by checkHit; each element also carries the AudioSource that plays for a landed tap.
    /// </summary>
    public ParticleSystem[] ClickEffect;                            // Эффект клика


    // Slider

    public UISlider HP_Monster; // Полоска жизни монстра
	/// <summary>
	/// Shows Current_progress / Need_Craft and is updated in Awake and on every craft tap.
	/// </summary>
	public UISlider Craft_Progress; // Полоска прогресса создания
	/// <summary>
	/// Set by CheckExp to the current experience divided by the threshold for the next level.
	/// </summary>
	public UISlider Exp_Progress; // Полоска опыта




    // UILabels

    public UILabel Text_Enemy_HP; // Текст жизни монстра
	/// <summary>
	/// Shows CurrentMonsterKill / NeedMonsterKill; CheckNeedKill writes it.
	/// </summary>
	public UILabel Text_NeedKill; // Текст сколько еще осталось убить на локации

	/// <summary>
	/// Shows the boss countdown with one decimal, for example "12.3 сек" for 12.34 seconds.
	/// </summary>
	public UILabel Text_Timer_Boss; // Таймер боссов
	public UILabel Text_Timer_Ressurect; // Таймер воскрешения

	public UILabel[] Text_Hell_Quality; // 20 текстов урона
	public UILabel[] Text_Quality; // Иконки качества. Черного, белого, зеленого, синего и фиолетового за уровень качества предмета

    // Enemy

    public static Enemy CurrentEnemy;   // Текущий враг


    // Values

    private ObscuredDouble GoldAdd; // Цена золота за убийства монстра. Для анимации монет
    private ObscuredDouble EnemyDamage; // Расчет урона по ГГ
    /// <summary>
    /// Updated each time damage leaves the enemy alive. The HP label formats the ceiling of this
    /// value, so 12.2 HP left is shown as 13.
    /// </summary>
    public static double CopyHPForText;  // К значению попадает оставшаяся жизнь монстра. Только для анимации изменения значения

    /// <summary>
    /// Assigned in Awake.
    /// </summary>
    public static Control_Click CC;

    /// <summary>
    /// Restored from the "CraftInProcess" pref in Awake to rebuild the craft overlay; CompleteCraft
    /// clears it and saves the cleared value.
    /// </summary>
    public static ObscuredBool CraftInProcess;// Висит ли оверлей для крафта предмета


    // Поставить паузу. Не наносить, не получать урон (ВАЖНО)
    public static ObscuredBool AdSShowed;
    /// <summary>
    /// Set by DeadMonster. While it is true, DeadMonster does nothing, passive damage stops, and
    /// FixedUpdate counts down TimeRessurectMonster before spawning the next enemy and clearing the
    /// flag.
    /// </summary>
    public static ObscuredBool Ressurect; // Воскреситься
    /// <summary>
    /// While true there is no regeneration, no passive damage, no enemy strike and no boss
    /// countdown. It is set on player death and when Escape opens the exit panel, and cleared when
    /// Escape closes openedPanel_1.
    /// </summary>
    public static ObscuredBool pause_agress; // На паузе

    // Animations


    public static Animator animEnemy;
    /// <summary>
    /// Which animator plays depends on Game_Control.Graphic_Game: the main animator plays when that
    /// value is not 1; the shadow plays attacks when it is not 2, and hits and the death trigger
    /// only when it is 3.
    /// </summary>
    public static Animator animEnemy_shadow;
    /// <summary>
    /// Played on each strike that is not blocked.
    /// </summary>
    public Animation BloodScreen; // Полупрозрачный красный слой на время атаки монстра
    public Animation Text_Block_Attack; // Текст при успешной защите щитом
    /// <summary>
    /// Floating damage and miss labels, indexed by checkDamage_text; each one carries a UILabel and
    /// the AudioSource used for the miss sound.
    /// </summary>
    public Animation[] Damage_info;
    /// <summary>
    /// Its AudioSource plays the craft tap sound with a pitch between 0.96 and 1.04.
    /// </summary>
    public Animation[] Craft_anim_sprite; // Иконки прыгающие, если жмакать крафт
    public Animation[] Craft_anim_text; // Текст отображения, сколько нажали сразу
    /// <summary>
    /// Indexed by checkHit; the parent is moved to the hit point before the animation plays.
    /// </summary>
    public Animation[] Crit_sprite; // Спрайты крита

    /// <summary>
    /// Its sprite name also serves as the lock state: "Innactive_Button_1" while locked and
    /// "Button_1" once Update unlocks it.
    /// </summary>
    public UISprite Button_Ressurect;

    /// <summary>
    /// Colour of the floating label on a missed tap.
    /// </summary>
    public Color missColor;

    /// <summary>
    /// Rebuilt from the screen position of each began touch.
    /// </summary>
    private Ray ray;

    // Open Window_________________________________

    public static GameObject openedPanel_1;   // Текущий активный UI объект. К примеру открыли чаты, какой то window. Сохраняется в нём. Если откроем еще, то to be continue
    /// <summary>
    /// Second level of the panel stack. Escape closes this panel before openedPanel_1, and closing
    /// it leaves pause_agress unchanged.
    /// </summary>
    public static GameObject openedPanel_2;

    // Sound_______________________________________

    public AudioSource Sound_Click_UI;
    public AudioSource Sound_Shield;
    public AudioSource Sound_Other;

    public AudioClip s_upgrade;   // Звук успешной прокачки навыка
    public AudioClip s_lvlUp;   // Звук лвл ап








    /// <summary>
    /// Places the coin emitters for the screen shape and rebuilds the craft UI from saved prefs.
    /// The aspect key is width divided by height, times 10, rounded: 3:2 (1.5) gives 15, 4:3 (1.33)
    /// gives 13 and 16:10 (1.6) gives 16. Any other key leaves the emitters where the scene placed
    /// them.
    /// </summary>
    void Awake () 
	{

        if (System.Math.Round((float)Screen.width / (float)Screen.height * 10) == 15) // под 16:9
        {
            foreach (ParticleSystem ps in MoneyFall)
            {
                ps.transform.position = new Vector3(0.757f, -0.37f, 11.69f);                    
            }
        }
        else if (System.Math.Round((float)Screen.width / (float)Screen.height * 10) == 13) // под 13:9
        {
            foreach (ParticleSystem ps in MoneyFall)
            {
                ps.transform.position = new Vector3(0.647f, -0.37f, 11.69f);                    
            }
        }
        else if (System.Math.Round((float)Screen.width / (float)Screen.height * 10) == 16) // под 13:9
        {
            foreach (ParticleSystem ps in MoneyFall)
            {
                ps.transform.position = new Vector3(0.815f, -0.37f, 11.69f);                    
            }
        }


        // Assigned before the craft UI is restored; CompleteCraft later reaches this instance's
        // Button_NewCraft through CC.
        CC = this;

		// Reloads a craft that was interrupted: saved progress and target go back into
		// Craft_Control's statics, and the UI is shown in one of two states.
		CraftInProcess = ObscuredPrefs.GetBool("CraftInProcess", false);

		if (CraftInProcess)
		{						
			Craft_Control.Current_progress = ObscuredPrefs.GetDouble("Current_progress", 0);
			Craft_Control.Need_Craft = ObscuredPrefs.GetDouble("Need_Craft", 0);

			Game_Control.GC.Text_Craft_Progress.text = string.Format("{0:#,###0}", Craft_Control.Current_progress) + " / " + string.Format("{0:#,###0}", Craft_Control.Need_Craft);

			// Progress already at or past the target shows only the finish button. Otherwise the
			// progress overlay reopens with the bar at, for example, 300 / 1200 = 0.25, and the
			// start button is hidden.
			if (Craft_Control.Current_progress >= Craft_Control.Need_Craft) 
			{				
				NGUITools.SetActive (Button_DoneCraft, true);
			} 
			else 
			{
				Craft_Progress.value = (float)Craft_Control.Current_progress / (float)Craft_Control.Need_Craft;

				NGUITools.SetActive (Button_NewCraft, false);
				NGUITools.SetActive (Panel_Craft, true);
			}

		} 
		else 
		{
			// With no saved craft, only the start button is shown.
			NGUITools.SetActive (Button_NewCraft, true);
		}



    }

    /// <summary>
    /// Physics-rate tick for time-based combat: regeneration, passive damage per second, the
    /// respawn delay after a kill and the enemy's strike every three seconds. Inside FixedUpdate,
    /// Unity's Time.deltaTime returns the fixed step, so each rate below is per second of game
    /// time.
    /// </summary>
    void FixedUpdate ()
    {
        #region Анти чит

        // The whole tick is skipped while the player is flagged as a cheater.
        if (!Game_Control.Cheater)
        {
            if (!Game_Control.PlayerDead)
            {
                // Regeneration comes from skill slot 10 at Level × 0.2 HP per second, so level 3
                // heals 0.6 HP per second. It is clamped to the maximum and stops while
                // pause_agress is set.
                if (Game_Control.Player_HP_Current < Game_Control.Player_HP_Max &&   Game_Control.GC.Skills_List[10].Level != 0 && !pause_agress)
                {
                    Game_Control.Player_HP_Current += Game_Control.GC.Skills_List[10].Level * 0.2f * Time.deltaTime; // Хилка (10 лвл)

                    if (Game_Control.Player_HP_Current > Game_Control.Player_HP_Max)
                    {
                        Game_Control.Player_HP_Current = Game_Control.Player_HP_Max;
                    }

                    Game_Control.GC.Player_HP_Slider.value = (float)Game_Control.Player_HP_Current / (float)Game_Control.Player_HP_Max;
                }

                // While Ressurect is false an enemy is alive and takes passive damage; while it is
                // true the respawn delay runs instead.
                if (!Ressurect)
                {
                    // Passive damage starts only once the tutorial reaches AllTap. With DpsValue
                    // 50 and a 0.02 s fixed step, the enemy loses 1 HP per tick.
                    if (!pause_agress && Tutorial_Control.CurrentPart >= Tutorial_Control.Parts.AllTap)
                    {
                        CurrentEnemy.CurrentHP -= Game_Control.DpsValue * Time.deltaTime;
                        HP_Monster.value = (float)(CurrentEnemy.CurrentHP / CurrentEnemy.MaxHP);

                        // Reaching zero here goes through the same DeadMonster path as a killing
                        // tap. Because DeadMonster sets Ressurect, the ticks that follow deal no
                        // more damage.
                        if (CurrentEnemy.CurrentHP <= 0 )
                        {
                            Text_Enemy_HP.text = Localization.Get("dead");

							DeadMonster();

                        }
                        else 
						{
							CopyHPForText = CurrentEnemy.CurrentHP;

							Text_Enemy_HP.text = string.Format("{0:#,###0}", DoubleToText.CheckNumber(System.Math.Ceiling(CopyHPForText))) + " " + Localization.Get("hp");
                        }

                    }
                }
                else if (TimeRessurectMonster >= 0)
                {
                    TimeRessurectMonster -= Time.deltaTime;
                }
                else
                {

					// Every fifth location (5, 10, 15 and so on) brings a boss with a 30-second
					// countdown, which Update runs.
					if (Game_Control.CurrentLocation % 5 == 0) 
					{
						Game_Control.timerBoss = 30; // Время на убийство босса
						NGUITools.SetActive (Timer, true);
						Game_Control.timerBossActive = true;
					}

					// After the new enemy exists, the bar resets to full, the delay is rearmed for
					// the next kill, and Ressurect is cleared so the next tick deals damage again.
					Game_Control.GC.NewEnemy();

                    HP_Monster.value = 1;

                    TimeRessurectMonster = 0.6f;

                    Ressurect = false;
                }
            }

            // Enemy strikes need combat unpaused and at least one completed location, and they run
            // even while the respawn delay is active.
            if (!pause_agress && Game_Control.LocationComplete > 0)
            {
                if (timer_aggres >= 0)
                {
                    timer_aggres -= Time.deltaTime;
                }
                else
                {
					check_block = Random.Range(0f, 101f);

					// A roll above block_Chance means the strike lands. Damage is CurrentLocation
					// × (100 − armour Rare × 1.5) / 100, doubled on boss locations, with a minimum
					// of 1. Location 10 (a boss) with armour rarity 4 deals 10 × 2 × 0.94 = 18.8;
					// location 3 with rarity 2 deals 2.91.
					if (check_block > Game_Control.block_Chance) 
					{
						if (Game_Control.Sound) 
						{
							// The attack sound starts partway into its clip, at the enemy's
							// timerStartAudioAttack offset.
							CurrentEnemy.AS.time = CurrentEnemy.timerStartAudioAttack;
							CurrentEnemy.AS.clip = CurrentEnemy.Attack;
							CurrentEnemy.AS.Play();
						}
						BloodScreen.Play();

						if (Game_Control.CurrentLocation % 5 == 0) // Если босс, урон удваивается. Броня снижает урон на 1.5% за уровень редкости
						{
							EnemyDamage = Game_Control.CurrentLocation * 2 * ((100f - Game_Control.GC.Slot_Armor.Rare * 1.5f) / 100f);
						}
						else 
						{
							EnemyDamage = Game_Control.CurrentLocation * ((100f - Game_Control.GC.Slot_Armor.Rare * 1.5f) / 100f);
						}

						if (EnemyDamage < 1) 
						{
							EnemyDamage = 1;
						}

						Game_Control.Player_HP_Current -= EnemyDamage;
						Game_Control.GC.Player_HP_Slider.value = (float)Game_Control.Player_HP_Current / (float)Game_Control.Player_HP_Max;
						// The HP label rounds current HP to a whole number with "{0:#0}", so 18.6
						// is shown as 19.
						Game_Control.GC.Text_Stat_HP.text = Localization.Get("hp_full") + "[00FF00FF]" + string.Format("{0:#0}", Game_Control.Player_HP_Current) + " / " + Game_Control.Player_HP_Max;

						// Anything below 1 HP counts as death, so 0.5 HP left is already fatal.
						if (Game_Control.Player_HP_Current < 1)
						{
							Game_Control.Stat_Player_Dead++;
							ObscuredPrefs.SetInt("Stat_Player_Dead", Game_Control.Stat_Player_Dead);
							// The resurrect button stays unclickable, and marked inactive, until Update
							// sees timer_ressurect drop below zero.
							Button_Ressurect.GetComponent<BoxCollider>().enabled = false;
							Button_Ressurect.spriteName = "Innactive_Button_1";
							// Setting pause_agress stops strikes, regeneration and the boss
							// countdown from the next tick; Update then runs the 5.49 s countdown
							// set here.
							Game_Control.PlayerDead = true;
							NGUITools.SetActive(DeadScreen, true);
							timer_ressurect = 5.49f;
							pause_agress = true;
						}

					} 
					else 
					{
						// A blocked strike deals no damage and only plays the shield text and,
						// with sound on, the shield sound.
						Text_Block_Attack.Play();
						if (Game_Control.Sound) 
						{
							Sound_Shield.Play();
						}
					}

					// Rearmed for the next strike whether this one landed or was blocked; the
					// attack animation plays in both cases.
					timer_aggres = 3;
					if (Game_Control.Graphic_Game != 1) 
					{
						animEnemy.Play ("Enemy_Attack");
					}

					if (Game_Control.Graphic_Game != 2) 
					{
						animEnemy_shadow.Play ("Enemy_Attack");
					}

                }
            }
        }

    #endregion
}

/// <summary>
/// Frame-rate tick for counters and input: the ad cooldown, the death countdown and ad, the
/// per-second click budget, the boss countdown, touch handling and the Escape key.
/// </summary>
void Update ()
	{
        #region Анти чит
        if (!Game_Control.Cheater)
        {
			// Counts down the gap between post-craft interstitials that CompleteCraft checks.
			if (timer_ad > 0) {
				timer_ad -= Time.deltaTime;
			}

            if (Game_Control.PlayerDead)
            {
                // The text shows the remaining time rounded by "{0:#0}", so 3.6 s reads as 4.
                if (timer_ressurect >= 0)
                {
                    timer_ressurect -= Time.deltaTime;
					Text_Timer_Ressurect.text = "Ваше воскрешение возможно через " + string.Format("{0:#0}", timer_ressurect) + "...";

					// One interstitial per death, shown about a second after death (5.49 → 4.49).
					// Game_Control.Ressurect clears AdSShowed again.
					if (!AdSShowed && timer_ressurect < 4.49f) {     // Показ рекламы, когда умер
						AdSShowed = true;
						GoogleMobileAd.ShowInterstitialAd();
					}

                }
                else
                {
                    // Unlocks the resurrect button once the countdown is over; the sprite-name
                    // check keeps the UI from being rewritten every frame.
                    if (Button_Ressurect.spriteName != "Button_1")
                    {
						Text_Timer_Ressurect.text = "Вы можете воскреситься!";
						Button_Ressurect.spriteName = "Button_1";
						Button_Ressurect.MarkAsChanged ();
                        Button_Ressurect.GetComponent<BoxCollider>().enabled = true;
                    }
                }
            }

            // checkClick starts at zero and the window starts at zero, so taps in the first frame
            // or two, before the first refill, are ignored. With DefaultCheckClick 10, at most 10
            // taps that hit a collider count per second.
            if (timer_checkClick >= 0)
            {
                timer_checkClick -= Time.deltaTime;
            }
            else
            {
                timer_checkClick = 1;
				checkClick = Game_Control.DefaultCheckClick; // Больше кликов в секунду, чем куплено, нельзя
            }

            // The boss countdown runs only while combat is not paused; when it reaches zero,
            // Game_Control.GC.FarmStopBossKillYou is called.
            if (Game_Control.timerBossActive && !pause_agress)
            {
                if (Game_Control.timerBoss > 0) {
					Game_Control.timerBoss -= Time.deltaTime;
					Text_Timer_Boss.text = string.Format("{0:#0.0}", Game_Control.timerBoss) + " сек";
                }
                else {
					Game_Control.GC.FarmStopBossKillYou(); // Если пропустил босса
                }
            }



            #region Обнаружение тача

            // Only touches in their Began phase count, and only those whose index is below
            // Game_Control.fingerTouch, so with fingerTouch 2 a third simultaneous finger is
            // ignored.
            for (int i = 0; i < Input.touchCount; ++i)
            {
                if (Input.GetTouch(i).phase.Equals(TouchPhase.Began) && i < Game_Control.fingerTouch)  // Учитываются не больше fingerTouch касаний одновременно
                {
                    // Construct a ray from the current touch coordinates
                    ray = MainCamera.ScreenPointToRay(Input.GetTouch(i).position);

                    // The hit is stored in the hit field so the click handlers can place their
                    // effects at hit.point.
                    if (Physics.Raycast(ray, out hit))
                    {

                        // A budgeted tap on the monster attacks it, and a tap on the craft button
                        // adds progress only while the craft is unfinished. The budget is spent
                        // for any collider that is hit, including colliders that match neither
                        // button.
                        if (checkClick > 0)
                        {
                            if (hit.collider.gameObject == Monster_Click_Button) //Если коснулись монстра
                            {
                                Monster_Click(true);
                            }
                            else if (hit.collider.gameObject == Craft_Click_Button) // если коснулись крафта
                            {
                                if (Craft_Control.Current_progress < Craft_Control.Need_Craft)
                                {
									Craft_Click (true);
                                }
                            }


                            checkClick -= 1;
                        }
                    }
                }

            }

            #endregion
        }


        #endregion

        // Escape acts as a back key. After the tutorial it closes the newest registered panel or,
        // with none open, opens the exit panel, registers it and pauses combat. During the
        // tutorial it only toggles the exit panel, without registering it or pausing.
        if (Input.GetKeyUp(KeyCode.Escape) && !Game_Control.Cheater)
        {

            if (Tutorial_Control.CurrentPart >= Tutorial_Control.Parts.AllTap)
            {
                if (openedPanel_2 != null)
                {
                    NGUITools.SetActive(openedPanel_2, false);

                    // Closed panels are moved to Control_Panel.position_window_close as well as
                    // deactivated.
                    openedPanel_2.transform.localPosition = Control_Panel.position_window_close;

                    openedPanel_2 = null;
                }
                else if (openedPanel_1 != null)
                {
                    NGUITools.SetActive(openedPanel_1, false);

                    openedPanel_1.transform.localPosition = Control_Panel.position_window_close;

                    // Closing the first-level panel is what resumes combat.
                    pause_agress = false;

                    openedPanel_1 = null;
                }
                else
                {

                    NGUITools.SetActive(Panel_ExitTheGame, true); // Запускаем окно выхода из игры
                    Panel_ExitTheGame.transform.localPosition = Vector3.zero;
                    openedPanel_1 = Panel_ExitTheGame;
                    pause_agress = true;
                }

            }
            else 
			{
				// The tutorial toggle looks only at whether the exit panel is active, not at the
				// registered panels.
				if (Panel_ExitTheGame.activeSelf == false) {
					NGUITools.SetActive (Panel_ExitTheGame, true); // Запускаем окно выхода из игры
					Panel_ExitTheGame.transform.localPosition = Vector3.zero;
				} 
				else 
				{
					NGUITools.SetActive (Panel_ExitTheGame, false);
					Panel_ExitTheGame.transform.localPosition = Control_Panel.position_window_close;
				}
			}


			if (Game_Control.Sound)
			{
				Sound_Click_UI.Play();
			}
        }

    }

	/// <summary>
	/// Each call grants one experience point. The next level needs 1000 + (Level × 100 − 100): 1000
	/// at level 1 and 1500 at level 6. Both landed monster taps and craft taps call this, so both
	/// kinds of tapping level the player.
	/// </summary>
	public void CheckExp() // Проверка на повышение опыта и уровня
	{
		Game_Control.CurrentExp++;

		// A level-up resets experience to zero, adds 2 to max HP, refills HP and grants one skill
		// point, saving each value to prefs as it changes.
		if (Game_Control.CurrentExp >= 1000 + (Game_Control.Level * 100 - 100))
		{
			Game_Control.Level++;
			ObscuredPrefs.SetInt ("Level", Game_Control.Level);
			Game_Control.Player_HP_Max = Game_Control.Player_HP_Max + 2; // +2 к максимальной жизни
			Game_Control.Player_HP_Current = Game_Control.Player_HP_Max;
			Game_Control.GC.Player_HP_Slider.value = 1;
			Game_Control.CurrentExp = 0;
			ObscuredPrefs.SetInt ("CurrentExp", 0);
			Game_Control.FreePointSkill++;
			ObscuredPrefs.SetInt ("FreePointSkill", Game_Control.FreePointSkill);
			Game_Control.GC.Text_Free_Point_Skill.text = Localization.Get("skill_point") + "[00FF00FF]" + Game_Control.FreePointSkill;

			// The level-up notice is activated only if it isn't already showing.
			if (Game_Control.GC.Info_Lvl_Up.activeSelf == false) 
			{
				NGUITools.SetActive (Game_Control.GC.Info_Lvl_Up, true);
			}
			Game_Control.GC.Text_Level_And_Name.text = Game_Control.Level + " - " + Game_Control.PlayerName;

            if (Game_Control.GC.Button_Upgrade_Skill.spriteName == "Innactive_Button_1" && Skills.SelectedSkill != null)
            {
                Skills.SelectedSkill.Select();  //Сразу прокачать
            }

        }

		// For example, 700 of 1200 gives about 0.58.
		Exp_Progress.value = Game_Control.CurrentExp / (float)(1000 + (Game_Control.Level * 100 - 100)); // Ставим прогресс
	}

    /// <summary>
    /// Resolves one tap on the enemy: miss roll, crit roll, damage, effects at the last raycast
    /// point, then either the kill or the hit reaction. Taps on an enemy already at zero HP do
    /// nothing, so taps during the respawn delay aren't counted.
    /// </summary>
    public void Monster_Click(ObscuredBool click)
	{
		if (CurrentEnemy.CurrentHP > 0) 
		{
			Game_Control.Stat_Click_Monster++;

			check_miss = Random.Range(0f, 100f);

			if (check_miss < Game_Control.miss_Chance)
			{
				// Отображение Crit или обычного урона
				CheckExp (); // Заранее, чтобы если клик убьет монстра, игрок брал уже ПРИБАВЛЕННОЕ значение

                // A crit deals ClickDamage × CritValue, so 40 × 2.5 = 100 is shown in yellow; a
                // normal hit deals ClickDamage and is shown in white.
                check_crit = Random.Range(0f, 100f);

                if (check_crit < Game_Control.GC.Slot_Necklace.Attrib_2)
                {
					Crit_sprite[checkHit].transform.parent.position = hit.point;
					Crit_sprite[checkHit].Play();
					CurrentEnemy.CurrentHP -= Game_Control.ClickDamage * Game_Control.CritValue;
					Damage_info[checkDamage_text].GetComponent<UILabel>().text = DoubleToText.CheckNumber(Game_Control.ClickDamage * Game_Control.CritValue);
					Damage_info[checkDamage_text].GetComponent<UILabel>().color = Color.yellow;
                }
                else 
				{
					ClickEffect[checkHit].transform.position = hit.point;
					ClickEffect[checkHit].Play();
					CurrentEnemy.CurrentHP -= Game_Control.ClickDamage;
					Damage_info[checkDamage_text].GetComponent<UILabel>().text = DoubleToText.CheckNumber(Game_Control.ClickDamage);
					Damage_info[checkDamage_text].GetComponent<UILabel>().color = Color.white;
                }

                // Hit audio starts 0.1 s into the clip with a pitch between 0.85 and 1.15, so
                // rapid taps don't sound identical.
                if (Game_Control.Sound)
                {
					ClickEffect[checkHit].GetComponent<AudioSource>().time = 0.1f;
					ClickEffect[checkHit].GetComponent<AudioSource>().pitch = Random.Range(0.85f, 1.15f);
					ClickEffect[checkHit].GetComponent<AudioSource>().Play();
                }

				checkHit++;

				if (checkHit >= 10) // 10 эффектов удара используются по кругу
					checkHit = 0;

				// The bar is remaining HP over maximum, so 750 of 1,000 HP gives 0.75.
				HP_Monster.value = (float)(CurrentEnemy.CurrentHP / CurrentEnemy.MaxHP); // Находим актуальное значение прогреса жизни монстра

                if (CurrentEnemy.CurrentHP <= 0)
                {
                    Text_Enemy_HP.text = Localization.Get("dead");
                    DeadMonster();
                }
                else 
				{
					// The hit reaction is skipped while the attack animation is running on layer
					// 0, so a tap doesn't cut a strike animation short.
					if (!animEnemy.GetCurrentAnimatorStateInfo(0).IsName("Enemy_Attack")) 
					{
						if (Game_Control.Graphic_Game != 1) 
						{
							animEnemy.Play ("Enemy_Hit");
						}

						if (Game_Control.Graphic_Game == 3) 
						{							
							animEnemy_shadow.Play ("Enemy_Hit");
						}
					}


					CopyHPForText = CurrentEnemy.CurrentHP;
                    Text_Enemy_HP.text = string.Format("{0:#,###0}", DoubleToText.CheckNumber(System.Math.Ceiling(CopyHPForText))) + " " + Localization.Get("hp"); //Отображение жизни монстра
                }
			}
			else 
			{
				// A miss grants no experience, deals no damage and doesn't advance checkHit; it
				// only shows the label in missColor, with that label's own sound.
				Damage_info[checkDamage_text].GetComponent<UILabel>().text = Localization.Get("miss");
				Damage_info[checkDamage_text].GetComponent<UILabel>().color = missColor;
                if (Game_Control.Sound)
                {
					Damage_info[checkDamage_text].GetComponent<AudioSource>().Play();
                }
            }

			// Both outcomes move the label to the hit point and advance the shared ring of 20
			// labels.
			Damage_info[checkDamage_text].transform.parent.position = hit.point;
			Damage_info[checkDamage_text].Play();

			checkDamage_text++;

			if (checkDamage_text >= 20) // 20 спрайтов заспавнил и дальше его меняешь, не забирая память
				checkDamage_text = 0;

		}
	}



    /// <summary>
    /// Adds one tap's worth of progress to the current craft. When click is true the call also
    /// counts as a real tap: tutorial step, craft-tap statistic and one experience point. For
    /// example, with Need_Craft 500, Current_progress 475 and CraftClickValue_Weapon 25, a Weapon
    /// tap reaches 500 / 500 and completes the craft in the same call.
    /// </summary>
    public void Craft_Click(ObscuredBool click)
    {

        if (click)
		{
			// During step 2 of the recipe tutorial, a tap advances the tutorial at once.
			if (Tutorial_Control.CurrentPart == Tutorial_Control.Tutorial.Select_Recipe_Done_Craft && Tutorial_Control.Step_Part == 2) 
			{
				Tutorial_Control.timer_skip_step = 0f;
				Tutorial_Control.TC.NextStep ();
			}

			Game_Control.Stat_Click_Craft++;
			CheckExp ();
		}

        if (Craft_Control.Current_progress < Craft_Control.Need_Craft)
        {

            // Type names must match these strings exactly; any other value adds no progress.
            switch (Craft_Control.ItemCraftType)
            {
                case "Weapon":
                    Craft_Control.Current_progress += Game_Control.CraftClickValue_Weapon;
					Craft_anim_text[checkDamage_text].GetComponent<UILabel>().text = string.Empty + Game_Control.CraftClickValue_Weapon;
                    break;

                case "Armor":
                    Craft_Control.Current_progress += Game_Control.CraftClickValue_Armor;
					Craft_anim_text[checkDamage_text].GetComponent<UILabel>().text = string.Empty + Game_Control.CraftClickValue_Armor;
                    break;

                case "Helmet":
                    Craft_Control.Current_progress += Game_Control.CraftClickValue_Helmet;
					Craft_anim_text[checkDamage_text].GetComponent<UILabel>().text = string.Empty + Game_Control.CraftClickValue_Helmet;
                    break;

                case "Shield":
                    Craft_Control.Current_progress += Game_Control.CraftClickValue_Shield;
					Craft_anim_text[checkDamage_text].GetComponent<UILabel>().text = string.Empty + Game_Control.CraftClickValue_Shield;
                    break;

                case "Boots":
                    Craft_Control.Current_progress += Game_Control.CraftClickValue_Boots;
					Craft_anim_text[checkDamage_text].GetComponent<UILabel>().text = string.Empty + Game_Control.CraftClickValue_Boots;
                    break;

                case "Necklaces":
                    Craft_Control.Current_progress += Game_Control.CraftClickValue_Necklaces;
					Craft_anim_text[checkDamage_text].GetComponent<UILabel>().text = string.Empty + Game_Control.CraftClickValue_Necklaces;
                    break;

                case "Ring":
                    Craft_Control.Current_progress += Game_Control.CraftClickValue_Ring;
					Craft_anim_text[checkDamage_text].GetComponent<UILabel>().text = string.Empty + Game_Control.CraftClickValue_Ring;
                    break;

                default:
                    break;
            }

			// Uses the same checkDamage_text ring as Monster_Click's damage labels.
			Craft_anim_sprite[checkDamage_text].transform.parent.position = hit.point;
			Craft_anim_text[checkDamage_text].Play();
			Craft_anim_sprite[checkDamage_text].Play();

			if (Game_Control.Sound)
			{
				Craft_anim_sprite[checkDamage_text].GetComponent<AudioSource>().pitch = Random.Range(0.96f, 1.04f);
				Craft_anim_sprite[checkDamage_text].GetComponent<AudioSource>().Play();
			}

			checkDamage_text++;

			if (checkDamage_text >= 20) // 20 спрайтов заспавнил и дальше его меняешь, не забирая память
				checkDamage_text = 0;

			Craft_Progress.value = (float)Craft_Control.Current_progress / (float)Craft_Control.Need_Craft;
			Game_Control.GC.Text_Craft_Progress.text = string.Format("{0:#,###0}", Craft_Control.Current_progress) + " / " + string.Format("{0:#,###0}", Craft_Control.Need_Craft);


        }
        // Checked after the increment, so the finishing tap closes the overlay immediately; this
        // also runs when progress was already complete on entry.
        if (Craft_Control.Current_progress >= Craft_Control.Need_Craft)
        {
			NGUITools.SetActive (Panel_Craft, false);
			NGUITools.SetActive (Button_DoneCraft, true);


			// In the tutorial the finish button's collider is turned off and re-enabled 0.45 s
			// later through Tutorial_Control's EnableColliderDone_Craft, called by name with
			// Invoke.
			if (Tutorial_Control.CurrentPart == Tutorial_Control.Tutorial.Select_Recipe_Done_Craft) 
			{
				Button_DoneCraft.GetComponent<Collider>().enabled = false;
				Tutorial_Control.TC.Invoke ("EnableColliderDone_Craft", 0.45f);
			}
			// Saves as soon as the craft is complete.
			Game_Control.GC.Save();
        }
    }

	/// <summary>
	/// Handles a kill once. The Ressurect guard makes any further call before the next enemy spawns
	/// do nothing, so a tap and passive damage finishing the same enemy pay out only once. It plays
	/// the death sound and animation, rewards and counts the kill, and sets Ressurect last to start
	/// the respawn delay.
	/// </summary>
	public void DeadMonster()
	{
		if (!Ressurect) 
		{
			if (Game_Control.Sound) 
			{
				CurrentEnemy.AS.clip = CurrentEnemy.Dead;
				CurrentEnemy.AS.time = CurrentEnemy.timeStartAudioDead;
				CurrentEnemy.AS.Play();
			}

			timer_aggres = 3; // Моментально обновляем таймер, чтобы нельзя было умереть

			if (Game_Control.Graphic_Game != 1) 
			{
				animEnemy.enabled = false;
				animEnemy_shadow.enabled = false;
				animEnemy.enabled = true;
				animEnemy_shadow.enabled = true;
				animEnemy.SetTrigger ("DEAD");
			}
			if (Game_Control.Graphic_Game == 3) 
			{
				animEnemy_shadow.SetTrigger ("DEAD");
			}



			// Скидываем таймер босов, чтобы если он жив, то не отображался
			Game_Control.timerBossActive = false;

			// Counts the first five kills for the tutorial; the fifth kill advances the tutorial
			// step at once.
			if (Tutorial_Control.NeedKillForTutorial < 5) 
			{
				Tutorial_Control.NeedKillForTutorial++;
				ObscuredPrefs.SetInt ("NeedKillForTutorial", Tutorial_Control.NeedKillForTutorial);

				if (Tutorial_Control.NeedKillForTutorial >= 5) 
				{				
					Tutorial_Control.timer_skip_step = 0f;
					Tutorial_Control.TC.NextStep ();
				}
			}

			AddGoldForKill(); //Функция добаления денег

			// Treasure enemies are counted in a separate statistic from ordinary monsters.
			if (CurrentEnemy.isTreasure == false) 
			{
				Game_Control.Stat_MonsterKill++;
				ObscuredPrefs.SetInt ("Stat_MonsterKill", Game_Control.Stat_MonsterKill);
			} 
			else 
			{
				Game_Control.Stat_TreasureKill++;
				ObscuredPrefs.SetInt ("Stat_TreasureKill", Game_Control.Stat_TreasureKill);
			}

			Game_Control.GC.Text_Check();

			// CheckNeedKill runs before Ressurect is set and may already unlock the next location
			// on this kill.
			CheckNeedKill(); // Проверка на убийство нужного числа монстров

			Ressurect = true;
        }
    }

    /// <summary>
    /// Base gold comes from EnemyStat.Money, indexed by location minus one (location 1 reads
    /// element 0); it is scaled by skill 9 and rounded down, and treasure enemies then scale it
    /// further by skill 12. For example, base 40, skill 9 at level 0 and a treasure with skill 12
    /// at level 5 gives 40 × 5 × 2 = 400.
    /// </summary>
    public void AddGoldForKill() // Если игрок получает золото, добавляем к общему количеству золота и заносим сумму
    {
		GoldAdd = System.Math.Floor(System.Convert.ToDouble(EnemyStat.Money[Game_Control.CurrentLocation - 1]) * (Game_Control.GC.Skills_List[9].Level * 0.05f + 1)); // +5% золота с убийства за каждый уровень навыка
        if (CurrentEnemy.isTreasure) {
			GoldAdd *= 5 * (Game_Control.GC.Skills_List [12].Level * 0.2f + 1); // х5 за сундук, +20% за каждый уровень навыка
		}
		Game_Control.Gold += GoldAdd;


        // The coin burst shows one particle per gold, up to ten: 7 gold gives 7 particles and 400
        // gives 10.
        if (GoldAdd <= 10)
        {
			MoneyFall[checkMoneyFall].maxParticles = (int)GoldAdd;
        }
        else
        {
            MoneyFall[checkMoneyFall].maxParticles = 10;
        }

		MoneyFall[checkMoneyFall].Play();

		// Moves to the next of the four emitters, wrapping back to the first.
		checkMoneyFall++;

		if (checkMoneyFall >= 4)
			checkMoneyFall = 0;

		Game_Control.GC.Save(); // ОБЯЗАТЕЛЬНО СОХРАНИТЬ ИГРОВОЕ СОСТОЯНИЕ, ТАК КАК ВАЖЕН ПРОГРЕСС
    }
										//КРАФТ
    public void CompleteCraft() 
	{
		// Finishes a craft batch. It creates Value_toCraft items in the warehouse, advances
		// mastery for the crafted type, resets the craft UI for another batch, and may show an
		// interstitial. CheckHowMuchCreate restarts at zero so the batch's icons fill Created_Item
		// from the first icon.
		CheckHowMuchCreate = 0; // Обнуляем проверку

        // Hides icons left over from the previous batch.
        foreach (GameObject GO in Created_Item) 
		{
			if (GO.activeSelf) 
			{
				NGUITools.SetActive (GO, false);
			}
		}

		// Each item increments Stat_ItemCreate before AddItemToWarehouse is called, and that
		// method uses the new value as the item's ID.
		for (int i = 0; i < Craft_Control.Value_toCraft; i++) 
		{
			Game_Control.Stat_ItemCreate++;
			ObscuredPrefs.SetInt ("Stat_ItemCreate", Game_Control.Stat_ItemCreate);
			AddItemToWarehouse (1); 
			CheckHowMuchCreate++;
		}

		switch (Craft_Control.ItemCraftType)
		{
		case "Weapon":
			// Mastery counts only crafts at exactly the current mastery level for the type, and
			// stops once that level equals the number of slots. A batch adds Value_toCraft points;
			// at 10 or more the level rises and the points reset to 0, so 8 points plus a batch of
			// 5 gives a level-up with 0 points left.
			if (Craft_Control.ItemCraftRare == Game_Control.Level_Craft_Weapon && Game_Control.Level_Craft_Weapon != Game_Control.GC.Craft_Slot_Weapon.Length) 
			{
				Game_Control.Curr_Exp_Craft_Weapon += Craft_Control.Value_toCraft;
				Game_Control.Stat_Created_Weapon += Craft_Control.Value_toCraft;
				ObscuredPrefs.SetInt("Stat_Created_Weapon", Game_Control.Stat_Created_Weapon);

				if (Game_Control.Curr_Exp_Craft_Weapon >= 10) 
				{
					Game_Control.Level_Craft_Weapon++;
					ObscuredPrefs.SetInt("Level_Craft_Weapon", Game_Control.Level_Craft_Weapon);

					Game_Control.Curr_Exp_Craft_Weapon = 0;

					// The slot for the level just completed shows its item icon. If a further slot
					// exists, it is activated with its icon hidden, and the Info_Open_New marker
					// is reparented onto it at positionSelectedCraft_Rare.
					NGUITools.SetActive (Game_Control.GC.Craft_Slot_Weapon [Game_Control.Level_Craft_Weapon - 1].GetComponent<Craft_Control> ().Icon_Item_Craft.gameObject, true);
					if (Game_Control.Level_Craft_Weapon < Game_Control.GC.Craft_Slot_Weapon.Length)
					{
						NGUITools.SetActive (Game_Control.GC.Craft_Slot_Weapon [Game_Control.Level_Craft_Weapon], true);
						NGUITools.SetActive (Game_Control.GC.Craft_Slot_Weapon [Game_Control.Level_Craft_Weapon].GetComponent<Craft_Control> ().Icon_Item_Craft.gameObject, false);
						Game_Control.GC.Info_Open_New.transform.parent = Game_Control.GC.Craft_Slot_Weapon [Game_Control.Level_Craft_Weapon].transform;
						Game_Control.GC.Info_Open_New.transform.localPosition = Craft_Control.positionSelectedCraft_Rare;
					}

					// At the last level the mastery bar is hidden and its texts are cleared.
					if (Game_Control.Level_Craft_Weapon == Game_Control.GC.Craft_Slot_Weapon.Length) 
					{
						NGUITools.SetActive (Game_Control.GC.Slider_Percent_Progress_Craft.transform.parent.gameObject, false);
						Game_Control.GC.Text_Progress_Craft.text = string.Empty;
						Game_Control.GC.Text_Info_Progress_Craft.text = string.Empty;
					}
						
				}
				// The bar shows points / 10, so 7 points gives 0.7 and "7/10".
				ObscuredPrefs.SetInt ("Curr_Exp_Craft_Weapon", Game_Control.Curr_Exp_Craft_Weapon);
				Game_Control.GC.Slider_Percent_Progress_Craft.value = Game_Control.Curr_Exp_Craft_Weapon / 10f;
				Game_Control.GC.Text_Progress_Craft.text = Game_Control.Curr_Exp_Craft_Weapon + "/10";
			}

			break;



		// Armor follows the Weapon rule with its own level, points, statistic and slot array;
		// Helmet, Shield, Boots, Necklaces and Ring below do the same.
		case "Armor":
			if (Craft_Control.ItemCraftRare == Game_Control.Level_Craft_Armor && Game_Control.Level_Craft_Armor != Game_Control.GC.Craft_Slot_Armor.Length) 
			{
				Game_Control.Curr_Exp_Craft_Armor += Craft_Control.Value_toCraft;
				Game_Control.Stat_Created_Armor += Craft_Control.Value_toCraft;
				ObscuredPrefs.SetInt("Stat_Created_Armor", Game_Control.Stat_Created_Armor);
				if (Game_Control.Curr_Exp_Craft_Armor >= 10) 
				{
					Game_Control.Level_Craft_Armor++;
					ObscuredPrefs.SetInt("Level_Craft_Armor", Game_Control.Level_Craft_Armor);

					Game_Control.Curr_Exp_Craft_Armor = 0;

					NGUITools.SetActive (Game_Control.GC.Craft_Slot_Armor [Game_Control.Level_Craft_Armor - 1].GetComponent<Craft_Control> ().Icon_Item_Craft.gameObject, true);
					if (Game_Control.Level_Craft_Armor < Game_Control.GC.Craft_Slot_Armor.Length)
					{
						NGUITools.SetActive (Game_Control.GC.Craft_Slot_Armor [Game_Control.Level_Craft_Armor], true);
						NGUITools.SetActive (Game_Control.GC.Craft_Slot_Armor [Game_Control.Level_Craft_Armor].GetComponent<Craft_Control> ().Icon_Item_Craft.gameObject, false);
						Game_Control.GC.Info_Open_New.transform.parent = Game_Control.GC.Craft_Slot_Armor [Game_Control.Level_Craft_Armor].transform;
						Game_Control.GC.Info_Open_New.transform.localPosition = Craft_Control.positionSelectedCraft_Rare;
					}


					if (Game_Control.Level_Craft_Armor == Game_Control.GC.Craft_Slot_Armor.Length) 
					{
						NGUITools.SetActive (Game_Control.GC.Slider_Percent_Progress_Craft.transform.parent.gameObject, false);
						Game_Control.GC.Text_Progress_Craft.text = string.Empty;
						Game_Control.GC.Text_Info_Progress_Craft.text = string.Empty;
					}
				}
				ObscuredPrefs.SetInt ("Curr_Exp_Craft_Armor", Game_Control.Curr_Exp_Craft_Armor);
				Game_Control.GC.Slider_Percent_Progress_Craft.value = Game_Control.Curr_Exp_Craft_Armor / 10f;
				Game_Control.GC.Text_Progress_Craft.text = Game_Control.Curr_Exp_Craft_Armor + "/10";
			}
			break;



		case "Helmet":
			if (Craft_Control.ItemCraftRare == Game_Control.Level_Craft_Helmet && Game_Control.Level_Craft_Helmet != Game_Control.GC.Craft_Slot_Helmet.Length) 
			{
				Game_Control.Curr_Exp_Craft_Helmet += Craft_Control.Value_toCraft;
				Game_Control.Stat_Created_Helmet += Craft_Control.Value_toCraft;
				ObscuredPrefs.SetInt("Stat_Created_Helmet", Game_Control.Stat_Created_Helmet);
				if (Game_Control.Curr_Exp_Craft_Helmet >= 10) 
				{
					Game_Control.Level_Craft_Helmet++;
					ObscuredPrefs.SetInt("Level_Craft_Helmet", Game_Control.Level_Craft_Helmet);

					Game_Control.Curr_Exp_Craft_Helmet = 0;

					NGUITools.SetActive (Game_Control.GC.Craft_Slot_Helmet [Game_Control.Level_Craft_Helmet - 1].GetComponent<Craft_Control> ().Icon_Item_Craft.gameObject, true);
					if (Game_Control.Level_Craft_Helmet < Game_Control.GC.Craft_Slot_Helmet.Length)
					{
						NGUITools.SetActive (Game_Control.GC.Craft_Slot_Helmet [Game_Control.Level_Craft_Helmet], true);
						NGUITools.SetActive (Game_Control.GC.Craft_Slot_Helmet [Game_Control.Level_Craft_Helmet].GetComponent<Craft_Control> ().Icon_Item_Craft.gameObject, false);
						Game_Control.GC.Info_Open_New.transform.parent = Game_Control.GC.Craft_Slot_Helmet [Game_Control.Level_Craft_Helmet].transform;
						Game_Control.GC.Info_Open_New.transform.localPosition = Craft_Control.positionSelectedCraft_Rare;
					}


					if (Game_Control.Level_Craft_Helmet == Game_Control.GC.Craft_Slot_Helmet.Length) 
					{
						NGUITools.SetActive (Game_Control.GC.Slider_Percent_Progress_Craft.transform.parent.gameObject, false);
						Game_Control.GC.Text_Progress_Craft.text = string.Empty;
						Game_Control.GC.Text_Info_Progress_Craft.text = string.Empty;
					}
				}
				ObscuredPrefs.SetInt ("Curr_Exp_Craft_Helmet", Game_Control.Curr_Exp_Craft_Helmet);
				Game_Control.GC.Slider_Percent_Progress_Craft.value = Game_Control.Curr_Exp_Craft_Helmet / 10f;
				Game_Control.GC.Text_Progress_Craft.text = Game_Control.Curr_Exp_Craft_Helmet + "/10";
			}
			break;



		case "Shield":
			if (Craft_Control.ItemCraftRare == Game_Control.Level_Craft_Shield && Game_Control.Level_Craft_Shield != Game_Control.GC.Craft_Slot_Shield.Length) 
			{
				Game_Control.Curr_Exp_Craft_Shield += Craft_Control.Value_toCraft;
				Game_Control.Stat_Created_Shield += Craft_Control.Value_toCraft;
				ObscuredPrefs.SetInt("Stat_Created_Shield", Game_Control.Stat_Created_Shield);
				if (Game_Control.Curr_Exp_Craft_Shield >= 10) 
				{
					Game_Control.Level_Craft_Shield++;
					ObscuredPrefs.SetInt("Level_Craft_Shield", Game_Control.Level_Craft_Shield);

					Game_Control.Curr_Exp_Craft_Shield = 0;

					NGUITools.SetActive (Game_Control.GC.Craft_Slot_Shield [Game_Control.Level_Craft_Shield - 1].GetComponent<Craft_Control> ().Icon_Item_Craft.gameObject, true);
					if (Game_Control.Level_Craft_Shield < Game_Control.GC.Craft_Slot_Shield.Length)
					{
						NGUITools.SetActive (Game_Control.GC.Craft_Slot_Shield [Game_Control.Level_Craft_Shield], true);
						NGUITools.SetActive (Game_Control.GC.Craft_Slot_Shield [Game_Control.Level_Craft_Shield].GetComponent<Craft_Control> ().Icon_Item_Craft.gameObject, false);
						Game_Control.GC.Info_Open_New.transform.parent = Game_Control.GC.Craft_Slot_Shield [Game_Control.Level_Craft_Shield].transform;
						Game_Control.GC.Info_Open_New.transform.localPosition = Craft_Control.positionSelectedCraft_Rare;
					}


					if (Game_Control.Level_Craft_Shield == Game_Control.GC.Craft_Slot_Shield.Length) 
					{
						NGUITools.SetActive (Game_Control.GC.Slider_Percent_Progress_Craft.transform.parent.gameObject, false);
						Game_Control.GC.Text_Progress_Craft.text = string.Empty;
						Game_Control.GC.Text_Info_Progress_Craft.text = string.Empty;
					}
				}
				ObscuredPrefs.SetInt ("Curr_Exp_Craft_Shield", Game_Control.Curr_Exp_Craft_Shield);
				Game_Control.GC.Slider_Percent_Progress_Craft.value = Game_Control.Curr_Exp_Craft_Shield / 10f;
				Game_Control.GC.Text_Progress_Craft.text = Game_Control.Curr_Exp_Craft_Shield + "/10";
			}
			break;


		case "Boots":
			if (Craft_Control.ItemCraftRare == Game_Control.Level_Craft_Boots && Game_Control.Level_Craft_Boots != Game_Control.GC.Craft_Slot_Boots.Length) 
			{
				Game_Control.Curr_Exp_Craft_Boots += Craft_Control.Value_toCraft;
				Game_Control.Stat_Created_Boots += Craft_Control.Value_toCraft;
				ObscuredPrefs.SetInt("Stat_Created_Boots", Game_Control.Stat_Created_Boots);
				if (Game_Control.Curr_Exp_Craft_Boots >= 10) 
				{
					Game_Control.Level_Craft_Boots++;
					ObscuredPrefs.SetInt("Level_Craft_Boots", Game_Control.Level_Craft_Boots);

					Game_Control.Curr_Exp_Craft_Boots = 0;

					NGUITools.SetActive (Game_Control.GC.Craft_Slot_Boots [Game_Control.Level_Craft_Boots - 1].GetComponent<Craft_Control> ().Icon_Item_Craft.gameObject, true);
					if (Game_Control.Level_Craft_Boots < Game_Control.GC.Craft_Slot_Boots.Length)
					{
						NGUITools.SetActive (Game_Control.GC.Craft_Slot_Boots [Game_Control.Level_Craft_Boots], true);
						NGUITools.SetActive (Game_Control.GC.Craft_Slot_Boots [Game_Control.Level_Craft_Boots].GetComponent<Craft_Control> ().Icon_Item_Craft.gameObject, false);
						Game_Control.GC.Info_Open_New.transform.parent = Game_Control.GC.Craft_Slot_Boots [Game_Control.Level_Craft_Boots].transform;
						Game_Control.GC.Info_Open_New.transform.localPosition = Craft_Control.positionSelectedCraft_Rare;
					}


					if (Game_Control.Level_Craft_Boots == Game_Control.GC.Craft_Slot_Boots.Length) 
					{
						NGUITools.SetActive (Game_Control.GC.Slider_Percent_Progress_Craft.transform.parent.gameObject, false);
						Game_Control.GC.Text_Progress_Craft.text = string.Empty;
						Game_Control.GC.Text_Info_Progress_Craft.text = string.Empty;
					}
				}
				ObscuredPrefs.SetInt ("Curr_Exp_Craft_Boots", Game_Control.Curr_Exp_Craft_Boots);
				Game_Control.GC.Slider_Percent_Progress_Craft.value = Game_Control.Curr_Exp_Craft_Boots / 10f;
				Game_Control.GC.Text_Progress_Craft.text = Game_Control.Curr_Exp_Craft_Boots + "/10";
			}
			break;



		// The type key is "Necklaces", plural, matching Craft_Click's switch and the pref keys.
		case "Necklaces":
			if (Craft_Control.ItemCraftRare == Game_Control.Level_Craft_Necklaces && Game_Control.Level_Craft_Necklaces != Game_Control.GC.Craft_Slot_Necklaces.Length) 
			{
				Game_Control.Curr_Exp_Craft_Necklaces += Craft_Control.Value_toCraft;
				Game_Control.Stat_Created_Necklaces += Craft_Control.Value_toCraft;
				ObscuredPrefs.SetInt("Stat_Created_Necklaces", Game_Control.Stat_Created_Necklaces);
				if (Game_Control.Curr_Exp_Craft_Necklaces >= 10) 
				{
					Game_Control.Level_Craft_Necklaces++;
					ObscuredPrefs.SetInt("Level_Craft_Necklaces", Game_Control.Level_Craft_Necklaces);

					Game_Control.Curr_Exp_Craft_Necklaces = 0;

					NGUITools.SetActive (Game_Control.GC.Craft_Slot_Necklaces [Game_Control.Level_Craft_Necklaces - 1].GetComponent<Craft_Control> ().Icon_Item_Craft.gameObject, true);
					if (Game_Control.Level_Craft_Necklaces < Game_Control.GC.Craft_Slot_Necklaces.Length)
					{
						NGUITools.SetActive (Game_Control.GC.Craft_Slot_Necklaces [Game_Control.Level_Craft_Necklaces], true);
						NGUITools.SetActive (Game_Control.GC.Craft_Slot_Necklaces [Game_Control.Level_Craft_Necklaces].GetComponent<Craft_Control> ().Icon_Item_Craft.gameObject, false);
						Game_Control.GC.Info_Open_New.transform.parent = Game_Control.GC.Craft_Slot_Necklaces [Game_Control.Level_Craft_Necklaces].transform;
						Game_Control.GC.Info_Open_New.transform.localPosition = Craft_Control.positionSelectedCraft_Rare;
					}

					if (Game_Control.Level_Craft_Necklaces == Game_Control.GC.Craft_Slot_Necklaces.Length) 
					{
						NGUITools.SetActive (Game_Control.GC.Slider_Percent_Progress_Craft.transform.parent.gameObject, false);
						Game_Control.GC.Text_Progress_Craft.text = string.Empty;
						Game_Control.GC.Text_Info_Progress_Craft.text = string.Empty;
					}
				}
				ObscuredPrefs.SetInt ("Curr_Exp_Craft_Necklaces", Game_Control.Curr_Exp_Craft_Necklaces);
				Game_Control.GC.Slider_Percent_Progress_Craft.value = Game_Control.Curr_Exp_Craft_Necklaces / 10f;
				Game_Control.GC.Text_Progress_Craft.text = Game_Control.Curr_Exp_Craft_Necklaces + "/10";
			}
			break;




		// A type that matches no case skips mastery, but the batch still finishes below.
		case "Ring":
			if (Craft_Control.ItemCraftRare == Game_Control.Level_Craft_Ring && Game_Control.Level_Craft_Ring != Game_Control.GC.Craft_Slot_Ring.Length) 
			{
				Game_Control.Curr_Exp_Craft_Ring += Craft_Control.Value_toCraft;
				Game_Control.Stat_Created_Ring += Craft_Control.Value_toCraft;
				ObscuredPrefs.SetInt("Stat_Created_Ring", Game_Control.Stat_Created_Ring);
				if (Game_Control.Curr_Exp_Craft_Ring >= 10) 
				{
					Game_Control.Level_Craft_Ring++;
					ObscuredPrefs.SetInt("Level_Craft_Ring", Game_Control.Level_Craft_Ring);

					Game_Control.Curr_Exp_Craft_Ring = 0;

					NGUITools.SetActive (Game_Control.GC.Craft_Slot_Ring [Game_Control.Level_Craft_Ring - 1].GetComponent<Craft_Control> ().Icon_Item_Craft.gameObject, true);
					if (Game_Control.Level_Craft_Ring < Game_Control.GC.Craft_Slot_Ring.Length)
					{
						NGUITools.SetActive (Game_Control.GC.Craft_Slot_Ring [Game_Control.Level_Craft_Ring], true);
						NGUITools.SetActive (Game_Control.GC.Craft_Slot_Ring [Game_Control.Level_Craft_Ring].GetComponent<Craft_Control> ().Icon_Item_Craft.gameObject, false);
						Game_Control.GC.Info_Open_New.transform.parent = Game_Control.GC.Craft_Slot_Ring [Game_Control.Level_Craft_Ring].transform;
						Game_Control.GC.Info_Open_New.transform.localPosition = Craft_Control.positionSelectedCraft_Rare;
					}

					if (Game_Control.Level_Craft_Ring == Game_Control.GC.Craft_Slot_Ring.Length) 
					{
						NGUITools.SetActive (Game_Control.GC.Slider_Percent_Progress_Craft.transform.parent.gameObject, false);
						Game_Control.GC.Text_Progress_Craft.text = string.Empty;
						Game_Control.GC.Text_Info_Progress_Craft.text = string.Empty;
					}
						
				}
				ObscuredPrefs.SetInt ("Curr_Exp_Craft_Ring", Game_Control.Curr_Exp_Craft_Ring);
				Game_Control.GC.Slider_Percent_Progress_Craft.value = Game_Control.Curr_Exp_Craft_Ring / 10f;
				Game_Control.GC.Text_Progress_Craft.text = Game_Control.Curr_Exp_Craft_Ring + "/10";
			}
			break;
		}


		// The new-slot marker is tinted with the colour of the crafted rarity from RareItemColor.
		Game_Control.GC.Info_Open_New.GetComponent<UISprite> ().gradientBottom = Game_Control.GC.RareItemColor [Craft_Control.ItemCraftRare];
		// Re-enables the warehouse UIGrid after the new items have been activated in it.
		Game_Control.GC.Grid_Warehouse.GetComponent<UIGrid> ().enabled = true;
		NGUITools.SetActive (Control_Click.CC.Button_NewCraft, true);
		// Clearing and saving CraftInProcess means Awake won't restore this craft on the next
		// start.
		Control_Click.CraftInProcess = false;
		ObscuredPrefs.SetBool ("CraftInProcess", false);
		// Cost labels for repeating the same batch: materials are Material_for_break[rare] ×
		// Value_toCraft, and gold is Cost_Craft[rare] × Value_toCraft shown against current gold.
		Game_Control.GC.Text_Craft_NeedClickToCraft.text = string.Format("{0:#,###0}", (Experience_Table.Material_for_break [Craft_Control.ItemCraftRare] * Craft_Control.Value_toCraft));
		Game_Control.GC.Text_Craft_NeedGoldToCraft.text = DoubleToText.CheckNumber (Game_Control.Gold) + " / " + DoubleToText.CheckNumber (Experience_Table.Cost_Craft [Craft_Control.ItemCraftRare] * Craft_Control.Value_toCraft);
		// The gold label turns reddish when gold is below the cost of a single item at this
		// rarity.
		if (Game_Control.Gold < Experience_Table.Cost_Craft [Craft_Control.ItemCraftRare]) 
		{
			Game_Control.GC.Text_Craft_NeedGoldToCraft.color = new Color (1f, 0.4f, 0.4f);
		}
		else Game_Control.GC.Text_Craft_NeedGoldToCraft.color = Color.white;

		Game_Control.GC.Text_Craft_Name.text = Localization.Get("name_" + Craft_Control.ItemCraftType + "_" + Craft_Control.ItemCraftRare);
		Game_Control.GC.Text_ValueToCraft.text = string.Empty + Craft_Control.Value_toCraft;
		ObscuredPrefs.SetString ("ItemCraftType", "Weapon"); // Мы можем выбрать только оружие после создания предмета

		// An interstitial after a craft shows at most once per 200 s counted by Update, and only
		// after the tutorial's AllTap stage.
		if (timer_ad <= 0) {
			if (Tutorial_Control.CurrentPart >= Tutorial_Control.Parts.AllTap) {
				timer_ad = 200;
				GoogleMobileAd.ShowInterstitialAd ();
			}
		}
    }

    /// <summary>
    /// Adds one to the stored-item count and fills the first empty slot, the first with ItemID 0.
    /// typeAdd 1 creates a new crafted item with random quality and a random hell flag; typeAdd 2
    /// copies Item.SelectedItem into the slot; any other value only updates the count. Each field
    /// is saved to ObscuredPrefs under a key ending with the slot's SlotID.
    /// </summary>
    public void AddItemToWarehouse(ObscuredInt typeAdd) // Прибавляем к складу +1 созданного предмета + загружаем предмет из векторного массива 
    {
		Game_Control.Warehouse_Have++;
		ObscuredPrefs.SetInt ("Warehouse_Have", Game_Control.Warehouse_Have);
		Game_Control.GC.Text_Warehouse_Value.text = string.Format(Localization.Get ("warehouse_value"), Game_Control.Warehouse_Have, Game_Control.Warehouse_Max);

		if (typeAdd == 1) 
		{
			for (int i = 0; i < Game_Control.GC.Warehouse_List.Length; i++) 
			{
				if (Game_Control.GC.Warehouse_List [i].ItemID == 0) 
				{
					NGUITools.SetActive (Created_Item [CheckHowMuchCreate], true);
					Created_Item [CheckHowMuchCreate].GetComponent<Item> ().SpriteItem.spriteName = Craft_Control.ItemCraftType + "_" + Craft_Control.ItemCraftRare;

					// Ring sprites are drawn 60 wide and all other types 72.
					if (Craft_Control.ItemCraftType == "Ring") 
					{
						Created_Item [CheckHowMuchCreate].GetComponent<Item> ().SpriteItem.width = 60;
					} else 
					{
						Created_Item [CheckHowMuchCreate].GetComponent<Item> ().SpriteItem.width = 72;
					}

					ObscuredBool Hell = false;

					// Random.Range(0, 101) with ints yields 0 to 100, so "≤ 5" succeeds for 6 of
					// 101 values, about 5.9%. Otherwise the success icon's hell sprite is switched
					// off, because the icons are reused from batch to batch.
					ObscuredFloat check_hell = Random.Range(0, 101);
					if (check_hell <= 5f)
					{
						Hell = true;
						NGUITools.SetActive(Created_Item[CheckHowMuchCreate].GetComponent<Item>().HellSprite.gameObject, true);
					}
					else if (Created_Item[CheckHowMuchCreate].GetComponent<Item>().HellSprite.gameObject.activeSelf) 
					{
						NGUITools.SetActive(Created_Item[CheckHowMuchCreate].GetComponent<Item>().HellSprite.gameObject, false);
					}

					// The ID is the Stat_ItemCreate value that CompleteCraft has just incremented,
					// and once it is set the slot no longer counts as empty.
					Game_Control.GC.Warehouse_List [i].ItemID = Game_Control.Stat_ItemCreate; // Наставили данные
					Game_Control.GC.Warehouse_List [i].TypeItem = Craft_Control.ItemCraftType;
					Game_Control.GC.Warehouse_List [i].Rare = Craft_Control.ItemCraftRare;
					// QualityCheck also tints the success icon's quality sprite with the rolled
					// quality's colour.
					Game_Control.GC.Warehouse_List [i].Quality = QualityCheck (Created_Item [CheckHowMuchCreate].GetComponent<Item> ().Sprite_Quality);
					Game_Control.GC.Warehouse_List [i].Level = 0;
					Game_Control.GC.Warehouse_List [i].MaterialForBreak = 0;

					if (Hell == true) 
					{
						Game_Control.GC.Warehouse_List [i].Hell_Quality = true;
						ObscuredPrefs.SetBool ("InventorySlot_Hell_Quality" + Game_Control.GC.Warehouse_List [i].SlotID, true);
						NGUITools.SetActive (Game_Control.GC.Warehouse_List [i].HellSprite, true);
					}

					// Both attributes are computed only after type, rarity, quality and level have
					// been written into the slot.
					Game_Control.GC.Warehouse_List [i].Attrib_1 = Game_Control.GC.Warehouse_List [i].CheckAttrib_1 (); // Строгая последовательность
					Game_Control.GC.Warehouse_List [i].Attrib_2 = Game_Control.GC.Warehouse_List [i].CheckAttrib_2 ();

					// Keys are per slot; for slot 12, for example, rarity is saved as
					// "InventorySlot_Rare12".
					ObscuredPrefs.SetInt ("InventorySlot_ItemID" + Game_Control.GC.Warehouse_List [i].SlotID, Game_Control.Stat_ItemCreate);
					ObscuredPrefs.SetInt ("InventorySlot_Rare" + Game_Control.GC.Warehouse_List [i].SlotID, Game_Control.GC.Warehouse_List [i].Rare);
					ObscuredPrefs.SetInt ("InventorySlot_Quality" + Game_Control.GC.Warehouse_List [i].SlotID, Game_Control.GC.Warehouse_List [i].Quality);
					ObscuredPrefs.SetString ("InventorySlot_TypeItem" + Game_Control.GC.Warehouse_List [i].SlotID, Game_Control.GC.Warehouse_List [i].TypeItem);
					ObscuredPrefs.SetInt ("InventorySlot_Level" + Game_Control.GC.Warehouse_List [i].SlotID, Game_Control.GC.Warehouse_List [i].Level);
					ObscuredPrefs.SetDouble ("InventorySlot_Attrib_1" + Game_Control.GC.Warehouse_List [i].SlotID, Game_Control.GC.Warehouse_List [i].Attrib_1);
					ObscuredPrefs.SetDouble ("InventorySlot_Attrib_2" + Game_Control.GC.Warehouse_List [i].SlotID, Game_Control.GC.Warehouse_List [i].Attrib_2);
					ObscuredPrefs.SetDouble("InventorySlot_MaterialForBreak" + Game_Control.GC.Warehouse_List[i].SlotID, Game_Control.GC.Warehouse_List[i].MaterialForBreak);

					NGUITools.SetActive (Game_Control.GC.Warehouse_List [i].gameObject, true);
					// LoadImageInventory then draws the slot, and the break ends the search at the
					// first free slot.
					Game_Control.GC.LoadImageInventory (Game_Control.GC.Warehouse_List [i]);

					break;
				}
			}
		} 
		else if (typeAdd == 2) 
		{
			// Returns the selected item to storage with its existing ItemID, unlike typeAdd 1,
			// which takes a new one; its upgrade costs CostUp_Gold and CostUp_Material are copied
			// and saved too.
			for (int i = 0; i < Game_Control.GC.Warehouse_List.Length; i++) 
			{
				if (Game_Control.GC.Warehouse_List [i].ItemID == 0) 
				{
					Game_Control.GC.Warehouse_List [i].ItemID = Item.SelectedItem.ItemID; // Наставили данные
					Game_Control.GC.Warehouse_List [i].TypeItem = Item.SelectedItem.TypeItem;
					Game_Control.GC.Warehouse_List [i].Rare = Item.SelectedItem.Rare;
					Game_Control.GC.Warehouse_List [i].Quality = Item.SelectedItem.Quality;
					Game_Control.GC.Warehouse_List [i].Level = Item.SelectedItem.Level;
					Game_Control.GC.Warehouse_List [i].Attrib_1 = Item.SelectedItem.Attrib_1;
					Game_Control.GC.Warehouse_List [i].Attrib_2 = Item.SelectedItem.Attrib_2;
					Game_Control.GC.Warehouse_List [i].CostUp_Gold = Item.SelectedItem.CostUp_Gold;
					Game_Control.GC.Warehouse_List [i].CostUp_Material = Item.SelectedItem.CostUp_Material;
					Game_Control.GC.Warehouse_List[i].MaterialForBreak = Item.SelectedItem.MaterialForBreak;

					if (Item.SelectedItem.Hell_Quality == true) 
					{
						Game_Control.GC.Warehouse_List [i].Hell_Quality = true;
						ObscuredPrefs.SetBool ("InventorySlot_Hell_Quality" + Game_Control.GC.Warehouse_List [i].SlotID, true);
						NGUITools.SetActive (Game_Control.GC.Warehouse_List [i].HellSprite, true);
					}

					ObscuredPrefs.SetInt ("InventorySlot_ItemID" + Game_Control.GC.Warehouse_List [i].SlotID, Game_Control.GC.Warehouse_List [i].ItemID);
					ObscuredPrefs.SetInt ("InventorySlot_Rare" + Game_Control.GC.Warehouse_List [i].SlotID, Game_Control.GC.Warehouse_List [i].Rare);
					ObscuredPrefs.SetInt ("InventorySlot_Quality" + Game_Control.GC.Warehouse_List [i].SlotID, Game_Control.GC.Warehouse_List [i].Quality);
					ObscuredPrefs.SetString ("InventorySlot_TypeItem" + Game_Control.GC.Warehouse_List [i].SlotID, Game_Control.GC.Warehouse_List [i].TypeItem);
					ObscuredPrefs.SetInt ("InventorySlot_Level" + Game_Control.GC.Warehouse_List [i].SlotID, Game_Control.GC.Warehouse_List [i].Level);
					ObscuredPrefs.SetDouble ("InventorySlot_Attrib_1" + Game_Control.GC.Warehouse_List [i].SlotID, Game_Control.GC.Warehouse_List [i].Attrib_1);
					ObscuredPrefs.SetDouble ("InventorySlot_Attrib_2" + Game_Control.GC.Warehouse_List [i].SlotID, Game_Control.GC.Warehouse_List [i].Attrib_2);
					ObscuredPrefs.SetDouble ("InventorySlot_CostUp_Gold" + Game_Control.GC.Warehouse_List [i].SlotID, Game_Control.GC.Warehouse_List [i].CostUp_Gold);
					ObscuredPrefs.SetDouble ("InventorySlot_CostUp_Material" + Game_Control.GC.Warehouse_List [i].SlotID, Game_Control.GC.Warehouse_List [i].CostUp_Material);
					ObscuredPrefs.SetDouble ("InventorySlot_MaterialForBreak" + Game_Control.GC.Warehouse_List[i].SlotID, Game_Control.GC.Warehouse_List[i].MaterialForBreak);

					NGUITools.SetActive (Game_Control.GC.Warehouse_List [i].gameObject, true);

					Game_Control.GC.LoadImageInventory (Game_Control.GC.Warehouse_List [i]);

					break;
				}
			}
		}
    }

		/// <summary>
		/// Rolls an integer from 0 to 100 and maps it to quality 5 down to 1: 0–7 gives 5 (8
		/// values), 8–15 gives 4 (8), 16–40 gives 3 (25), 41–75 gives 2 (35) and 76–100 gives 1
		/// (25), out of 101 values. The sprite takes QualityItemColor[quality − 1], so that array
		/// needs at least five entries.
		/// </summary>
		ObscuredInt QualityCheck(UISprite targetsprite)
		{
			ObscuredInt quality = 0;

			ObscuredFloat check_quality = Random.Range(0, 101);
			if (check_quality <= 7f) 
			{
				quality = 5;
			} 
			else if (check_quality <= 15f) 
			{
				quality = 4;
			} 
			else if (check_quality <= 40f) 
			{
				quality = 3;
			} 
			else if (check_quality <= 75f) 
			{
				quality = 2;
			} 
			else 
			{
				quality = 1;
			}

			targetsprite.color = Game_Control.GC.QualityItemColor[quality - 1];

			return quality;
		}

		/// <summary>
		/// Counts kills toward unlocking the next location, but only on a location beyond the last
		/// completed one and only until NeedMonsterKill is reached. On the kill that reaches the
		/// target, it stops any boss timer, then either calls FarmNewLevel when BlockScrollActive
		/// is set or marks the next location ready and hides the scroll block, and finally calls
		/// LevelCheck(true).
		/// </summary>
		public void CheckNeedKill () // Если убить нужное число монстров, то переход на другую локацию разблокировать
		{
			
			if (Game_Control.CurrentMonsterKill < Game_Control.NeedMonsterKill && Game_Control.CurrentLocation > Game_Control.LocationComplete) 
			{
				Game_Control.CurrentMonsterKill++;
				Text_NeedKill.text = Game_Control.CurrentMonsterKill + " / " + Game_Control.NeedMonsterKill;
				if (Game_Control.CurrentMonsterKill >= Game_Control.NeedMonsterKill) 
				{
					Game_Control.timerBossActive = false; // На случай, если остался таймер
					if (Game_Control.BlockScrollActive) 
					{
						Game_Control.GC.FarmNewLevel ();
					} else 
					{
						Game_Control.ReadyToNextLoc = true;
						NGUITools.SetActive (Game_Control.GC.Block_LocScroll.gameObject, false);
						Game_Control.BlockScrollActive = false;
					}
					Game_Control.GC.LevelCheck (true);
				}
				// The count is saved after every counted kill, including the one that reaches the
				// target.
				ObscuredPrefs.SetInt ("CurrentMonsterKill", Game_Control.CurrentMonsterKill);
			}

		}
}
