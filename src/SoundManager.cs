/*
 * Keeps one audio object alive across scene loads and routes game events to its sources. Awake
 * sets the static instance and registers a scene-load callback that plays the main theme only in
 * scene 0. Callers pick a clip by method or by index. Announcements, defuse and death sounds share
 * one source, so each new clip replaces the one playing; buy, disarm and cash sounds share
 * another.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SoundManager : MonoBehaviour {
	private static SoundManager instance;
	[Header("Audio Souces")]
	public AudioSource clickAudioSource;
	public AudioSource MainThemeSource;
	public AudioSource ZeroStrikeX;
	public AudioSource inGameSource;
	[Header("Audio Clips")]
	public AudioClip ctWin;
	public AudioClip tWin;
	[Space]
	public AudioClip headShot;
	public AudioClip killingSpree;
	public AudioClip DoubleKill;
	public AudioClip Hattrick;
	public AudioClip Unstoppable;
	public AudioClip MonsterKill;
	public AudioClip MegaKill;
	public AudioClip UltraKill;
	public AudioClip GodLike;
	[Space]
	public AudioClip KillNormalDie;
	public AudioClip bombDisarm;
	public AudioClip Defuse;
	public AudioClip buySound;
	public AudioClip cashRegisterSound;

	public static SoundManager Instance {
		get {
			return instance;
		}
		set {
			instance = value;
		}
	}

	void Awake()
	{
		// The first instance becomes the shared one; any later copy destroys its own game object.
		if (instance == null)
		{
			instance = this;
		}
		else
		{
			Destroy(this.gameObject);
		}

		DontDestroyOnLoad(this.gameObject);

		SceneManager.sceneLoaded += OnLevelFinishedLoadingType1;
	}

	void OnDestroy()
	{
		// Removing the handler keeps later scene loads from calling into a destroyed manager.
		SceneManager.sceneLoaded -= OnLevelFinishedLoadingType1;
	}

	void OnLevelFinishedLoadingType1(Scene scene, LoadSceneMode mode)
	{
		// Build index 0 plays the theme; every other scene, additive loads included, silences it.
		if(scene.buildIndex == 0) {
			MainThemeSource.enabled = true;
			MainThemeSource.Play ();

		} else {
			MainThemeSource.enabled = false;
			MainThemeSource.Stop ();
		}

	}

	/// <summary>
	/// Team 1 (counter-terrorists) plays ctWin, team 2 (terrorists) tWin; any other value plays nothing.
	/// </summary>
	public void PlayWinSound(int who){
		AudioClip clip = who == 1 ? ctWin : who == 2 ? tWin : null;
		if(clip != null){
			ZeroStrikeX.clip = clip;
			ZeroStrikeX.Play ();
		}
	}



	/// <summary>
	/// Maps type 0 to 8 onto headShot through GodLike in declaration order, so 3 plays Hattrick;
	/// any other value plays nothing.
	/// </summary>
	public void PlayKillSaySound(int type){
		AudioClip clipUseing = null;  
		switch (type) {
		case 0:
			clipUseing = headShot;
			break;
		case 1:
			clipUseing = killingSpree;
			break;
		case 2:
			clipUseing = DoubleKill;
			break;
		case 3:
			clipUseing = Hattrick;
			break;
		case 4:
			clipUseing = Unstoppable;
			break;
		case 5:
			clipUseing = MonsterKill;
			break;
		case 6:
			clipUseing = MegaKill;
			break;
		case 7:
			clipUseing = UltraKill;
			break;
		case 8:
			clipUseing = GodLike;
			break;
		default:
			break;
		}

		if(clipUseing != null){
			// Stopping first makes a new announcement cut off the current one.
			ZeroStrikeX.Stop ();
			ZeroStrikeX.clip = clipUseing;
			ZeroStrikeX.Play ();

		}
	}






	public void PlayClickSound(){
		clickAudioSource.Play ();	
	}
	public void PlayDefuseSound(){
		ZeroStrikeX.clip = Defuse;
		ZeroStrikeX.Play ();	
	}
	public void PlayDieSound(){
		ZeroStrikeX.clip = KillNormalDie;
		ZeroStrikeX.Play ();	
	}

	public void PlayBuySound(){
		// Stopping first restarts the buy clip from the beginning even when it is already playing.
		inGameSource.Stop ();
		inGameSource.clip = buySound;
		inGameSource.Play ();	
	}

	public void PlayBombDisarmSound(){
		inGameSource.clip = bombDisarm;
		inGameSource.Play ();	
	}
	public void PlayCashRegisterSound(){
		inGameSource.clip = cashRegisterSound;
		inGameSource.Play ();	
		}

	/// <summary>
	/// Stops every source of the sound manager; RoomController's leave routines call it before the
	/// menu scene loads.
	/// </summary>
	public void StopAllSounds(){
		// Covers the sources on this object and on its active children.
		foreach (AudioSource source in GetComponentsInChildren<AudioSource>()) {
			source.Stop ();
		}
	}
}
