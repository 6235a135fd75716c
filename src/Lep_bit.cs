/*
 * When a collider tagged Player enters the trigger, it plays one random clip from starSound, sends
 * AddCoin to that collider and deactivates itself.
 */
using UnityEngine;

public class Lep_bit : MonoBehaviour
{
    public AudioClip[] starSound;

    void OnTriggerEnter2D(Collider2D col)
    {

        if (col.GetComponent<Collider2D>().tag == "Player")
        {
            AudioSource.PlayClipAtPoint(starSound[Random.Range(0, starSound.Length)], transform.position);
            col.SendMessage("AddCoin");
            gameObject.SetActive(false);
        }
    }
}
