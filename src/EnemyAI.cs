using UnityEngine;

/// <summary>
/// Walks the enemy toward the object tagged Player while it may move. inRange is true while the
/// player is within attackRange, and false while the enemy can't move. cantMove starts true:
/// NinjaHit and NinjaShooter release it on sighting the player and set it again on death.
/// </summary>
public class EnemyAI : MonoBehaviour {

	public bool cantMove = true;
	public bool inRange;
	public float speed = 2f;
	public float attackRange = 1.5f;
	public Transform target;

	void Update ()
	{
		if (target == null)
		{
			GameObject player = GameObject.FindGameObjectWithTag ("Player");
			if (player != null)
				target = player.transform;
		}

		if (cantMove || target == null)
		{
			inRange = false;
			return;
		}

		inRange = Vector2.Distance (transform.position, target.position) <= attackRange;
		if (!inRange)
		{
			Vector3 pos = transform.position;
			pos.x = Mathf.MoveTowards (pos.x, target.position.x, speed * Time.deltaTime);
			transform.position = pos;
		}
	}
}
