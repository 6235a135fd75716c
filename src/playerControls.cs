/*
 * Controls a player confined to a fixed screen rectangle. Leaving the rectangle, or touching a
 * Border while godMode is off, costs a life. With lives left the player respawns at startingPoint
 * after 2 s, otherwise the game-over panel and an ad are shown. Reaching the Goal wins only once
 * objectiveStars is 0 or lower. The static fields expose progress and death state to other
 * scripts, and keyboard keys give debug shortcuts.
 */
using UnityEngine;

public class playerControls : MonoBehaviour {

    public dfPanel win_Panel;
    public dfPanel GO_Panel;

    public bool stop;
    public bool godMode;
    public bool shieldProtection;
    public float speed = 3;

    Vector3 targetPos;

    public dfSprite life1;
    public dfSprite life2;
    public dfSprite life3;

    public GameObject gameOverSprite;
    public GameObject winSprite;  
    public GameObject playerSmash;

    public AudioClip winSound;
    public AudioClip smashSound;

    /// <summary>
    /// Static copies that other scripts can read: objectiveStatic mirrors objective every frame,
    /// and objectiveStars starts at objective in Awake.
    /// </summary>
    public static int objectiveStatic = 0;
    public static int stars;
    public static int objectiveStars;
    public int objStarsInt;
    public int objective = 1;
    public int lifes = 3;

    public static bool done;
    public static bool isDead;


    public GameObject mainCam;
	public GameObject CBPersistentObject;
    public GameObject starBurst;
    public GameObject shield;
    public GameObject ghost;
    public GameObject playerSprite;
    public GameObject[] starObjs;
    public GameObject flurryScript;
    public Transform startingPoint;

    void Awake()
    {
        stars = PlayerPrefs.GetInt("stars");
        done = false;

        // The shield is activated first because FindGameObjectWithTag only finds active objects.
        // The shield and ghost are then hidden. The ghost must already be active in the scene for
        // its lookup to work.
        targetPos = gameObject.transform.position;
        objectiveStars = objective;
        startingPoint.position = gameObject.transform.position;
        shield.SetActive(true);
        shield = GameObject.FindGameObjectWithTag("Shield");
        shield.SetActive(false);
        ghost = GameObject.FindGameObjectWithTag("Ghost");
        ghost.SetActive(false);
    }

    void OnEnable()
    {
        // OnEnable also runs on every respawn, so death state is cleared and the Flurry call is
        // made again each time.
        mainCam = GameObject.FindGameObjectWithTag("MainCamera");
        mainCam.GetComponent<Camera>().orthographicSize = 5.6f;
        isDead = false;
		CBPersistentObject = GameObject.Find("ChartboostPersistentObject");
        Invoke("flurry", 1f);
        objStarsInt = objective;
        starObjs = GameObject.FindGameObjectsWithTag("Star");
    }
	
	// Update is called once per frame
	void Update () {
        objectiveStatic = objective;

        //cheats
        if (Input.GetKeyDown(KeyCode.N))
        {
            int lvl = Application.loadedLevel;
            lvl += 1;
            Application.LoadLevel(lvl);
        }
        if (Input.GetKeyDown(KeyCode.B))
        {
            int lvl = Application.loadedLevel;
            lvl -= 1;
            Application.LoadLevel(lvl);
        }
        if (Input.GetKeyDown(KeyCode.I))
        {
            godMode = true;
            shieldProtection = true;
        }
        //Back BTN
        if (Input.GetKeyDown(KeyCode.Escape)) {
            // Escape shows an ad and returns to scene 1.
            CBPersistentObject.SendMessage("ShowChartboostAd");
            Application.LoadLevel(1);
        }

        //shield
        if (shieldProtection) {
            // The flag is consumed on the frame it is seen. The shield then stays up until
            // shieldOff sends shieldFlash 7 s later, and shieldOff does not hide it itself.
            print("Shield is On ");
            shieldProtection = false;
            shield.SetActive(true);
            Invoke("shieldOff", 7f);
        }
        
        if (Input.GetKeyDown(KeyCode.S))
        {
            stars += 5000;
        }

        if (Input.GetKeyDown(KeyCode.G))
        {
            GO_Panel.IsVisible = true;
            GO_Panel.enabled = true;
            GO_Panel.SendMessage("fadeOut");
        }

        //crash points!
        if (gameObject.transform.position.x < -6.5)
        {
            // The bounds are x from -6.5 to 6.7 and y from -4.5 to 4.5. They apply even in
            // godMode, which only skips the Border trigger.
            crashed();
        }
        if (gameObject.transform.position.x > 6.7)
        {
            crashed();
        }
        if (gameObject.transform.position.y < -4.5)
        {
            crashed();
        }
        if (gameObject.transform.position.y > 4.5)
        {
            crashed();
        }
        // Once done is set it is only reset in Awake.
        if (objectiveStars <= 0)
        {
            done = true;
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.GetComponent<Collider2D>().tag == "Border" && !godMode)
        {
            crashed();
        }
        if (col.GetComponent<Collider2D>().tag == "Goal" && objectiveStars <= 0)
        {
            winner();
        }
    }

