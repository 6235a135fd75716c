/*
 * Runs the in-level HUD and level flow. Each frame it reloads the saved star and ammo totals from
 * PlayerPrefs and redraws the counters, key icons and hearts from the static key, gems and lifes
 * values. It also fades in the win or game-over panel once a flag is set. The intro runs in a
 * fixed order: panelStarter shows the smoke, hasFadedPanel fires 1.5 s later, Update then fades
 * the black bars and stage label, and hasStarted hides the starting panel 2 s after that. Start
 * finds the player, goal, enemies and ammo packs by tag, so those tagged objects must exist when
 * the scene loads.
 */
using UnityEngine;

public class lep_inGameUI : MonoBehaviour {

    /// <summary>
    /// Static, so the value is shared with every other script and survives scene loads. It is only
    /// true while lifes is exactly 1.
    /// </summary>
    public static bool lastLife;
    /// <summary>
    /// Static life count, reset to 3 in both OnEnable and Start. Update clamps it to 3 and picks
    /// the hearts from it.
    /// </summary>
    public static int lifes = 3;

    public bool prefReset;
    public bool cheat;
    public GameObject doorScript;
    public GameObject[] enemys;
    public GameObject[] ammoPacks;
    public GameObject startSmoke;
	public GameObject ChartBoost;

    public dfPanel startingPanel;
    public dfPanel GO_Panel;
    public dfPanel WIN_Panel;
    public dfSprite topBlackBG;
    public dfSprite bottomBlackBG;
    public dfLabel stageText;

    public bool lastStage;
    private bool started;
    private bool win;
    private bool died;
    private bool ended;
    private bool hasFaded;
    private bool startInvoke;

    public MonoBehaviour playerScript;

    /// <summary>
    /// key and gems are reset per level. ammo is overwritten each frame from the "Lep_Ammo" pref,
    /// so writes to it are lost unless they also go to PlayerPrefs.
    /// </summary>
    public static int key;
    public static int ammo;
    public static int gems;
    private int stars;
    public int lvl;

    public dfSprite heart1;
    public dfSprite heart2;
    public dfSprite heart3;
    public dfSprite key_1;
    public dfSprite key_2;
    public dfButton star;
    public dfButton star2;
    public dfButton star3;
    public dfLabel starsCounter;
    public dfLabel ammoCounter;
    public dfLabel gemCounter;

    public bool[] worldIs;
    public bool enemysResetOnPlayerDeath;
    public bool coinsResetOnPlayerDeath;

    public dfButton normalGunButton;

    /// <summary>
    /// Resets the shared counters and time scale whenever this component is enabled, before Start
    /// runs.
    /// </summary>
    void OnEnable()
    {
        key = 0;
        gems = 0;
        lifes = 3;
        unPause();
    }

    // Use this for initialization
    void Start () {
        // Restores normal time in case the previous scene was left paused.
        unPause();
		ChartBoost = GameObject.Find("ChartboostPersistentObject");
        playerScript = GameObject.FindGameObjectWithTag("Player").GetComponent<lep_Mover>();
        startSmoke = GameObject.FindGameObjectWithTag("StartPuff");
        startSmoke.SetActive(false);
        playerScript.enabled = true;
        ended = false;
        lastLife = false;
        enemys = GameObject.FindGameObjectsWithTag("Enemy");
        ammoPacks = GameObject.FindGameObjectsWithTag("Ammo");
        ammo = PlayerPrefs.GetInt("Lep_Ammo");

        //starting porprties
        doorScript = GameObject.FindGameObjectWithTag("Goal");
        key = 0;
        gems = 0;
        lifes = 3;
		// The stage label comes from the build index minus a per-world offset. For example, index
		// 5 in world 0 gives "Stage 1 - 4", and index 13 in world 1 gives "Stage 2 - 2". If
		// several flags are true, the last one wins.
		if(worldIs[0]){
			lvl = Application.loadedLevel;
            lvl=lvl-1;
			stageText.Text = "Stage 1 - "+lvl;
		}
		if(worldIs[1]){
			lvl = Application.loadedLevel;
            lvl = lvl-11;
			stageText.Text = "Stage 2 - "+lvl;
		}
		if(worldIs[2]){
			lvl = Application.loadedLevel;
            lvl=lvl-21;
			stageText.Text = "Stage 3 - "+lvl;
		}
    }
	
