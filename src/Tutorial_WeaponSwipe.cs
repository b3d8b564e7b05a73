/*
 * Turns horizontal swipes on this UI element into the tutorial's WeaponSwitched step and taps into
 * a reload press; the shared isDragging flag tells a tap from a drag.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Tutorial_WeaponSwipe : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler, IPointerDownHandler, IPointerUpHandler
{
	[HideInInspector]
	public bool isSwipeActive = true;

	[SerializeField]
	private float _differenceValue = 0.05f;

	[HideInInspector]
	public bool _swipeDown;

	private bool isDragging;

	private Vector2 dragStartPosition;

	public void OnBeginDrag(PointerEventData eventData)
	{
		isDragging = false;
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		// Fraction of screen width moved, either way: on a 1000-pixel screen a 60-pixel drag gives
		// 0.06, above the 0.05 default.
		float num = (eventData.position.x - dragStartPosition.x) / (float)Screen.width;
		if (isSwipeActive && Mathf.Abs(num) > _differenceValue)
		{
			CompleteSwipeStep();
		}
		isDragging = false;
	}

	public void OnDrag(PointerEventData eventData)
	{
		// The start point is taken on the first OnDrag; OnBeginDrag only clears the flag.
		if (!isDragging)
		{
			isDragging = true;
			dragStartPosition = eventData.position;
		}
	}

	private void CompleteSwipeStep()
	{
		// Swipes count only while the tutorial waits at WeaponReloadEnd.
		if (Tutorial_Manager.Instance.CurrentTrigger == Tutorial_Manager.TriggerType.WeaponReloadEnd)
		{
			Tutorial_Manager.Instance.TriggerControl(Tutorial_Manager.TriggerType.WeaponSwitched);
		}
	}

	public void OnPointerDown(PointerEventData eventData)
	{
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		// With no drag under way, the release counts as a tap.
		if (!isDragging)
		{
			RoomController.Instance.RoomHud.Press_ReloadButton();
		}
	}
}
