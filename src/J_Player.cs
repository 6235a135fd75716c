/*
 * Runs an auto-moving player: the first tap or click schedules hasStarted 0.2 seconds later, and
 * from then Update moves the object right each frame. A further tap applies one upward force, and
 * the next Ground contact allows another jump. Touching a Border costs one of the static lifes;
 * while any remain the player goes back to startingPoint, and at zero the game-over panel shows
 * and the sprite hides. OnEnable resets lifes, started and ended, and hasEnded stops movement by
 * setting hasWon.
 */
using UnityEngine;

public class J_Player : MonoBehaviour
{
    public float runSpeed = 1f;
    public float jumpHeight = 1500;

	public float rotZ;

    public static int deaths;
    /// <summary>
    /// Shared by all instances; OnEnable sets it back to 5 and each Border hit takes one.
    /// </summary>
    public static int lifes = 5;

    /// <summary>
    /// True from a jump until the next Ground contact; while true no further jump force is applied.
    /// </summary>
    public bool notJumped;
    public bool pause;
    public bool dead;
    public bool hasWon;

    /// <summary>
    /// Keeps the ad message to at most one send per instance, even if more Border hits follow game
    /// over.
    /// </summary>
    public bool callCB;

    public static bool started;
    public static bool ended;
    public static bool nijaIsOn;
    
    public bool shrinkingOn;

    public GameObject startingPoint;
    public GameObject playerSprite;
    public GameObject CBPersistentObject;
    public GameObject trail;

    public GameObject shrinkingPlatformScript;

    public dfLabel welcomeLabel;

    public dfPanel go_Panel;

    public MonoBehaviour spinScript;

    public AudioClip hitSound;
    public AudioClip jumpSound;

    private void OnEnable()
    {
        transform.rotation = Quaternion.identity;

        lifes = 5;

        ended = false;
        started = false;
    }

    // Use this for initialization
    void Start()
    {
        // Moves the respawn marker to where the player begins, so every Border hit that leaves
        // lives returns the player here.
        startingPoint.transform.position = transform.position;

        rotZ = playerSprite.transform.rotation.z;

        spinScript = GetComponent<SpinObject>();

        CBPersistentObject = GameObject.Find("ChartboostPersistentObject");

        transform.rotation = Quaternion.identity;

    }

    // Update is called once per frame
    void Update()
    {


        if (Input.GetKey(KeyCode.G))
        {
            go_Panel.IsVisible = true;
        }

        
        // The run begins only through the delayed Invoke, so started is still false on this frame
        // and the same press cannot also trigger the jump below. Each press during the 0.2 seconds
        // schedules another call.
        if ((Input.GetMouseButtonDown(0) && !started) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began && !started))
        {
            Invoke("hasStarted", 0.2f);
            if (shrinkingOn)
            {
                shrinkingPlatformScript.SendMessage("shrinkingOn");
            }
        }

        if (!dead && started && !hasWon)
        {
            // runSpeed is in units per second: at 1 and 60 frames per second, each frame moves
            // about 0.017.
            transform.Translate(runSpeed * Time.deltaTime, 0, 0);

            if ((Input.GetMouseButtonDown(0) && !notJumped && started) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began && !notJumped && started))
            {
                spinScript.enabled = true;
                if (!ended)
                {
                    notJumped = true;
                    AudioSource.PlayClipAtPoint(jumpSound, transform.position);
                    GetComponent<Rigidbody2D>().AddForce(Vector2.up * jumpHeight);
                }
            }
        }



    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.collider.tag == "Ground")
        {
            spinScript.enabled = false;
            notJumped = false;
            transform.rotation = Quaternion.identity;
        }
        if (col.collider.tag == "Border")
        {

            lifes--;
            // Clearing started stops movement, so the player waits for a new tap. hasStarted turns
            // the trail back on.
            started = false;
            trail.SetActive(false);

            if (shrinkingOn && lifes > 0)
            {
                shrinkingPlatformScript.SendMessage("reset");
                shrinkingPlatformScript.SendMessage("shrinkingOff");
            }

            // With lifes at 2 a hit leaves 1 and takes the respawn branch below. With lifes at 1
            // it reaches 0 and ends here.
            if (lifes <= 0)
            {

                if (CBPersistentObject && !callCB)
                {
                    callCB = true;
                    CBPersistentObject.SendMessage("ShowChartboostAd");
                }

                go_Panel.IsVisible = true;
                dead = true;
                AudioSource.PlayClipAtPoint(hitSound, transform.position);


                playerSprite.SetActive(false);

            }
            if (lifes > 0)
            {
                AudioSource.PlayClipAtPoint(hitSound, transform.position);
                

                playerSprite.SetActive(false);
                gameObject.transform.position = startingPoint.transform.position;
                deaths++;
                playerSprite.SetActive(true);

            }
        }
    }

    public void hasStarted()
    {
        started = true;
        trail.SetActive(true);

    }

    public void toMenu()
    {
        Application.LoadLevel(103);
    }

    void invokeShrinkEnd()
    {
        shrinkingPlatformScript.SendMessage("shrinkingOff");
    }

    public void hasEnded()
    {
        hasWon = true;
    }
}