	// Update is called once per frame
	void Update () {
        // PlayerPrefs is re-read every frame, so an AddCoin write shows up on the next frame.
        stars = PlayerPrefs.GetInt("stars");
        ammo = PlayerPrefs.GetInt("Lep_Ammo");
        starsCounter.Text = stars.ToString();
        ammoCounter.Text = ammo.ToString();
        gemCounter.Text = gems.ToString();

        // The flag clears itself, so the 5000-star and 10000-ammo grant is applied only once per
        // time it is set.
        if (cheat) {
            cheat = false;
            stars += 5000;
            PlayerPrefs.SetInt("stars", stars);
            PlayerPrefs.SetInt("Lep_Ammo", 10000);
        }

        // Wipes every saved pref, including stars and ammo, then clears the flag.
        if (prefReset) {
            prefReset = false;
            PlayerPrefs.DeleteAll();
        }

        //gizmos
        if (key >= 1) {
            // A key count below 0 is clamped back to 0 with both icons hidden. A count of 1 shows
            // only the first icon.
            key_1.IsVisible = true;
        }
        if (key >= 2) {
            key_2.IsVisible = true;
        }
        if (key <= 0) {
            key = 0;
            key_1.IsVisible = false;
            key_2.IsVisible = false;
        }

        //lifes
        if (lifes >= 3) {
            // Counts above 3 are clamped. heart1 is shown only in the 1-life branch, and hearts 2
            // and 3 are shown here.
            lifes = 3;
            heart3.IsVisible = true;
            heart2.IsVisible = true;
            lastLife = false;
        }
        if (lifes == 2) {
            heart3.IsVisible = false;
            heart2.IsVisible = true;
            lastLife = false;
        }
        if (lifes == 1) {
            heart1.IsVisible = true;
            heart2.IsVisible = false;
            heart3.IsVisible = false;
            lastLife = true;
        }
        // The died guard makes the ad broadcast happen only once. haveDied sets died directly, so
        // that path shows the game-over panel without the broadcast.
        if (lifes <= 0 && !died) {
            died = true;
            heart3.IsVisible = false;
            heart2.IsVisible = false;
            heart1.IsVisible = false;
            ChartBoost.BroadcastMessage("ShowChartboostAd");
        }
        if (died) {
            disablePlayerScript();
            GO_Panel.IsVisible = true;
            // Adds 2 opacity per second, so the panel goes from 0 to 1 in about half a second.
            // This runs every frame while died stays true.
            GO_Panel.Opacity += 2f * Time.deltaTime;
        }
        if (win) {
            // The ended guard schedules the player lock only once and lets it happen 1 s after the
            // win.
            if (!ended) {
                ended = true;
                Invoke("disablePlayerScript", 1f);
            }
            WIN_Panel.IsVisible = true;
            WIN_Panel.Opacity += 2f * Time.deltaTime;
            // Star buttons follow the gems collected: 3 or more enables all three and 1 enables
            // one. With 0 gems the buttons keep whatever state they had.
            if (gems >= 3)
            {
                star.IsEnabled = true;
                star2.IsEnabled = true;
                star3.IsEnabled = true;
            }
            if (gems == 2) {
                star.IsEnabled = true;
                star2.IsEnabled = true;
                star3.IsEnabled = false;
            }
            if (gems == 1) {
                star.IsEnabled = true;
                star2.IsEnabled = false;
                star3.IsEnabled = false;
            }
        }

        //fade BGs
        if (hasFaded)
        {
            // The intro fade starts only after hasFadedPanel. The startInvoke guard queues
            // hasStarted once, 2 s after the fade begins, which then stops the fade.
            if (!started)
            {
                topBlackBG.Opacity -= 1f * Time.deltaTime;
                bottomBlackBG.Opacity -= 1f * Time.deltaTime;
                stageText.Opacity -= 1f * Time.deltaTime;
                if (!startInvoke)
                {
                    startInvoke = true;
                    Invoke("hasStarted", 2f);
                }
            }
        }
    }

    //Events
    //pause----------------------------
    public void next()
    {
        // Loads the next build index. On the last stage it returns to the level menu instead.
        if (!lastStage)
        {
            int lvl = Application.loadedLevel;
            lvl += 1;
            Application.LoadLevel(lvl);
        }
        else
        {
            backToLevels();
        }
    }
	
	public void backToLevels(){
        unPause();
        // The static flag on Lep_Main_UI is set before scene 1 loads, so it is readable there.
        Lep_Main_UI.worldDone = true;
		Application.LoadLevel(1);
	}

    public void loadMain(){
        Application.LoadLevel(1);
    }
	
	/// <summary>
	/// Invoked by panelStarter. It starts the fade in Update and pushes the starting panel behind
	/// the other controls.
	/// </summary>
	public void hasFadedPanel(){
		hasFaded = true;
		startingPanel.SendToBack();
	}

    void hasStarted()
    {
        started = true;
        startingPanel.IsVisible = false;
        startingPanel.IsEnabled = false;
    }

    public void haveWon()
    {
        win = true;
    }

    public void haveDied()
    {
        died = true;
    }

    /// <summary>
    /// Removes one life. It can also respawn every enemy and ammo pack found in Start, including
    /// any that were deactivated earlier.
    /// </summary>
    public void beenHit() {
        lifes -= 1;
        if (enemysResetOnPlayerDeath)
        {
            activateEnemys();
        }
        if (coinsResetOnPlayerDeath) {
            activateAmmoPacks();
        }
    }

    public void enablePlayerScript() {
        playerScript.enabled = true;
    }

    public void disablePlayerScript() {
        playerScript.enabled = false;
    }

    //stars&ammo------------------------
    public void AddCoin()
    {
        // This local shadows the static ammo field. Only the stored pref is increased, and Update
        // copies it back into the static field.
        int ammo = PlayerPrefs.GetInt("Lep_Ammo");
        ammo += 1;
        PlayerPrefs.SetInt("Lep_Ammo", ammo);
    }

    //level starting/restarting----------

    public void restartStage() {
        int lvl = Application.loadedLevel;
        Application.LoadLevel(lvl);
    }

    public void shoot() {
        playerScript.SendMessage("shoot");
    }

    /// <summary>
    /// A time scale of 0 stops deltaTime-based movement and Invoke timers until unPause sets it
    /// back to 1.
    /// </summary>
    public void pause() {
        Time.timeScale = 0;
    }

    public void unPause() {
        Time.timeScale = 1;
    }

    public void hideShootBtn()
    {
        normalGunButton.IsVisible = false;
    }

    //Enemys------------------
    public void activateEnemys() {
        for (int i = 0; i < enemys.Length; i++) {
            enemys[i].SetActive(true);
        }
    }

    public void activateAmmoPacks() {
        for (int i = 0; i < ammoPacks.Length; i++) {
            ammoPacks[i].SetActive(true);
        }
    }

    /// <summary>
    /// Entry point of the intro sequence; the smoke object was hidden in Start.
    /// </summary>
    public void panelStarter() {
        startSmoke.SetActive(true);
        Invoke("hasFadedPanel", 1.5f);
    }
}
