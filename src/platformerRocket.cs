/*
 * A rocket that moves along its own local right axis at a fixed speed. Every trigger contact ends
 * it, and only enemies receive RocketAttack and the bang sound.
 */
using UnityEngine;

public class platformerRocket : MonoBehaviour {

    public AudioClip bang;
	public float speed = 2f;
	public float offIn = 5;
	
	void OnDisable()
	{
		CancelInvoke();
	}
	
	void OnEnable()
	{
		Invoke("turnOff", offIn);
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(Vector2.right*speed*Time.deltaTime, Space.Self); 
	}
	
	void OnTriggerEnter2D(Collider2D col){
        if (col.GetComponent<Collider2D>().tag == "Enemy")
        {
            col.SendMessage("RocketAttack");
            AudioSource.PlayClipAtPoint(bang, transform.position);
            CancelInvoke();
        }
        gameObject.SetActive(false);	
	}
	
	void turnOff()
	{
		gameObject.SetActive(false);
	}
}
