/*
 * Drives one networked soldier, local or remote, by registering its methods as callbacks on the
 * attached IPlayerControl and forwarding local fire, reload, weapon and damage requests back to
 * that control. Setup runs in stages: Awake registers the callbacks and the player, Init links
 * stats and views, then RegisterPlayer (after the ObjectProvider message or Init) builds the
 * third-person model, hitboxes and minimap icon. Respawn, damage, kill and round-end paths switch
 * between first-person and third-person views and toggle hitboxes through coroutines. Each frame,
 * remote players are turned toward the networked position and animated, and footstep sounds follow
 * the cached movement state.
 */
using UnityEngine;
using System.Collections;

public class PlayerNetwork : MonoBehaviour
{
    [SerializeField]
    private PlayerNetworkSettings _settings;

    public Transform PlayerCameraTransform;
    private PlayerStats _playerStats;
    private PlayerMinimapIcon MiniMapPlayer;
    public SoldierAnimator soldierAnimator;
    public CharacterProps characterProps;
    public GameObject Counter;
    public GameObject Teror;
    public GameObject FirstPersonView;
    public Transform playerTag;
    public AudioSource _audioSource;

    [HideInInspector]
    public FPSController fpsController;
    private FPSMouseLook fpsMouseLook;
    [HideInInspector]
    public Transform thisT;

    [HideInInspector]
    public bool playerKilled;

    private Vector3 currentGunLookPoint = Vector3.zero;
    /// <summary>
    /// Used in Update as the smoothing speed for the remote look point, not in any firing code
    /// shown here.
    /// </summary>
    private float fireRate = 17.5f;
    private float footstepInterval;
    /// <summary>
    /// Set when the model is built while the stats still hold weapon id 0; OnGameDataReady then
    /// performs the weapon switch.
    /// </summary>
    private bool weaponSwitchPending;
    private TPWeaponViewManager _weaponViewManager;

    [HideInInspector]
    public int KillSay = 1;

    private CharacterController _characterController;
    private IPlayerControl _playerNetworkBase;
    private AimAssistTarget aimAssistTarget;
    /// <summary>
    /// firstRegisterCompleted makes RegisterPlayer run once; isCharacterReady gates Update and the
    /// remote fire, reload and weapon callbacks until CreateCharacterModel finishes.
    /// </summary>
    private bool firstRegisterCompleted = false, isCharacterReady = false;
    private AITargetUpdater aITargetUpdater;
    /// <summary>
    /// Kept so a running delay or invulnerability coroutine can be stopped before a new one starts,
    /// which stops timers from stacking.
    /// </summary>
    private IEnumerator respawnDelayCoroutine, invulnerabilityCoroutine;
    private RangeInfo lastKillInfo;
    private Vector3 playerTagPosition;

    /// <summary>
    /// Filled by ProcessDamage and OnPlayerKilled; OnPlayerKilled uses zone 0 as a headshot.
    /// </summary>
    private int lastHitZone = -1;
    /// <summary>
    /// Both start at -1, which no movement state matches, so the first Update always picks a
    /// footstep sound.
    /// </summary>
    private int cashedGunModelState = -1, cachedMovementState = -1;
    /// <summary>
    /// A zero network position means the look point is skipped, so remotes don't turn toward the
    /// origin.
    /// </summary>
    private Vector3 emptyPosition = Vector3.zero;

    [HideInInspector]
    public int PlayerId
    {
        // Comes from the control's Score value; it is the key for stats, transform list, hitboxes
        // and minimap lookups.
        get { return _playerNetworkBase.Score; }
    }

    [HideInInspector]
    public Vector3 NetworkPosition
    {
        get
        {
            // Read by Update as the point a remote player's body and camera turn toward.
            return _playerNetworkBase.SpawnPosition;
        }
    }

    public string PlayerName
    {
        get
        {
            return _playerNetworkBase.PlayerName2;
        }
    }

    public PlayerShooter Shooter { get; private set; }

    public bool IsSpawned
    {
        get
        {
            return firstRegisterCompleted;
        }
    }

    public bool IsLocal
    {
        get
        {
            // Treated as remote while no control is attached.
            if (_playerNetworkBase == null) return false;

            // The local flag is read from the control's IsGrounded value, and every local/remote
            // branch in this class depends on it.
            return _playerNetworkBase.IsGrounded;
        }
    }

    public TPWeaponViewManager WeaponView
    {
        get
        {
            return _weaponViewManager;
        }
    }

    public int TeamIndex
    {
        get
        {
            // Falls back to team 0 with a log when stats have not been linked yet, for example
            // before Init.
            if (_playerStats == null)
            {
                Debug.Log("player stas is null");
                return 0;
            }

            return (int)_playerStats.PlayerTeamValue;
        }
    }

