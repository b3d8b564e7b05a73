using UnityEngine;

/// <summary>
/// Sends events to the GameObject hit by a raycast from this camera.
/// </summary>
public class InputToEvent : MonoBehaviour
{
	/// <summary>
	/// Reference to the GameObject which was pressed recently.
	/// </summary>
	private GameObject goPressed;

	/// <summary>
	/// The point in world space that was hit by the most recent raycast.
	/// </summary>
	public static Vector3 inputHitPos;

	/// <summary>
	/// If you want to get the game object that is currently being pointed at, set this to true.
	/// Set it back to false when no longer needed, as it raycasts every frame.
	/// </summary>
	public bool DetectPointedAtGameObject;

	/// <summary>
	/// The GameObject that is currently being pointed at (if DetectPointedAtGameObject is set).
	/// </summary>
	public static GameObject PointedObject { get; private set; }

	/// <summary>
	/// A state value indicating finger's or mouse movement after a press.
	/// </summary>
	public bool Dragging;

	/// <summary>
	/// The Camera to raycast from.
	/// </summary>
	private Camera goCamera;

	/// <summary>
	/// The offset from the position where a drag started to the current position.
	/// </summary>
	public Vector2 DragDelta
	{
		get
		{
			// E.g. start (100,50), current (130,20) gives (30,-30).
			return Dragging ? vCurrentPos - vDragStart : Vector2.zero;
		}
	}

	/// <summary>
	/// Coordinate indicating where a drag started.
	/// </summary>
	private Vector2 vDragStart = Vector2.zero;

	/// <summary>
	/// The current finger or mouse position on screen.
	/// </summary>
	private Vector2 vCurrentPos = Vector2.zero;

	private void Start()
	{
		// RaycastObject needs a Camera on this GameObject.
		goCamera = GetComponent<Camera>();
	}

	private void Update()
	{
		if ( DetectPointedAtGameObject ) PointedObject = RaycastObject( Input.mousePosition );

		if ( Input.touchCount > 0 )
		{
			Touch recTouch0 = Input.GetTouch( 0 );
			vCurrentPos = recTouch0.position;
			// Only the first touch is followed; other phases only update the current position.
			if ( recTouch0.phase == TouchPhase.Began )
			{
				Press( recTouch0.position );
			}
			else if ( recTouch0.phase == TouchPhase.Ended )
			{
				Release( recTouch0.position );
			}
			// While any touch is present the mouse branch is skipped this frame, so one contact
			// cannot fire both paths.
			return;
		}

		vCurrentPos = Input.mousePosition;
		if ( Input.GetMouseButtonDown( 0 ) ) Press( Input.mousePosition );
		if ( Input.GetMouseButtonUp( 0 ) ) Release( Input.mousePosition );
		if ( Input.GetMouseButtonDown( 1 ) )
		{
			// Right press leaves Dragging false, so DragDelta stays zero.
			vDragStart = Input.mousePosition;
			goPressed = RaycastObject( vDragStart );
			if ( goPressed != null ) goPressed.SendMessage( "OnPressRight", SendMessageOptions.DontRequireReceiver );
		}
	}

	private void Press( Vector2 finger_pos )
	{
		vDragStart = finger_pos;
		Dragging = true;
		goPressed = RaycastObject( finger_pos );
		if ( goPressed != null ) goPressed.SendMessage( "OnPress", SendMessageOptions.DontRequireReceiver );
	}

	private void Release( Vector2 finger_pos )
	{
		if ( goPressed != null )
		{
			GameObject goReleased = RaycastObject( finger_pos );
			// OnClick fires only if the release ray hits the same object that was pressed;
			// OnRelease always goes to the pressed object.
			if ( goReleased == goPressed )
			{
				goPressed.SendMessage( "OnClick", SendMessageOptions.DontRequireReceiver );
			}
			goPressed.SendMessage( "OnRelease", SendMessageOptions.DontRequireReceiver );
			goPressed = null;
		}
		vDragStart = Vector2.zero;
		Dragging = false;
	}

	private GameObject RaycastObject( Vector2 finger_pos )
	{
		RaycastHit isHit;
		Ray ray = goCamera.ScreenPointToRay( finger_pos );
		// Hits beyond 200 units return null, and inputHitPos keeps its previous value.
		if ( Physics.Raycast( ray, out isHit, 200f ) )
		{
			inputHitPos = isHit.point;
			return isHit.collider.gameObject;
		}
		return null;
	}
}
