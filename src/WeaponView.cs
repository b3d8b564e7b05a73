/*
 * Drives a weapon's on-screen behaviour: its animation clips, rotating muzzle flashes, sounds
 * fired from animation events, and a timed reload. Init must run first, since it fills the
 * Animation, AudioSource and muzzle renderer fields the other methods read. CreateAnimationEvents
 * adds a PlayClip event to each configured clip, and each event passes its index back into
 * _animationEvents. While a reload runs, Inventory.Instance.IsScoped stays true; it is cleared
 * when the reload timer ends or when StopReload cancels it.
 */
using UnityEngine;
using System.Collections;

public class WeaponView : MonoBehaviour {

	
	[SerializeField]
	protected WeaponData _weaponData;
	
	protected Animation AnimationSource;
	
	[SerializeField]
	protected AnimationClip _deploy, _idle, _fire, _reload;
	
	[SerializeField]
	protected Renderer _renderers;

	
	[SerializeField]
	protected Transform[] _muzzleFlashes;
	
	protected MeshRenderer[] MuzzleFlashRenderers;
	protected int CurrentMuzzleIndex;
	protected IEnumerator MuzzleFlashRoutine;
	
	protected AudioSource WeaponAudio;
	
	[SerializeField]
	protected CustomAnimationEvent[] _animationEvents;
	
	protected bool IsReloading;
	protected IEnumerator ReloadRoutine;
	

	/// <summary>
	/// Init the specified audioSource.
	/// </summary>
	/// <param name="audioSource">Audio source.</param>
	public virtual void Init(AudioSource audioSource)
	{
		AnimationSource = GetComponent<Animation>();
		WeaponAudio = audioSource;
		
		MuzzleFlashRenderers = new MeshRenderer[_muzzleFlashes.Length];
		
		for(int i = 0; i < MuzzleFlashRenderers.Length; i++)
		{
			MuzzleFlashRenderers[i] = _muzzleFlashes[i].GetComponent<MeshRenderer>();
			MuzzleFlashRenderers[i].enabled = false;
		}
		
		HideMuzzleFlashes();
	}
		
	public UnityEngine.Renderer MainRenderer{get{return _renderers;}}
	

	public float PlayDeploy()
	{
		// Scales playback so the clip lasts DeployTime, for example a 2 s clip with DeployTime 1
		// gets speed 2. The return value is the clip's length at normal speed.
		AnimationSource[_deploy.name].speed = AnimationSource[_deploy.name].length / _weaponData.DeployTime;
		
		AnimationSource.Play(_deploy.name);
		
		AnimationSource.PlayQueued(_idle.name);
		
		return _deploy.length;
	}

	public void PlayIdle()
	{
		AnimationSource.CrossFade(_idle.name);
	}

	public void AddAnimationEvent(CustomAnimationEvent animationEvent, int Counter)
	{
		Animation thisAnimation = GetComponent<Animation>();
		
		AnimationEvent anEvent = new AnimationEvent();
		anEvent.functionName = "PlayClip";
		anEvent.intParameter = Counter;
		// Converts the frame number into seconds. For example, frame 15 of a 30 fps clip gives 0.5
		// s.
		anEvent.time = animationEvent.Frame/thisAnimation.GetClip(animationEvent.AnimClipName).frameRate;
		thisAnimation.GetClip(animationEvent.AnimClipName).AddEvent(anEvent);
	}

	private void PlayClip(int Counter)
	{
		WeaponAudio.PlayOneShot(_animationEvents[Counter].AudioClip);
	}

	public void ShowMuzzleFlash()
	{
		if(gameObject.activeInHierarchy && WeaponInfo.WeaponType != WeaponType.Melee)
		{
			// Stopping the running flash first lets a rapid new shot restart the cycle rather than
			// overlap it.
			if(MuzzleFlashRoutine != null)
			{
				StopCoroutine(MuzzleFlashRoutine);
			}
			
			MuzzleFlashRoutine = RotateMuzzleFlash();
			
			StartCoroutine(MuzzleFlashRoutine);
		}
	}
	

	private IEnumerator RotateMuzzleFlash()
	{
		if(_muzzleFlashes.Length == 0)
		{
			// With no flash points, this only waits, so callers still get a short delay.
			yield return new WaitForSeconds(.1f);
			yield break;
		}
		
		MuzzleFlashRenderers[CurrentMuzzleIndex].enabled = true;
		_muzzleFlashes[CurrentMuzzleIndex].Rotate(0,Random.Range(-360,360),0, Space.Self);
		
		yield return new WaitForSeconds(.05f);
		
		MuzzleFlashRenderers[CurrentMuzzleIndex].enabled = false;
		
		// Cycles through the flash points in order. With three flashes, the indices run 0, 1, 2,
		// 0.
		CurrentMuzzleIndex++;
		
		if(CurrentMuzzleIndex >= MuzzleFlashRenderers.Length)
		{
			CurrentMuzzleIndex = 0;
		}
	}

	public virtual void StartReload()
	{
		PlayReloadAnimation();
		
		IsReloading = true;
		
		Inventory.Instance.IsScoped = true;
		
		ReloadRoutine = CreateReloadRoutine();
		
		StartCoroutine(ReloadRoutine);
	}

	protected IEnumerator CreateReloadRoutine()
	{
		// The reload animation is sped up to match this same ReloadTime, so the ammo refill lands
		// when the clip ends.
		yield return new WaitForSeconds(_weaponData.ReloadTime);
		
		_weaponData.AmmoData.Reload(RoomFillMode.Full);
		
		IsReloading = false;
		
		Inventory.Instance.IsScoped = false;
	}

	protected void OnDisable()
	{
		// Unity halts coroutines when the object is deactivated. Without this, IsReloading and
		// IsScoped would stay true and the ammo would never refill.
		if(IsReloading)
		{
			StopReload();
		}
	}

	public void CheckReload()
	{
		if(IsReloading)
		{
			StopReload();
		}
	}

	protected void StopReload()
	{
		IsReloading = false;
		
		Inventory.Instance.IsScoped = false;
		
		if(ReloadRoutine != null)
		{
			StopCoroutine(ReloadRoutine);
		}
	}

	protected virtual void PlayReloadAnimation()
	{
		AnimationSource[_reload.name].speed = AnimationSource[_reload.name].length / _weaponData.ReloadTime;
		
		AnimationSource.Play(_reload.name);
	}

	public Vector3 GetCurrentMuzzleFlashPosition()
	{
		// With no flash points, this returns the world origin.
		if(MuzzleFlashRenderers.Length > 0)
		{
			return _muzzleFlashes[CurrentMuzzleIndex].position;
		}

		return new Vector3(0f, 0f, 0f);
	}

	public WeaponData WeaponInfo{get{return _weaponData;}}

	public void CreateAnimationEvents()
	{
		for(int i = 0; i < _animationEvents.Length; i++)
		{
			AddAnimationEvent(_animationEvents[i],i);
		}
	}

	public void HideMuzzleFlashes()
	{
		// Guards calls made before Init.
		if(MuzzleFlashRenderers == null) return;
		
		for(int i = 0; i < MuzzleFlashRenderers.Length; i++)
		{
			MuzzleFlashRenderers[i].enabled = false;
		}
	}

	public void PlayFire(float reloadTime = 1)
	{
		// The clip is stretched to last reloadTime seconds. Rewind restarts it from the beginning
		// if it is already playing.
		AnimationSource[_fire.name].speed = AnimationSource[_fire.name].length / reloadTime;
		AnimationSource.Rewind(_fire.name);
		AnimationSource.Play(_fire.name);
	}

}
