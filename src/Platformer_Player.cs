using UnityEngine;

public class Platformer_Player : MonoBehaviour
{
    public bool jump;
    public float jumpHeight;
    // Use this for initialization
    void Start()
    {

    }



    // Update is called once per frame
    void Update()
    {
        if (jump)
        {
            jump = false;
            GetComponent<Rigidbody2D>().velocity = new Vector2(0, jumpHeight);
        }
    }

    public void canJump()
    {
        jump = true;
    }
}