	//enemy hit
    public void crashed()
    {
        // Starting from 3 lives, the first crash leaves 2 and reduceLifes hides life3. The third
        // crash reaches 0 and calls dead instead of scheduling a respawn.
        lifes -= 1;
		Instantiate(starBurst, transform.position, transform.rotation);
        isDead = true;
        reduceLifes();
        AudioSource.PlayClipAtPoint(smashSound, transform.position);
        Instantiate(playerSmash, transform.position, transform.rotation);
        gameObject.SetActive(false);
        if (lifes > 0)
        {
            Invoke("restarting", 2f);
        }
        else
        {
            dead();
        }
    }

    public void restarting()
    {
        transform.position = startingPoint.position;
        gameObject.SetActive(true);
        isDead = false;
    }

    public void dead()
    {
        isDead = true;
        Instantiate(playerSmash, transform.position, transform.rotation);
        gameOverSprite.SetActive(true);
        GO_Panel.IsVisible = true;
        GO_Panel.SendMessage("fadeOut");
        CBPersistentObject.SendMessage("ShowChartboostAd");
        gameObject.SetActive(false);
    }

    public void winner()
    {
        AudioSource.PlayClipAtPoint(winSound, transform.position);
        gameObject.SetActive(false);
        winSprite.SetActive(true);
        win_Panel.IsVisible=true;
        win_Panel.SendMessage("fadeOut");
    }

    public void passed()
    {
        int lvl = Application.loadedLevel;
        lvl += 1;
        Application.LoadLevel(lvl);
    }

    /// <summary>
    /// Hides one icon per count: 2 hides life3, 1 hides life2, 0 hides life1. Other values change
    /// nothing.
    /// </summary>
    public void reduceLifes()
    {
        if (lifes == 2)
        {
            life3.IsVisible = false;
        }
        if (lifes == 1)
        {
            life2.IsVisible = false;
        }
        if (lifes == 0)
        {
            life1.IsVisible = false;
        }
    }

    public void stopMoving()
    {
        stop = true;
    }

    public void startMoving()
    {
        stop = false;
    }

    public void flurry()
    {
        flurryScript = GameObject.FindGameObjectWithTag("FlurryScript");
        flurryScript.SendMessage("Flurry_SceneHasStarted");
    }

    public void shieldOff()
    {
        shield.SendMessage("shieldFlash");
    }

    public void shieldOn()
    {
        shieldProtection = true;
    }

    /// <summary>
    /// Swaps the sprite for the ghost and grants 2 s of Border immunity, after which godModeOff
    /// restores both.
    /// </summary>
    public void godModeOn()
    {
        godMode = true;
        playerSprite.SetActive(false);
        ghost.SetActive(true);
        Invoke("godModeOff", 2f);
    }

    public void godModeOff()
    {
        godMode = false;
        ghost.SetActive(false);
        playerSprite.SetActive(true);
    }
}