    void Awake()
    {
        // The control must be on the same GameObject; every later call through _playerNetworkBase
        // assumes it was found here.
        _playerNetworkBase = GetComponent<IPlayerControl>();
        _playerNetworkBase.CameraTransform = PlayerCameraTransform;

        // Runs before the player is added to the list, so the callbacks are set before any manager
        // sees this player.
        AssignDataAccordingly();

        GameNetworkManager.Instance.AddPlayerToList(this);

        // Replaces the serialized settings with those of the current game mode; anything set in
        // the inspector is overwritten at runtime.
        _settings = InGameController.Instance.CurrentGameMode.PlayerNetworkSettings;

        if (playerTag != null)
        {
            // Keeps the tag's starting position; LateUpdate later changes only its height.
            playerTagPosition = playerTag.position;
        }
    }

    void Start()
    {
        _characterController = GetComponent<CharacterController>();
        Shooter = GetComponent<PlayerShooter>();
        fpsMouseLook = GetComponent<FPSMouseLook>();
        fpsController = GetComponent<FPSController>();
        fpsController.playerNetwork = this;
    }

    void OnEnable()
    {
        // Subscribe here and unsubscribe in OnDisable so a disabled player gets no game-data
        // messages.
        MessageBus.Subscribe<ObjectProvider>(OnGameDataReady);
    }

    void OnDisable()
    {
        MessageBus.Unsubscribe<ObjectProvider>(OnGameDataReady);
    }

    void OnDestroy()
    {
        GameNetworkManager.Instance.RemovePlayerFromList(this);

        if (MiniMapPlayer != null)
        {
            MiniMapPlayer.Deactivate();
        }
    }

    void AssignDataAccordingly()
    {
        // Binds each local handler to a slot of the control's config; slot names don't match
        // handler names (Chat carries ReceiveHit, Turn carries OnPlayerKilled), so rewire by slot,
        // not by name.
        _playerNetworkBase.Team = new PlayerNetworkDelegate.PlayerNetworkConfig
        {
            Profile = new PlayerNetworkDelegate.RespawnCallback(RespawnPlayer),
            Spawn = new PlayerNetworkDelegate.FireCallback(RemoteFire),
            Inventory = new PlayerNetworkDelegate.ReloadCallback(RemoteReload),
            Team = new PlayerNetworkDelegate.WeaponChangeCallback(RemoteWeaponChange),
            Scores = new PlayerNetworkDelegate.DamageCallback(ProcessDamage),
            Chat = new PlayerNetworkDelegate.HealCallback(ReceiveHit),
            Turn = new PlayerNetworkDelegate.KillCallback(OnPlayerKilled)
        };
    }

    void OnGameDataReady(ObjectProvider provider)
    {
        // Finishes a weapon switch that CreateCharacterModel put off because the weapon id was
        // still 0.
        if (weaponSwitchPending)
        {
            _weaponViewManager.SwitchWeapon(_playerStats.WeaponID, _playerStats.SkinID, false);
            soldierAnimator.ChangeWeapon(_weaponViewManager.CurrentWeaponData.SlotType, _weaponViewManager.CurrentIKHolder);
        }

        StartCoroutine(CoInitializeForPlayedGame());
    }

    IEnumerator CoInitializeForPlayedGame()
    {
        // Registration waits until the end of the frame after the data message arrives.
        yield return new WaitForEndOfFrame();
        RegisterPlayer();
    }

    public void Init(bool initAsEnabled = false)
    {
        // Gets the same components as Start, so the rest of Init has them whichever of the two
        // runs first.
        _characterController = GetComponent<CharacterController>();
        Shooter = GetComponent<PlayerShooter>();
        fpsMouseLook = GetComponent<FPSMouseLook>();
        fpsController = GetComponent<FPSController>();
        fpsController.playerNetwork = this;

        // Overwrites an existing entry for this id instead of adding a second one for the same
        // key.
        if (GameNetworkManager.Instance.AllTransformList.ContainsKey(PlayerId))
        {
            GameNetworkManager.Instance.AllTransformList[PlayerId] = transform;
        }
        else
        {
            GameNetworkManager.Instance.AllTransformList.Add(PlayerId, transform);
        }

        if (initAsEnabled)
        {
            enabled = true;
            _characterController.enabled = true;
        }

        _playerNetworkBase.IsReady = true;
        // Stats are looked up by PlayerId here; RegisterPlayer and later handlers rely on them.
        _playerStats = PlayerStatManager.Instance.Find(PlayerId);

        // With initAsEnabled the model is built at once instead of waiting for the game-data
        // message.
        if (initAsEnabled && !firstRegisterCompleted)
        {
            RegisterPlayer();
        }

        gameObject.name = PlayerName;
        _playerStats.SetPlayerName(PlayerName);

        // Remote players get no first-person view, mouse look or controller; the local player's
        // own overhead tag is hidden.
        if (!_playerNetworkBase.IsGrounded)
        {
            FirstPersonView.SetActive(false);

            if (fpsMouseLook != null)
            {
                fpsMouseLook.enabled = false;
            }

            fpsController.enabled = false;
        }
        else
        {
            playerTag.gameObject.SetActive(false);
        }
    }

