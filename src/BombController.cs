/*
 * Runs a planted bomb's countdown. bombTime starts at 1 and drops each frame by the frame time
 * over the game mode's explosion time. Update picks a blink rhythm from that fraction and starts
 * one blink coroutine at a time, gated by shouldBlink, which the coroutine sets back when it
 * finishes. Only the view's owner explodes, damaging nearby players and notifying the network
 * manager. Defuse and phase-change messages end the bomb early, and the subscriptions made in
 * Awake are dropped in OnDestroy.
 */
using System.Collections;
using UnityEngine;

public class BombController : Photon.MonoBehaviour {

	[HideInInspector]
	public Collider[] Around;
	public Transform particleEffect;
	public AudioClip pip;
	public AudioClip explode;
	public AudioClip bombpl;
	public AudioClip c4armed;
	public AudioClip c4_plant;
	public GameObject fadeLight;

	private Light lt;
	public SkinnedMeshRenderer BombRenderer;

	public float bombTime = 1f;
	private bool shouldBlink;

	private Transform t;

	DefuseGameMode _gameModeInstance;

	void Awake()
	{
		MessageBus.Subscribe<HandleHolder>(OnEventDefused);
		MessageBus.Subscribe<BindingPair>(OnGameStateChanged);
	}

	// Use this for initialization
	void Start() {
		_gameModeInstance = (DefuseGameMode)InGameController.Instance.CurrentGameMode;

		bombTime = 1f;

		t = gameObject.transform;

		t.rotation = Quaternion.Euler (0, t.eulerAngles.y, 0);

		View.Group = 166;

		PlayerPrefsStore.BombHolderId = -1;

		GetComponent<AudioSource>().PlayOneShot(bombpl);

		RoomController.Instance.DefuseUI.ShowPlantedText (5);

		lt = fadeLight.GetComponent<Light>();
		shouldBlink = true;
		fadeLight.SetActive (true);

		BombRenderer.enabled = true;
	}

	// Update is called once per frame
	void Update() {
		

		// For example, with an explosion time of 40, the subtractions add up to 1 after 40
		// seconds, whatever the frame rate.
		float translateChange = Time.deltaTime / _gameModeInstance.BombExplosionTime;
		bombTime -= translateChange;

		// Band edges overlap, so 0.555 matches the first two, but clearing shouldBlink stops a
		// second start in the same frame. Cycles shorten from 2.15s to 0.14s, and no new blink
		// starts below 0.01.
		if (bombTime > 0.55f && shouldBlink)
		{
			shouldBlink = false;
			StartCoroutine(blinkC4(2, 0.15f));
		}
		if (bombTime > 0.31f && bombTime < 0.56f && shouldBlink)
		{
			shouldBlink = false;
			StartCoroutine(blinkC4(1, 0.15f));
		}
		if (bombTime > 0.17f && bombTime < 0.32f && shouldBlink)
		{
			shouldBlink = false;
			StartCoroutine(blinkC4(0.35f, 0.1f));
		}
		if (bombTime > 0.1f && bombTime < 0.18f && shouldBlink)
		{
			shouldBlink = false;
			StartCoroutine(blinkC4(0.225f, 0.1f));
		}
		if (bombTime > 0.01f && bombTime < 0.11f && shouldBlink)
		{
			shouldBlink = false;
			StartCoroutine(blinkC4(0.07f, 0.07f));
		}

		if (View.IsMine && bombTime < 0.0f) {

			Explode ();

		}

		// Explode clears enabled earlier in this same call, so destruction is scheduled on that
		// frame, since a disabled behaviour gets no further Update calls.
		if (!enabled) {
			Destroy (gameObject, 2.75f);
		}

		gameObject.transform.rotation = Quaternion.Euler( 0, gameObject.transform.eulerAngles.y, 0);
	}

	IEnumerator blinkC4(float red, float blue) {

		// The light stays dimmed by one through the first wait and is restored with the pip.
		lt.intensity = lt.intensity-1;

		RoomController.Instance.DefuseUI.UpdateImage_BombIconColor (Color.white);

		yield return new WaitForSeconds (red);

		GetComponent<AudioSource>().PlayOneShot(pip);

		lt.intensity = lt.intensity + 1;
		RoomController.Instance.DefuseUI.UpdateImage_BombIconColor (Color.red);

		yield return new WaitForSeconds (blue);

		shouldBlink = true;
	}

	void Explode() {
		GetComponent<AudioSource>().PlayOneShot(explode);

		Transform exp = (Transform)Instantiate(particleEffect, transform.position, transform.rotation);
		Destroy (exp.gameObject, 1.5f);

		Around = Physics.OverlapSphere(transform.position, 30);

		for (int i = 0; i < Around.Length; i++) {
			if (Around [i].CompareTag ("Player")) {

				float dist = Vector3.Distance (t.position, Around [i].transform.position);
				// The distance is rounded to whole units, so 12.6 is passed as 13.
				PlayerDamage (Around [i].gameObject, Mathf.RoundToInt (dist));

			}		
		}

		BombRenderer.enabled = false;
		fadeLight.SetActive(false);

		enabled = false;

		GameNetworkManager.Instance.OnBombExploded ();
	}

	void PlayerDamage(GameObject player, int dist)
	{
		PlayerNetwork pn = player.GetComponent<PlayerNetwork>();
		pn.DamagePlayer(new int[] { 21, dist, 2 });
	}

	void OnGameStateChanged (BindingPair obj)
	{
		// This destroys only the component, leaving the renderer and light as they are.
		if (PlayerPrefsStore.CurrentRoundPhase != RoundPhase.Playing) {
			Destroy (this);
		}
	}

	void OnDestroy()
	{
		MessageBus.Unsubscribe<HandleHolder>(OnEventDefused);
		MessageBus.Unsubscribe<BindingPair>(OnGameStateChanged);
	}

	void OnEventDefused(HandleHolder obj) {

		BombRenderer.enabled = false;
		fadeLight.SetActive(false);

		RoomController.Instance.DefuseUI.ShowDefusedText (5);

		Destroy (gameObject, 0.25f);

	}


}
