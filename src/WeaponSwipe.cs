/*
 * Turns horizontal drags on this UI element into weapon switches, and a release without a drag
 * into a reload press. OnDrag records where the drag starts, OnEndDrag measures travel from there,
 * and _isDrag lets OnPointerUp tell a tap from a drag.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class WeaponSwipe : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler, IPointerDownHandler, IPointerUpHandler
{
	[SerializeField]
	
	private float _differenceValue = 0.05f;

	[HideInInspector]
	public bool isSwipeActive = true;
	[HideInInspector]
	public bool _swipeDown;
	private bool _isDrag;
	private Vector2 _beginPosition;

	public void OnBeginDrag(PointerEventData eventData)
	{
		_isDrag = false;
	}

	public void OnDrag(PointerEventData eventData)
	{
		if (!_isDrag)
		{
			_isDrag = true;
			_beginPosition = eventData.position;
		}
	}
	
	public void OnEndDrag(PointerEventData eventData)
	{
		// Travel is measured as a fraction of screen width, so the threshold is the same at any
		// resolution. For example, a drag from x 100 to x 200 on a 1000-wide screen gives 0.1,
		// which is above 0.05, so the next weapon is selected.
		float num = (eventData.position.x - _beginPosition.x) / Screen.width;
		if (isSwipeActive && Mathf.Abs(num) > _differenceValue)
		{
			if (num > 0f)
			{
				SwitchToNextWeapon();
			}
			else
			{
				SwitchToPreviousWeapon();
			}
		}
		_isDrag = false;
	}
	
	public void OnPointerDown(PointerEventData eventData)
	{
	}
	
	public void OnPointerUp(PointerEventData eventData)
	{
		if (!_isDrag)
		{
			RoomController.Instance.RoomHud.Press_ReloadButton();
		}
	}

	private void SwitchToNextWeapon()
	{
		Inventory.Instance.SwitchWeaponTo(Direction.Next);
	}

	private void SwitchToPreviousWeapon()
	{
		Inventory.Instance.SwitchWeaponTo(Direction.Previous);
	}
}