    public void InitNetworkHandler<T>() where T : UnityEngine.MonoBehaviour, IPlayerControl
    {
        // Lets each existing control remove its components first, then adds a PhotonView only if
        // one is missing, then the new control type T.
        IPlayerControl[] komponents = gameObject.GetComponents<IPlayerControl>();

        for (int i = 0; i < komponents.Length; i++)
        {
            komponents[i].DestroyItsComponents();
        }

        if (GetComponent<PhotonView>() == null)
        {
            gameObject.AddComponent<PhotonView>();
        }

        gameObject.AddComponent<T>();
    }

    void RegisterPlayer()
    {
        // Returns early until the player has a team, and after the first success, so the model and
        // hitboxes are built once.
        if (_playerStats.PlayerTeamValue == TeamSide.None || firstRegisterCompleted)
            return;

        firstRegisterCompleted = true;

        Shooter.enabled = true;

        CreateCharacterModel(0);

        // The tag stays visible only for a remote teammate outside FreeForAll; local players,
        // other teams and all FreeForAll players have it hidden.
        if (IsLocal || (int)_playerStats.PlayerTeamValue != GameNetworkManager.Instance.LocalPlayerTeam || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.FreeForAll)
        {
            playerTag.gameObject.SetActive(false);
        }

        thisT = transform;

        if (!IsLocal)
        {
            PlayerPrefsStore.CurrentRoom.otherPlayers.Add(this);
        }

        // When PlayerPrefsStore.IsUnetSession is false the player respawns right after
        // registering.
        if (!PlayerPrefsStore.IsUnetSession)
        {
            RespawnPlayer();
        }
    }

    void CreateCharacterModel(int characterIndex = 0)
    {
        if (_playerStats == null)
        {
            _playerStats = PlayerStatManager.Instance.Find(PlayerId);
        }

        // A zero health value is set to 100 before the model is built.
        if (_playerStats.Health == 0)
        {
            _playerStats.SetHealth(100);
        }

        // Takes the character at characterIndex from the settings' list for this team and parents
        // it, then offsets it 0.11 units down.
        GameObject character = Instantiate(_settings.GetTeamCharacters13(TeamIndex)[characterIndex], gameObject.transform.position, gameObject.transform.rotation);
        character.transform.parent = transform;
        character.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
        character.transform.localPosition = new Vector3(0f, -0.11f, 0f);

        aITargetUpdater = character.GetComponent<AITargetUpdater>();
        soldierAnimator = character.GetComponent<SoldierAnimator>();
        characterProps = character.GetComponent<CharacterProps>();
        aimAssistTarget = character.GetComponent<AimAssistTarget>();
        aimAssistTarget.PlayerID = PlayerId;

        _weaponViewManager = characterProps.thirdPersonWeapons.GetComponent<TPWeaponViewManager>();
        WeaponView.Init();

        // Weapon id 0 delays the switch (see OnGameDataReady); any other id is shown at once and
        // sent to the animator.
        if (_playerStats.WeaponID == 0)
        {
            weaponSwitchPending = true;
        }
        else
        {
            _weaponViewManager.SwitchWeapon(_playerStats.WeaponID, _playerStats.SkinID, false);
            soldierAnimator.ChangeWeapon(_weaponViewManager.CurrentWeaponData.SlotType, _weaponViewManager.CurrentIKHolder);
        }

        // Local players don't see their own third-person body: in AiPractice the model stays
        // active with hidden meshes and weapons, otherwise the whole model is disabled.
        if (IsLocal)
        {
            if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.AiPractice)
            {
                soldierAnimator.ChangeSkinnedMeshActivation(false);

                if (WeaponView != null)
                {
                    WeaponView.gameObject.SetActive(false);
                }
            }
            else
            {
                character.SetActive(false);
            }
        }

        soldierAnimator.Setup(fpsController.playerCamera);

        // Each call adds a HitBox component per collider, so this must run once per model; the
        // RegisterPlayer guard ensures that.
        SetupHitboxes(characterProps.headColliders, HitZone.Head);
        SetupHitboxes(characterProps.torsoColliders, HitZone.Torso);
        SetupHitboxes(characterProps.limbColliders, HitZone.Limbs);

        isCharacterReady = true;

