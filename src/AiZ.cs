/*
 * Chases a target in 2D: each frame it faces the target and, while farther than targetDistance,
 * moves toward it at speed units per second. Touching the player pauses a non-stalker for two
 * seconds or resumes a stalker. While the player is dead, it snaps back to its start position
 * every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class AiZ : MonoBehaviour
{
    //position
    public static bool reseting = false;
    public Transform target;
    public float speed = 3;
    public bool stopChaser;
    public float targetDistance = 1;
    public bool stalker;
    public Vector3 TransformPosition;
    // Use this for initialization
    void Start()
    {
        // The start position saved here is where rSet returns the object.
        TransformPosition = gameObject.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (stopChaser == false)
        {
            transform.LookAt(target.position);
            transform.Rotate(new Vector3(0, -90, 0), Space.Self);//correcting the original rotation


            if (Vector3.Distance(transform.position, target.position) > targetDistance)
            {
                // LookAt points local z at the target, and the -90 turn brings local x onto that
                // direction, so moving along x heads toward the target.
                transform.Translate(new Vector3(speed * Time.deltaTime, 0, 0));

            }

        }
        if (playerControls.isDead == true)
		{
      rSet ();
    }
    }
  private void OnTriggerEnter2D(Collider2D col)
  {
    if (col.GetComponent<Collider2D>().tag == "Player" && stalker == false)
    {
      stopChasing();
    }
    if (col.GetComponent<Collider2D>().tag == "Player" && stalker == true)
    {
      startChasing();
    }

  }
  public void startChasing()
  {
    stopChaser = false;

  }
  public void stopChasing()
  {
    stopChaser = true;

    // stopChaser stays true until this delayed call runs, unless a stalker touch resumes chasing
    // sooner.
    Invoke("startChasing", 2f);

  }
  public void rSet()
  {
    transform.position = TransformPosition;

  }
  public void resetingAll()
  {
    reseting = true;
  }
}
