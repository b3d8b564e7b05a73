/*
 * Plays this weapon's deploy, reload and fire sounds through the AudioSource passed to Init, and
 * on each fire briefly shows one muzzle flash renderer, taking them in turn. Init must run before
 * any Do*Procedures call, since those calls use the stored audio source. The flash index is shared
 * by the coroutine and GetCurrentMuzzleFlashPosition.
 */
using System.Collections;
using UnityEngine;

public class TPWeaponView : MonoBehaviour
{
	[SerializeField]
	private WeaponData _weaponData;

	[SerializeField]
	private Renderer[] _renderers;

	[SerializeField]
	private MeshRenderer[] _muzzleFlashRenderers;

	private IEnumerator _muzzleFlashDisableCoroutine;

	private int _currentlyEnabledMuzzleFlash;

	[SerializeField]
	private AudioClip Deploy;

	[SerializeField]
	private AudioClip Fire;

	[SerializeField]
	private AudioClip Reload;

	private AudioSource _weaponAudioSource;

	public WeaponData Weapon
	{
		get
		{
			return this._weaponData;
		}
	}

	public ThirdPersonIKHolder IkHolder { get; private set; }

	public void Init(AudioSource audioSource, ThirdPersonIKHolder ikHolder)
	{
		this._weaponAudioSource = audioSource;
		this.IkHolder = ikHolder;
		this.HideMuzzleFlashes();
	}

	public WeaponData GetWeaponData()
	{
		return this._weaponData;
	}

	public void DoReloadProcedures()
	{
		this._weaponAudioSource.PlayOneShot(this.Reload);
	}

	public void DoDeployProcedures()
	{
		this._weaponAudioSource.PlayOneShot(this.Deploy);
	}

	public void DoFireProcedures()
	{
		this.EnableNextMuzzleFlash();
		this._weaponAudioSource.PlayOneShot(this.Fire);
	}

	private void EnableNextMuzzleFlash()
	{
		// Unity cannot start a coroutine on an inactive object, and melee weapons show no flash.
		if (!base.gameObject.activeInHierarchy || this.Weapon.WeaponType == WeaponType.Melee)
		{
			return;
		}
		// Restarting on rapid fire stops the previous 0.05 s wait early, so its renderer stays lit
		// and the index does not advance; the new run lights the same renderer again and hides it.
		if (this._muzzleFlashDisableCoroutine != null)
		{
			base.StopCoroutine(this._muzzleFlashDisableCoroutine);
		}
		this._muzzleFlashDisableCoroutine = this.EnableAndDisableCoroutine();
		base.StartCoroutine(this._muzzleFlashDisableCoroutine);
	}

	private IEnumerator EnableAndDisableCoroutine()
	{
		if (this._muzzleFlashRenderers.Length == 0)
		{
			yield return new WaitForSeconds(0.1f);
			yield break;
		}
		this._muzzleFlashRenderers[this._currentlyEnabledMuzzleFlash].enabled = true;
		// The integer Random.Range excludes its upper bound, so the yaw falls between -360 and 359
		// degrees.
		this._muzzleFlashRenderers[this._currentlyEnabledMuzzleFlash].transform.Rotate(0f, (float)Random.Range(-360, 360), 0f, Space.Self);
		yield return new WaitForSeconds(0.05f);
		this._muzzleFlashRenderers[this._currentlyEnabledMuzzleFlash].enabled = false;
		// The index wraps around, so three renderers fire in the order 0, 1, 2, 0.
		this._currentlyEnabledMuzzleFlash++;
		if (this._currentlyEnabledMuzzleFlash >= this._muzzleFlashRenderers.Length)
		{
			this._currentlyEnabledMuzzleFlash = 0;
		}
	}

	public void HideMuzzleFlashes()
	{
		if (this._muzzleFlashRenderers == null)
		{
			return;
		}
		for (int i = 0; i < this._muzzleFlashRenderers.Length; i++)
		{
			this._muzzleFlashRenderers[i].enabled = false;
		}
	}

	public Vector3 GetCurrentMuzzleFlashPosition()
	{
		// After a completed flash, the index already points at the next renderer to fire.
		return (this._muzzleFlashRenderers.Length <= 0) ? new Vector3(0f, 0f, 0f) : this._muzzleFlashRenderers[this._currentlyEnabledMuzzleFlash].transform.position;
	}

	public Renderer[] Renderers
	{
		get
		{
			return this._renderers;
		}
	}
}