        PlayerKind kind = IsLocal ? PlayerKind.LocalPlayer : PlayerKind.RemotePlayer;
        // Created last, after the model is ready; OnDestroy deactivates this icon and Update
        // refreshes it every frame.
        MiniMapPlayer = MinimapManager.Instance.CreateMinimapPlayer(PlayerName, kind, transform, PlayerId);
    }

    public void OnPlayerSpawn()
    {
        // The AI target updater is turned on again here; ActivateSoldierAnimator turns it off on a
        // local death.
        if (aITargetUpdater != null)
        {
            aITargetUpdater.Active();
        }

        RespawnPlayer();

        _playerNetworkBase.OnPlayerSpawn();

        if (WeaponView != null)
        {
            WeaponView.HideAllWeapons();
        }
    }

    void RespawnPlayer()
    {
        // Also reached through the control's respawn callback, so it turns the component back on
        // if it was disabled.
        if (!enabled)
        {
            enabled = true;
        }

        MessageBus.Publish<RecordRef>(RecordRef.CreateRef16(new RecordId(PlayerId)));

        _playerStats.SetHealth(100);
        // Same teammate rule as RegisterPlayer, written the other way round: true only for a
        // remote player on the local team outside FreeForAll.
        bool assignTagEnemy = !IsLocal && ((int)_playerStats.PlayerTeamValue == GameNetworkManager.Instance.LocalPlayerTeam) && !(PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.FreeForAll);

        if (playerTag != null)
        {
            playerTag.gameObject.SetActive(assignTagEnemy);
        }

        playerKilled = false;

        KillSay = 1;
        gameObject.layer = 2;

        if (aimAssistTarget != null)
        {
            aimAssistTarget.ChangeDead(false);
        }

        // Local respawn restores first-person input and hides the third-person model unless in
        // AiPractice; remote respawn plays the animator respawn and starts invulnerability.
        if (IsLocal)
        {
            FirstPersonView.SetActive(true);
            fpsMouseLook.enabled = true;
            fpsController.enabled = true;

            if (PlayerPrefsStore.CurrentGameMode.gameMode != GameMode2.AiPractice)
            {
                soldierAnimator.gameObject.SetActive(false);
            }
        }
        else
        {
            if (fpsMouseLook != null)
            {
                fpsMouseLook.enabled = false;
            }

            FirstPersonView.SetActive(false);
            fpsController.enabled = false;

            if (soldierAnimator != null)
            {
                soldierAnimator.Respawn();
                StartInvulnerability();
            }
        }

        // In AI mode invulnerability is restarted for every player; StartInvulnerability stops an
        // earlier run first, so one timer remains.
        if (PlayerPrefsStore.IsAiModeActive)
        {
            StartInvulnerability();
        }

        // Stopping by name before starting restarts the 5-second delay before PGCIKICKDGB
        // re-enables move input.
        StopCoroutine("PGCIKICKDGB");
        StartCoroutine("PGCIKICKDGB");

        StopCoroutine(RespawnProtectionRoutine());
        StartCoroutine(RespawnProtectionRoutine());
    }

    IEnumerator PGCIKICKDGB()
    {
        yield return new WaitForSeconds(5f);
        PlayerPrefsStore.IsMoveInputEnabled = true;
    }

    IEnumerator RespawnProtectionRoutine()
    {
        // The control is marked ready at once; only the remote mesh and weapon reveal waits 0.8
        // seconds.
        _playerNetworkBase.IsReady = true;

        yield return new WaitForSeconds(0.8f);

        if (!IsLocal)
        {
            soldierAnimator.ChangeSkinnedMeshActivation(true);
            WeaponView.SetCurrentWeaponVisibility(true);
        }
    }

    /// <summary>
    /// Stops any earlier invulnerability run, so the hitboxes come back after a full interval
    /// measured from this call.
    /// </summary>
    void StartInvulnerability()
    {
        if (invulnerabilityCoroutine != null)
        {
            StopCoroutine(invulnerabilityCoroutine);
        }

        invulnerabilityCoroutine = InvulnerabilityRoutine();
        StartCoroutine(invulnerabilityCoroutine);
    }

    IEnumerator InvulnerabilityRoutine()
    {
        // All three hitbox groups are off for the game mode's InvulnerabilityTime, then come back
        // as triggers.
        DisableHitbox(characterProps.headColliders);
        DisableHitbox(characterProps.torsoColliders);
        DisableHitbox(characterProps.limbColliders);

        yield return new WaitForSeconds(InGameController.Instance.CurrentGameMode.InvulnerabilityTime);

        EnableHitbox(characterProps.headColliders);
        EnableHitbox(characterProps.torsoColliders);
        EnableHitbox(characterProps.limbColliders);
    }

    void SetupHitboxes(Collider[] _givencolliders, HitZone zone)
    {
        for (int i = 0; i < _givencolliders.Length; i++)
        {
            _givencolliders[i].enabled = true;
            _givencolliders[i].isTrigger = true;

            // Each collider is made an enabled trigger and gets a HitBox tied to this player and
            // zone.
            _givencolliders[i].gameObject.AddComponent<HitBox>().AssignVariables(this, zone);
        }
    }

    void EnableHitbox(Collider[] _givencolliders)
    {
        for (int i = 0; i < _givencolliders.Length; i++)
        {
            _givencolliders[i].enabled = true;
            // Trigger state is set again, matching SetupHitboxes.
            _givencolliders[i].isTrigger = true;
        }
    }

    void DisableHitbox(Collider[] _givencolliders)
    {
        for (int i = 0; i < _givencolliders.Length; i++)
        {
            _givencolliders[i].enabled = false;
        }
    }

    void ActivateSoldierAnimator()
    {
        if (aITargetUpdater != null)
        {
            aITargetUpdater.Deactive();
        }

        // The holstered flag is published before it is cleared, so listeners get the value it had
        // before the death.
        MessageBus.Publish<BoolFlag>(BoolFlag.FromValue(Inventory.Instance.IsHolstered));
        soldierAnimator.gameObject.SetActive(true);
        FirstPersonView.SetActive(false);
        fpsMouseLook.enabled = false;
        fpsController.enabled = false;
        CrossHair.Instance.ChangeCrossHairActivation(false);
        Inventory.Instance.IsHolstered = false;
    }

    /// <summary>
    /// At round end the local player switches to the third-person view the same way a death does
    /// and moves to a spawn point from RoomController; remote players only lose their tag. Either
    /// way the control is marked not ready.
    /// </summary>
    public void RoundEndHide()
    {
        if (IsLocal)
        {
            MessageBus.Publish<BoolFlag>(BoolFlag.FromValue(Inventory.Instance.IsHolstered));
            soldierAnimator.gameObject.SetActive(true);
            FirstPersonView.SetActive(false);
            fpsMouseLook.enabled = false;
            fpsController.enabled = false;
            CrossHair.Instance.ChangeCrossHairActivation(false);
            Inventory.Instance.IsHolstered = false;

            Transform spawnLocation = RoomController.Instance.GetSpawnLocation();
            gameObject.transform.position = spawnLocation.position;
            gameObject.transform.rotation = spawnLocation.rotation;
        }
        else if (playerTag != null)
        {
            playerTag.gameObject.SetActive(false);
        }

        _playerNetworkBase.IsReady = false;
    }

    public void EnableComponents()
    {
        enabled = true;
        _characterController.enabled = true;
        Shooter.enabled = true;
        fpsMouseLook.enabled = true;
        fpsController.enabled = true;

        if (IsLocal)
        {
            fpsController.firstPersonView.gameObject.SetActive(true);
        }

        // Same tag visibility rule as RegisterPlayer, with the shown case set in the else branch.
        if (IsLocal || (int)_playerStats.PlayerTeamValue != GameNetworkManager.Instance.LocalPlayerTeam || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.FreeForAll)
        {
            playerTag.gameObject.SetActive(false);
        }
        else
        {
            playerTag.gameObject.SetActive(true);
        }
    }

    public void LocalPlayerChangeTeam(int team)
    {
        if (_playerStats == null)
        {
            _playerStats = PlayerStatManager.Instance.Find(PlayerId);
        }

        if (playerTag != null && _playerStats != null)
        {
            // Compares against the team passed in instead of GameNetworkManager.LocalPlayerTeam.
            bool assignTagEnemy = !IsLocal && ((int)_playerStats.PlayerTeamValue == team) && !(PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.FreeForAll);
            playerTag.gameObject.SetActive(assignTagEnemy);
        }
    }

    public void ChangeTeam(TeamSide team)
    {

    }

    public void ChangePlayerActivation(bool _activate)
    {
        FirstPersonView.SetActive(_activate);
        enabled = _activate;
    }

    public void ChangeBombActivation(bool _activate)
    {
        // Only remote players show the C4 backpack, and only if the model and its backpack exist.
        if (!IsLocal && (characterProps != null) && (characterProps.C4Backpack != null))
        {
            characterProps.C4Backpack.SetActive(_activate);
        }
    }

    void LateUpdate()
    {
        if (_playerNetworkBase != null && !IsLocal)
        {
            // Remote movement state is read from the control's Health value and copied into the
            // controller only when it differs.
            cachedMovementState = _playerNetworkBase.Health;

            if (fpsController.movementState != cachedMovementState)
            {
                fpsController.movementState = cachedMovementState;
            }

            if (soldierAnimator != null)
            {
                // Keeps the tag's horizontal position and sets its height to the spine height plus
                // PlayerTagSpinAddition from the settings.
                playerTagPosition.x = playerTag.position.x;
                playerTagPosition.z = playerTag.position.z;
                playerTagPosition.y = soldierAnimator.SpineHeight + _settings.PlayerTagSpinAddition;
                playerTag.position = playerTagPosition;
            }
        }
    }

    void Update()
    {
        if (!isCharacterReady)
        {
            return;
        }

        if (!IsLocal)
        {
            // Eases toward the network position by Time.deltaTime * 17.5 each frame; at 60 fps
            // that is about 0.29 of the gap, and Lerp caps t at 1, so below about 17.5 fps it
            // snaps.
            currentGunLookPoint = Vector3.Lerp(currentGunLookPoint, NetworkPosition, Time.deltaTime * fireRate);
            if (NetworkPosition != emptyPosition)
            {
                // The body turns only around its vertical axis because the target height is set to
                // its own y; the camera aims at the full point.
                thisT.LookAt(new Vector3(currentGunLookPoint.x, thisT.position.y, currentGunLookPoint.z));
                PlayerCameraTransform.LookAt(currentGunLookPoint);
            }

            if (soldierAnimator != null)
            {
                soldierAnimator.ChangePlayerState((MoveState)cachedMovementState);
            }

            MiniMapPlayer.Refresh();
        }
        else
        {
            // The local state comes straight from the controller; remote state was set in
            // LateUpdate.
            cachedMovementState = fpsController.movementState;
            MiniMapPlayer.RefreshWorldPosition();
        }

        if (!playerKilled)
        {
            // Sound is picked again only when the movement state changes, not every frame.
            if (cashedGunModelState != cachedMovementState)
            {
                cashedGunModelState = cachedMovementState;
                DetermineWhatSoundShouldPlay();
            }
        }
        else if (_audioSource.isPlaying)
        {
            // A dead player's looping footstep audio is cut off.
            _audioSource.Stop();
        }
    }

    void DetermineWhatSoundShouldPlay()
    {
        // Any running footstep repeat is cancelled first so only one repeat schedule exists at a
        // time.
        CancelInvoke("ILAEDBMBOBK");
        footstepInterval = 0f;

        // State 4 uses 2.5 / ladderSpeed, state 0 uses 3.5 / walkSpeed and state 1 uses 3.5 /
        // runSpeed; state 2 and other states stay at 0 and get no footsteps. Example: walkSpeed
        // 3.5 gives one step per second, runSpeed 7 gives one every 0.5 seconds.
        if (cashedGunModelState == 0 || cashedGunModelState == 1 || cashedGunModelState == 2 || cashedGunModelState == 4)
        {
            if (cashedGunModelState == 4)
            {
                footstepInterval = 2.5f / fpsController.ladderSpeed;
            }
            else if (cashedGunModelState != 2)
            {
                if (cashedGunModelState == 0)
                {
                    footstepInterval = 3.5f / fpsController.walkSpeed;
                }
                else
                {
                    footstepInterval = 3.5f / fpsController.runSpeed;
                }
            }
        }

        if (footstepInterval > 0f)
        {
            InvokeRepeating("ILAEDBMBOBK", 0.09f, footstepInterval);
        }
    }

    void ILAEDBMBOBK()
    {
        _audioSource.Stop();

        // Plays only while the controller or animator reports movement; in state 1, or crouching
        // in state 0, the clip already assigned is played again.
        if (fpsController.isMoving || soldierAnimator.IsMoving)
        {
            if (cashedGunModelState == 4)
            {
                _audioSource.clip = _settings.PickLadderSound4();
            }
            if (cashedGunModelState == 0 && !fpsController.isCrouching)
            {
                _audioSource.clip = _settings.PickWalkingSound7();
            }

            _audioSource.Play();
        }
    }

    void PlayHitSound()
    {
        _audioSource.PlayOneShot(_settings.PickHitSound14());
    }

    void RemoteFire()
    {
        if (isCharacterReady)
        {
            Shooter.FireForRemote();
            soldierAnimator.StartAttackTrigger();
            WeaponView.DoFireProcedures();
        }
    }

    void RemoteReload()
    {
        if (isCharacterReady)
        {
            soldierAnimator.ReloadTrigger(WeaponView.CurrentWeaponData.WeaponType == WeaponType.Shotgun, false);
            WeaponView.DoReloadProcedures();
        }
    }

    void RemoteWeaponChange(int _weaponId, int _skinId)
    {
        if (isCharacterReady)
        {
            if (_playerStats == null)
            {
                _playerStats = PlayerStatManager.Instance.Find(PlayerId);
            }

            _playerStats.SetWeaponAndSkinSix(_weaponId, _skinId);

            if (_weaponViewManager != null)
            {
                _weaponViewManager.SwitchWeapon(_weaponId, _skinId, false);
                soldierAnimator.ChangeWeapon(_weaponViewManager.CurrentWeaponData.SlotType, WeaponView.CurrentIKHolder);
            }
        }
    }

    public void DamagePlayer(int[] _totalDamage)
    {
        int shooterId = GameNetworkManager.Instance.LocalActorId;
        // Packs the three entries with radices 1000, 1000 and 10; ProcessDamage unpacks them in
        // the same order as weapon id, hit zone and hit direction, so _totalDamage must follow
        // that order.
        int damageType = SequenceCodecHelpers.SumChainedProductsParams(new TilePosition[] { new TilePosition(_totalDamage[0], 1000), new TilePosition(_totalDamage[1], 1000), new TilePosition(_totalDamage[2], 10) });

        if (!playerKilled)
        {
            // Damage is dropped for a remote target on the local player's team unless the mode is
            // FreeForAll; it is also dropped once the target is dead.
            if (!((this.TeamIndex == GameNetworkManager.Instance.LocalPlayerTeam) && !IsLocal && PlayerPrefsStore.CurrentGameMode.gameMode != GameMode2.FreeForAll))
            {
                _playerNetworkBase.DamagePlayer(shooterId, damageType);
            }
        }
    }

    /// <summary>
    /// Same as the overload above but with the caller's shooter id instead of the local actor id.
    /// </summary>
    public void DamagePlayer(int[] _totalDamage, int shooterId)
    {
        int damageType = SequenceCodecHelpers.SumChainedProductsParams(new TilePosition[] { new TilePosition(_totalDamage[0], 1000), new TilePosition(_totalDamage[1], 1000), new TilePosition(_totalDamage[2], 10) });

        if (!playerKilled)
        {
            if (!((this.TeamIndex == GameNetworkManager.Instance.LocalPlayerTeam) && !IsLocal && PlayerPrefsStore.CurrentGameMode.gameMode != GameMode2.FreeForAll))
            {
                _playerNetworkBase.DamagePlayer(shooterId, damageType);
            }
        }
    }

    void ProcessDamage(int shooterId, int encodedDamage)
    {
        // Unpacks with the radix list DamagePlayer packs with: parts[0] weapon, parts[1] zone,
        // parts[2] direction.
        int[] parts = SequenceCodecHelpers.DecomposeMixedRadixTen(encodedDamage, new int[] { 1000, 1000, 10 });
        int hitDirection = parts[2];
        lastHitZone = parts[1];
        int weaponId = parts[0];

        if (!playerKilled)
        {
            // Weapon 999 records the last hit zone as 2, while CalculateDamage still receives the
            // unpacked zone.
            if (parts[0] == 999)
            {
                lastHitZone = 2;
            }

            // Damage is worked out only when the control's IsScoped value is true.
            if (_playerNetworkBase.IsScoped)
            {
                int damage = CalculateDamage(parts[0], parts[1]);

                // A hit that would take health to 0 or below is sent as a kill with zone and
                // weapon packed for OnPlayerKilled; otherwise damage and direction are packed with
                // radices 100 and 10 for ReceiveHit.
                if (_playerStats.Health - damage <= 0)
                {
                    int killInfo = SequenceCodecHelpers.SumChainedProductsParams(new TilePosition[] { new TilePosition(lastHitZone, 1000), new TilePosition(weaponId, 1000) });
                    _playerNetworkBase.KillPlayer(shooterId, killInfo);
                }
                else
                {
                    int hitInfo = SequenceCodecHelpers.SumChainedProductsParams(new TilePosition[] { new TilePosition(damage, 100), new TilePosition(hitDirection, 10) });
                    _playerNetworkBase.ReceiveDamage(hitInfo);
                }
            }
        }
    }

    int CalculateDamage(int weaponId, int hitZone)
    {
        // Weapon ids 999 and 21 map the zone value through RemapToRangeThird with their own
        // constants, and id 25 uses the zone value as the damage itself; all other ids use the
        // weapon data below.
        if (weaponId == 999)
        {
            return Mathf.RoundToInt(SequenceCodecHelpers.RemapToRangeThird(hitZone, 0f, 12f, 110f, 10f));
        }

        if (weaponId == 21)
        {
            return Mathf.RoundToInt(SequenceCodecHelpers.RemapToRangeThird(hitZone, 0f, 30f, 120f, 20f));
        }

        if (weaponId == 25)
        {
            return Mathf.RoundToInt(hitZone);
        }

        WeaponData weaponData = _weaponViewManager.GetWeaponDataByID(weaponId);
        // Shotgun damage is split over 6 pellets. Example: Damage 40 on zone 0 gives 40 * 2.5 =
        // 100, or 100 / 6 = 16.67, rounded to 17, for a shotgun.
        int pellets = weaponData.WeaponType == WeaponType.Shotgun ? 6 : 1;
        return Mathf.RoundToInt(weaponData.Damage * GetHitZoneMultiplier(hitZone) / pellets);
    }

    float GetHitZoneMultiplier(int hitZone)
    {
        // Zone 0 (head, as used for headshots) gets 2.5x, zone 1 gets 1x, zone 2 gets 0.75x, and
        // any other zone gets 1x.
        switch (hitZone)
        {
            case 0:
                return 2.5f;
            case 1:
                return 1f;
            case 2:
                return 0.75f;
            default:
                return 1f;
        }
    }

    void ReceiveHit(int encodedHit)
    {
        // Unpacks what ProcessDamage packed with radices 100 and 10: damage first, then direction.
        int[] parts = SequenceCodecHelpers.DecomposeMixedRadixTen(encodedHit, new int[] { 100, 10 });
        int damage = parts[0];
        int hitDirection = parts[1];

        _playerStats.ApplyDamage(damage);

        // Only the local player gets the hit indicator, the 0.5 fall slow-down, the HP text update
        // and the hit sound.
        if (IsLocal)
        {
            PlayerPrefsStore.CurrentRoom.DoHitDetector(hitDirection);
            fpsController.fallSlowDown = 0.5f;

            RoomController.Instance.RoomHud.UpdateText_HP(_playerStats.Health.ToString());

            PlayHitSound();
        }
    }

    void OnPlayerKilled(int killerId, int encodedKill)
    {
        // Zone comes first and weapon second, matching the kill packing in ProcessDamage.
        int[] parts = SequenceCodecHelpers.DecomposeMixedRadixTen(encodedKill, new int[] { 1000, 1000 });
        lastHitZone = parts[0];
        int weaponId = parts[1];

        if (_playerStats == null)
        {
            _playerStats = PlayerStatManager.Instance.Find(PlayerId);
        }

        _playerStats.SetHealth(0);
        playerKilled = true;
        KillSay = 1;

        // The control is marked not ready until the next respawn sets it again.
        _playerNetworkBase.IsReady = false;

        if (respawnDelayCoroutine != null)
        {
            StopCoroutine(respawnDelayCoroutine);
        }

        // Only remote players schedule the delayed hide of model, weapon and backpack; any earlier
        // delay is stopped first.
        if (!IsLocal)
        {
            respawnDelayCoroutine = WaitBeforeRespawn();
            StartCoroutine(respawnDelayCoroutine);
        }

        if (aimAssistTarget != null)
        {
            aimAssistTarget.ChangeDead(true);
        }

        WeaponView.SetCurrentWeaponVisibility(false);

        if (IsLocal)
        {
            RoomController.Instance.RoomHud.UpdateText_HP(_playerStats.Health.ToString());
            ActivateSoldierAnimator();
        }

        // The kill-say plays only on the killer's machine and only for a remote victim.
        if (GameNetworkManager.Instance.LocalActorId == killerId && !IsLocal)
        {
            PlayerPrefsStore.CurrentRoom.PlayKillSay(lastHitZone);
        }

        bool isHeadshot = lastHitZone == 0;

        // The kill event is published only when the control's IsAlive is true.
        if (_playerNetworkBase.IsAlive)
        {
            if (killerId == GameNetworkManager.Instance.LocalActorId)
            {
                PublishKillEvent(killerId, PlayerStatManager.Instance.Find(killerId).PlayerTeamValue, PlayerId, PlayerStatManager.Instance.Find(PlayerId).PlayerTeamValue, weaponId, isHeadshot);
            }
            else
            {
                PublishKillEvent(killerId, PlayerStatManager.Instance.Find(killerId).PlayerTeamValue, PlayerId, PlayerStatManager.Instance.Find(PlayerId).PlayerTeamValue, weaponId, isHeadshot);
            }
        }

        if (soldierAnimator != null)
        {
            soldierAnimator.PlayerKillAnimation(isHeadshot);
        }

        if (playerTag != null)
        {
            playerTag.gameObject.SetActive(false);
        }
    }

    IEnumerator WaitBeforeRespawn()
    {
        // Waits one second less than the mode's respawn wait; for example a wait of 5 hides the
        // body after 4 seconds.
        yield return new WaitForSeconds(InGameController.Instance.CurrentGameMode.WaitBeforeRespawn - 1);
        soldierAnimator.ChangeSkinnedMeshActivation(false);

        if (!IsLocal)
        {
            WeaponView.SetCurrentWeaponVisibility(false);
        }

        if (characterProps.C4Backpack)
        {
            characterProps.C4Backpack.SetActive(false);
        }
    }

    void PublishKillEvent(int killerId, TeamSide killerTeam, int victimId, TeamSide victimTeam, int weaponId, bool isHeadshot)
    {
        // The last kill is stored in lastKillInfo before being published on the message bus.
        lastKillInfo = new RangeInfo(killerId, killerTeam, victimId, victimTeam, weaponId, isHeadshot);
        MessageBus.Publish<ContentRecord>(ContentRecord.BuildWithPayload(lastKillInfo));
    }

    /// <summary>
    /// PlayerReload, Fire and ChangeWeapon forward to the control; the remote effects come back
    /// through the RemoteReload, RemoteFire and RemoteWeaponChange callbacks.
    /// </summary>
    public void PlayerReload()
    {
        _playerNetworkBase.PlayerReload();
    }

    public void Fire()
    {
        _playerNetworkBase.PlayerFire();
    }

    public void ChangeWeapon(int _weaponId, int _skinId)
    {
        _playerNetworkBase.ChangeWeapon(_weaponId, _skinId);
    }
}
