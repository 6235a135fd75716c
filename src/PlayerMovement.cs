/*
 * Drags this object after a mouse press or first touch while keeping the grab offset, so it does
 * not snap its centre to the pointer. A press records the offset between the object and the
 * raycast hit. Holding turns later hits into a target x and y. Every frame the object eases toward
 * that target at a capped speed. Awake stores the start spot in startPoint, and OnEnable returns
 * the object there.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour 
{
	private Ray ray;
	private RaycastHit rayCastHit;
	private Transform myTransform;
	
	public Transform startPoint;
	public Vector3 initialPosition;
	
	public float maxMoveSpeed = 37;
	private float characterNewXPosition;
	private float characterNewYPosition;
	public Vector3 fingerDownOffSet;
	
	void Awake()
	{
		initialPosition = transform.position;
		characterNewXPosition = initialPosition.x;
		characterNewYPosition = initialPosition.y;
		
		myTransform = transform;
		// startPoint must be assigned before Awake; its position is overwritten with this object's
		// own position so OnEnable can restore it.
		startPoint.position = myTransform.position;
	}
	
	void OnEnable()
	{
		myTransform.position = startPoint.transform.position;
		
		characterNewXPosition = initialPosition.x;
		characterNewYPosition = initialPosition.y;
	}
	
	void Update()
	{
		if( Input.GetMouseButtonDown(0) || ( Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began ) )
		{
			ray = Camera.main.ScreenPointToRay( Input.mousePosition );
			if( Physics.Raycast(ray,out rayCastHit) )
			{
				fingerDownOffSet.x = myTransform.position.x - rayCastHit.point.x;
				fingerDownOffSet.y = myTransform.position.y - rayCastHit.point.y;
			}
		}
		else if( Input.GetMouseButton(0) || ( Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved ) )
		{
			ray = Camera.main.ScreenPointToRay( Input.mousePosition );
			// With no 3D collider under the pointer the ray hits nothing, and the previous target
			// stays in place.
			if( Physics.Raycast(ray,out rayCastHit) )
			{
				characterNewXPosition = rayCastHit.point.x + fingerDownOffSet.x;
				characterNewYPosition = rayCastHit.point.y + fingerDownOffSet.y;
			}
		}
		Vector3 newPosition = myTransform.position;
		// MoveTowards never overshoots. At 37 units per second and a 0.02 s frame, each axis moves
		// at most 0.74 units per frame.
		newPosition.x = Mathf.MoveTowards( myTransform.position.x, characterNewXPosition, maxMoveSpeed * Time.smoothDeltaTime );
		myTransform.position = newPosition;
		newPosition = myTransform.position;
		newPosition.y = Mathf.MoveTowards( myTransform.position.y, characterNewYPosition, maxMoveSpeed * Time.smoothDeltaTime );
		myTransform.position = newPosition;
	}
}
