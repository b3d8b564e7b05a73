/*
 * Shows one weapon's name, picture and stat sliders, and on click plays a sound and passes itself
 * to the main menu's weapon panel as the selection.
 */
using UnityEngine;
using UnityEngine.UI;
public class WeaponItem : MonoBehaviour
{
	public Text _weaponName;

	public Image _weaponImage;

	public Image _activeImage;

	public Slider _damage;

	public Slider _speed;

	public Slider _distance;

	[HideInInspector]
	public WeaponMenuItem WeaponMenuItem;

	public void OnClick()
	{
		SoundManager.Instance.PlayClickSound();
		CriStrike_MainMenu.Instance.weaponPanel.ChangeSelectedWeapon(this);
	}

	public void Init(string weaponName, Sprite weaponSprite, float damage, float speed, float distance)
	{
		_weaponName.text = weaponName;
		_weaponImage.sprite = weaponSprite;
		_damage.value = damage;
		// The helper's result is subtracted from 10, so it fills the bar inversely: a return of 9
		// gives 1.
		_speed.value = 10f - SequenceCodecHelpers.RemapToRangeThird(speed, 0.1f, 1.55f, 1f, 9f);
		_distance.value = distance;
	}
}
