/*
 * Drives the local player's in-match HUD and touch controls. Each frame it copies the touch
 * joystick and look-pad axes into the shared PlayerPrefsStore input fields and polls the fire
 * axis. It also reacts to MessageBus events for ammo, weapon, zoom, money and round phase.
 * RoomController (cached as rc), button callbacks and other code call its public methods to show
 * or hide panels, timers, reward and win screens. Handlers subscribe in OnEnable and unsubscribe
 * in OnDisable, so they only run while the object is active. Start must run before the
 * hit-detector and FFA win-text methods, because it caches the images and text they use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ControlFreak2;

public class RoomUI : MonoBehaviour {
  public Canvas mainCanvas;
  public GameObject moveJoystick;
  public GameObject lookPad;
  public WeaponSwipe weaponSwipe;
  public Color counterColor;
  public Color teroristColor;
  public Color ffaPlayerColor;
  public Color killSayTextColor;
  public GameObject fireButton;
  public GameObject jumpButton;
  public GameObject crouchButton;
  public GameObject aimButton;
  public GameObject switchWeaponButton;
  public GameObject grenadeButton;
  public GameObject flashButton;
  public GameObject cameraButton;
  public GameObject buyMenuButton;
  public GameObject shieldArea;
  public GameObject pauseButton;
  public GameObject chatButton;
  public GameObject pausePanel;
  public Button pausePanelButton_Counter;
  public Button pausePanelButton_Terrorist;
  public Button pausePanelButton_JoinGame;
  public Button pausePanelButton_Spectator;
  public GameObject leavingRoomPanel;
  public GameObject leaveRoomAttentionPanel;
  /// <summary>
  /// Changed only through SetPausePanel; while it is true, Update refreshes the team buttons every
  /// frame.
  /// </summary>
  private bool isPausePanelOpen = false;
  public Text ammoText;
  public Image weaponImage;
  public Image redScreen;
  public GameObject roundScoresPanel;
  public Text roundTimeText;
  public Text roundCounterScoreText;
  public Text roundTerorScoreText;
  public Text respawnTimeText;
  public Text HPText;
  public Text cashText;
  public Text addMoreCashText;
  public Text killedShowText;
  [SerializeField] private GameObject _ffaWinGO;
  /// <summary>
  /// Shared by the FFA winner text and the draw text in UpdateImage_WinScreen.
  /// </summary>
  private Text ffaWinText;
  public GameObject sniperScope;
  public Image winImage;
  [SerializeField] private GameObject _counterWinGO;
  [SerializeField] private GameObject _terroristWinGO;
  public Sprite fireIcon;
  public Sprite knifeIcon;
  public Sprite scopeTextureTmp;
  float timerForAddMoreCashText;
  public GameObject hitDetectorSet;
  /// <summary>
  /// Filled in Start in child order. UpdateUI_HitDetector reads indices 0 to 3 as top, bottom, left
  /// and right, so hitDetectorSet needs at least four Image children in that order.
  /// </summary>
  Image[] hitDetectors;

  public GameObject teamChangedText;
  /// <summary>
  /// False in weapon modes, where Start shows an infinity sign instead of a balance;
  /// UpdateText_Cash then exits at once.
  /// </summary>
  private bool showCashChanges = true;

  public GameObject rewardPanel;
  public GameObject rewardPanelWithKillCash;
  public GameObject rewardPanelWithoutKillCash;
  public Text teamRewardCashText;
  public Text killRewardCashText;
  public Text killCountInfoText;
  public Text totalRewardText;
  public Text totalRewardTextNoKillCash;
  public GameObject panel_NativeAd_RespawnScreen;
  public Button SpawnButton;
  public Sprite spawnButtonDeactive;
  public Sprite spawnButtonHighlighted;
  public GameObject buyPanel;
  public TeamPlayerIndicator TeamPlayerIndicator;
  [SerializeField] private GameObject _freezeTimePanel;
  [SerializeField] private Text _freezeTimeText;
  [SerializeField] private GameObject _roundStartWarning;

  [HideInInspector]
  public bool isControllersDisabled = false;
  [HideInInspector]
  public bool isFireButtonActive = true;

  [SerializeField] private GameObject _teamSelectionPanel;
  public GameObject PauseMenuExitButton;

  [SerializeField] private RoundScorePanel _roundScorePanel;

  RoomController rc;
  PlayerShooter ps;
  /// <summary>
  /// Hands the message to COUpdateText_KilledShow; the next two fields let a new message stop the
  /// running fade first.
  /// </summary>
  string killedShowNextText = "";
  bool isKilledShowWorking = false;
  Coroutine killedShowCoroutine;

  // Use this for initialization
  void Start() {
    ffaWinText = _ffaWinGO.GetComponentInChildren<Text>();

    // Cached once; Update dereferences rc every frame, so RoomController.Instance must exist by
    // the time Start runs.
    rc = RoomController.Instance;
    hitDetectors = new Image[hitDetectorSet.transform.childCount];
    int i = 0;
    // Children are taken in hierarchy order, so the array order matches the order in the scene.
    foreach (Transform child in hitDetectorSet.transform) { hitDetectors[i] = child.GetComponent<Image>(); i++; }

    if (PlayerPrefsStore.CurrentGameMode.isWeaponMode) {
      cashText.text = " ∞ ";
      showCashChanges = false;
    }
  }

  void OnEnable() {
    MessageBus.Subscribe<SourceHolder>(OnAmmoUpdated);
    MessageBus.Subscribe<WeaponCarrier>(UpdateWeaponInfo);
    MessageBus.Subscribe<BoolFlag>(EnableZoom);
    MessageBus.Subscribe<Placement>(UpdateMoneyText);
    MessageBus.Subscribe<BindingPair>(OnRoundStatusChanged);
  }

  void OnDisable() {
    MessageBus.Unsubscribe<SourceHolder>(OnAmmoUpdated);
    MessageBus.Unsubscribe<WeaponCarrier>(UpdateWeaponInfo);
    MessageBus.Unsubscribe<BoolFlag>(EnableZoom);
    MessageBus.Unsubscribe<Placement>(UpdateMoneyText);
    MessageBus.Unsubscribe<BindingPair>(OnRoundStatusChanged);
  }

  void Update() {
    // While the local player exists and is alive, nothing happens here. Otherwise the controls are
    // hidden and IsMenuOpen is cleared, once, until the latch is reset.
    if (rc.ourPlayer && !rc.ourPlayer.playerKilled) { }
    else if (!isControllersDisabled) { DisableControllers(); PlayerPrefsStore.IsMenuOpen = false; isControllersDisabled = true; }

    // Team selectability can change while the panel is open, so the buttons are rechecked every
    // frame rather than only when the panel opens.
    if (isPausePanelOpen) { UpdatePausePanelButtons(); }

    // Each frame, the movement axes go to MoveInput and the look axes to
    // LookInput.
    UpdateMovement();
    UpdateRotation();
    // Runs after the axes are stored, so firing sees the same frame's input.
    DoFireMobile();
  }


  /// <summary>
  /// Only raises a flag in PlayerPrefsStore; the crouch itself is carried out by whatever reads
  /// IsCrouchToggleRequested.
  /// </summary>
  public void Press_CrounchButton() {
    PlayerPrefsStore.IsCrouchToggleRequested = true;
  }

  /// <summary>
  /// Firing itself is polled in DoFireMobile. This callback only clears IsMenuOpen on release
  /// (buttonState false), and only while the fire button is active.
  /// </summary>
  public void Press_FireButton(bool buttonState) {
    if (isFireButtonActive) { if (!buttonState) { PlayerPrefsStore.IsMenuOpen = false; } }
  }

  public void Press_JumpButton() {
    // Presses made while airborne are dropped, not queued; rc.ourPlayer must be set.
    if (rc.ourPlayer.fpsController.isGrounded) { PlayerPrefsStore.IsJumpRequested = true; }
  }

  public void Press_GrenadeButton() {
    ThrowGrenade("Grenade");
  }

  public void Press_FlashButton() {
    ThrowGrenade("FlashBang");
  }

  /// <summary>
  /// Throws the grenade picked up at a grenade spot from the player's camera, as a network object
  /// so other players get their copy; only this copy is armed as the owner's. The spot stays
  /// empty until the spots are reset; the grenade button hides when no picked grenade is left.
  /// </summary>
  void ThrowGrenade(string prefabName) {
    GrenadeOpen[] spots = FindObjectsOfType<GrenadeOpen>();
    // Takes the first spot whose upGrenade is false; Find returns null when none matches.
    GrenadeOpen picked = Array.Find(spots, g => !g.upGrenade);
    if (picked == null) { grenadeButton.SetActive(false); return; }
    picked.SealGrenade();
    // Checked after sealing, so the button stays visible only if another matching spot remains.
    grenadeButton.SetActive(Array.Exists(spots, g => !g.upGrenade));
    Transform cam = rc.ourPlayer.PlayerCameraTransform;
    GameObject thrown = NetworkClient2.Instantiate(prefabName, cam.position + cam.forward, cam.rotation, 0);
    thrown.GetComponent<Rigidbody>().velocity = cam.forward * 15f;
    // Arm is skipped when the spawned prefab carries no Grenade component.
    if (thrown.GetComponent<Grenade>()) { thrown.GetComponent<Grenade>().Arm(rc.ourPlayer.TeamIndex, true); }
  }

  public void Press_AimButton() {
    // Toggles IsHolstered and publishes the new value, which EnableZoom receives. A press that
    // sets it true turns zoom on; the next press turns it off.
    Inventory.Instance.IsHolstered = !Inventory.Instance.IsHolstered;
    MessageBus.Publish<BoolFlag>(BoolFlag.FromValue(Inventory.Instance.IsHolstered));
  }



  public void Press_ReloadButton() {
    WeaponViewManager.Instance.StartReload();
    // Reload also advances the tutorial, but only when its current trigger is HitWithSecondary.
    if (PlayerPrefsStore.IsTutorialActive) {
      if (Tutorial_Manager.Instance.CurrentTrigger == Tutorial_Manager.TriggerType.HitWithSecondary) {
        Tutorial_Manager.Instance.TriggerControl(Tutorial_Manager.TriggerType.WeaponReloadStarted);
      }
    }
  }

  /// <summary>
  /// Keeps the notice up for delay seconds, setting the text again each frame. Because the loop
  /// runs while count &gt;= 0, a delay of 0 still shows it for one frame.
  /// </summary>
  public IEnumerator UpdateText_TeamChanged(float delay) {
    float count = delay;
    while (count >= 0f) {
      teamChangedText.GetComponentInChildren<Text>().text = LocalizationStrings.Instance.TeamsChangedLocation;
      teamChangedText.gameObject.SetActive(true);
      yield return null;
      count = count - Time.deltaTime;
    }
    teamChangedText.GetComponentInChildren<Text>().text = "";
    teamChangedText.gameObject.SetActive(false);

  }

  /// <summary>
  /// A running UpdateText_TeamChanged loop sets the text again on its next frame, so this hides it
  /// for good only after that loop has ended.
  /// </summary>
  public void Reset_UITexts() {
    teamChangedText.GetComponentInChildren<Text>().text = "";
    teamChangedText.gameObject.SetActive(false);
  }

  #region Clicked Buttons
  /// <summary>
  /// FreeForAll shows only the JoinGame button; other modes show the Counter and Terrorist buttons;
  /// Spectator is always hidden. Opening through SetPausePanel starts the per-frame button refresh
  /// in Update.
  /// </summary>
  public void Click_PauseButton() {
    ((pausePanelButton_Counter).gameObject).SetActive((!(rc.currentGameMode.gameMode == GameMode2.FreeForAll)) ? true : false);
    ((pausePanelButton_Terrorist).gameObject).SetActive((!(rc.currentGameMode.gameMode == GameMode2.FreeForAll)) ? true : false);
    ((pausePanelButton_JoinGame).gameObject).SetActive((rc.currentGameMode.gameMode == GameMode2.FreeForAll) ? true : false);
    ((pausePanelButton_Spectator).gameObject).SetActive((false));

    SetLeaveAttentionPanel(false);
    PauseMenuExitButton.SetActive(true);
    SetPausePanel(true);
  }

  public void Click_PauseMenu_CounterButton() {
    SoundManager.Instance.PlayClickSound();
    // Team index 1 here; the Terrorist handler passes 2, Spectator passes 0, and FFA join also
    // passes 1.
    rc.JoinedTeam(1);
    SetPausePanel(false);
    _teamSelectionPanel.SetActive(false);

  }

  public void Click_PauseMenu_TeroristButton() {
    SoundManager.Instance.PlayClickSound();
    rc.JoinedTeam(2);
    SetPausePanel(false);
    _teamSelectionPanel.SetActive(false);

  }

  public void Click_PauseMenu_SpectatorButton() {
    SoundManager.Instance.PlayClickSound();
    rc.JoinedTeam(0);
    SetPausePanel(false);
  }

  public void Click_PauseMenu_FFAJoinGameButton() {
    SoundManager.Instance.PlayClickSound();
    rc.JoinedTeam(1);
    SetPausePanel(false);
  }

  public void Click_PauseMenu_LeaveRoomButton() {
    SoundManager.Instance.PlayClickSound();
    // Only opens the confirmation panel; the room is left through LeaveRoom.
    SetLeaveAttentionPanel(true);
  }

  /// <summary>
  /// Closes the confirmation and pause panels together, which also stops the per-frame button
  /// refresh.
  /// </summary>
  public void Click_PauseMenu_ExitButton() {
    SetLeaveAttentionPanel(false);
    SetPausePanel(false);
  }

  #endregion

  /// <summary>
  /// An unselectable team gets its button disabled and its first child image dimmed to half alpha.
  /// A selectable one is restored to full alpha.
  /// </summary>
  void UpdatePausePanelButtons() {
    if (rc.currentGameMode.gameMode != GameMode2.FreeForAll) {
      pausePanelButton_Counter.interactable = rc.IsCounterTeamSelectable();
      pausePanelButton_Terrorist.interactable = rc.IsTerroristTeamSelectable();

      pausePanelButton_Counter.transform.GetChild(0).GetComponent<Image>().color = new Color(1, 1, 1, (rc.IsCounterTeamSelectable() == true) ? 1f : .5f);
      pausePanelButton_Terrorist.transform.GetChild(0).GetComponent<Image>().color = new Color(1, 1, 1, (rc.IsTerroristTeamSelectable() == true) ? 1f : .5f);
    }
    else {
      pausePanelButton_JoinGame.interactable = rc.IsFFAJoinGameInteractible();

      pausePanelButton_JoinGame.transform.GetChild(0).GetComponent<Image>().color = new Color(1, 1, 1, (rc.IsFFAJoinGameInteractible() == true) ? 1f : .5f);
    }
  }

  /// <summary>
  /// UI panels are closed and the leaving panel shown before the network leave. The analytics event
  /// is sent only when local player stats exist.
  /// </summary>
  public void LeaveRoom() {
    rc.ScoreboardPanel.ChangeActivation(false, false, 0f);
    SetPausePanel(false);
    SetLeaveAttentionPanel(false);
    leavingRoomPanel.SetActive(true);

	if (PlayerStatManager.Instance.LocalPlayer != null)
	{
    	Dictionary<string, object> eventParams = new Dictionary<string, object>() {
						{"Is Experienced Player", PlayerPrefsStore.IsExperiencedPlayer} ,
						{"Game Mode", InGameController.Instance.CurrentGameMode.GameModeName} ,
						{"Map", PlayerPrefsStore.MatchSceneName} ,
						{"Leave Time", InGameController.Instance.CurrentGameMode.RoundDuration - InGameController.Instance.RoundTimeRemaining} ,
						{"User Ping", PlayerStatManager.Instance.LocalPlayer.Ping} ,
						{"User Kill", PlayerStatManager.Instance.LocalPlayer.KillCount} ,
						{"User Death", PlayerStatManager.Instance.LocalPlayer.DeathCount} ,
					   };
    	AppMetrica.Instance.ReportEvent("LeaveRoom", eventParams);
    }

    GameNetworkManager.Instance.LeaveRoom();
  }

  void SetPausePanel(bool state) {
    isPausePanelOpen = state;
    pausePanel.SetActive(state);
  }

  void SetLeaveAttentionPanel(bool state) {
    leaveRoomAttentionPanel.SetActive(state);
  }

  /// <summary>
  /// Toggles the parents of the HP and cash texts, so each whole container shows or hides, not just
  /// the label.
  /// </summary>
  public void ChangeUIActivation(bool state){
    pauseButton.SetActive(state);
    chatButton.SetActive(state);
    HPText.transform.parent.gameObject.SetActive(state);
    cashText.transform.parent.gameObject.SetActive(state);
  }

  #region MobileControls
  void UpdateRotation() {
    PlayerPrefsStore.LookInput.x = CF2Input.GetAxis("Mouse X");
    PlayerPrefsStore.LookInput.y = CF2Input.GetAxis("Mouse Y");
  }
  void UpdateMovement() {
    PlayerPrefsStore.MoveInput.x = CF2Input.GetAxis("Horizontal");
    PlayerPrefsStore.MoveInput.y = CF2Input.GetAxis("Vertical");
  }

  void DoFireMobile() {
    if (isFireButtonActive) {
      // Requires the axis to read exactly 1. Holding the button calls CheckFiring every frame, and
      // partial values never fire.
      if (CF2Input.GetAxis("Fire1") == 1f) {
        rc.ourPlayer.Shooter.CheckFiring();
      }
    }
  }

  #endregion

  /// <summary>
  /// Toggles the children at index 1 and 2 only; child 0 keeps its state.
  /// </summary>
  public void Set_WeaponNextPreviousButtons(bool state) {
    switchWeaponButton.transform.GetChild(1).gameObject.SetActive(state);
    switchWeaponButton.transform.GetChild(2).gameObject.SetActive(state);
  }

  public void ChangeFireButtonSpriteToKnife(bool state) {
    if (state) {
      // The icon lives on child 0 of the fire button, not on the button itself.
      fireButton.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = knifeIcon;
    }
    else {
      fireButton.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = fireIcon;
    }
  }

  public void UpdateUI_HitDetector() {
    // Copies fade values from rc into alpha; the red overlay uses redScreenFade divided by 7, so
    // 3.5 gives alpha 0.5.
    redScreen.color = new Color(1, 0, 0, rc.redScreenFade / 7);
    hitDetectors[0].color = new Color(1, 1, 1, rc.hitTopFade);
    hitDetectors[1].color = new Color(1, 1, 1, rc.hitBottomFade);
    hitDetectors[2].color = new Color(1, 1, 1, rc.hitLeftFade);
    hitDetectors[3].color = new Color(1, 1, 1, rc.hitRightFade);
    isHitDetectorShown = true;
  }
  /// <summary>
  /// Lets Reset_HitDetector be called often, writing colours only once after each
  /// UpdateUI_HitDetector.
  /// </summary>
  bool isHitDetectorShown = false;
  public void Reset_HitDetector() {
    if (isHitDetectorShown) {
      isHitDetectorShown = false;
      // The overlay is reset to transparent white; the next update sets it back to red, so the hue
      // does not matter while alpha is 0.
      redScreen.color = new Color(1f, 1f, 1f, 0);
      hitDetectors[0].color = new Color(1f, 1f, 1f, 0);
      hitDetectors[1].color = new Color(1f, 1f, 1f, 0);
      hitDetectors[2].color = new Color(1f, 1f, 1f, 0);
      hitDetectors[3].color = new Color(1f, 1f, 1f, 0);
    }
  }

  public void UpdateText_HP(string msg) {
    HPText.text = msg;
  }

  public void UpdateText_ShieldTimer(string msg) {
    // An empty message hides the shield area; any other text shows it.
    if (msg != string.Empty) {
      shieldArea.GetComponentInChildren<Text>().text = msg;
      shieldArea.SetActive(true);
    }
    else {
      shieldArea.GetComponentInChildren<Text>().text = "";
      shieldArea.SetActive(false);
    }
  }

  /// <summary>
  /// Offset is written as the balance. A non-zero Length also shows the change: IsVisible true
  /// gives red "-", false gives green "+", e.g. Length 300 with IsVisible false shows green "+300".
  /// </summary>
  void UpdateMoneyText(Placement e) {
    cashText.text = e.Offset.ToString();
    cashText.color = new Color(cashText.color.r, cashText.color.g, cashText.color.b, 1f);

    if (e.Length != 0) {
      Color cashSubColor = (e.IsVisible == true) ? Color.red : Color.green;
      // Color.red and Color.green have alpha 1, so this restores full opacity before the
      // five-second fade starts again.
      addMoreCashText.color = cashSubColor;
      addMoreCashText.text = ((e.IsVisible) ? "-" : "+") + e.Length;

      //Tween
      addMoreCashText.DOFade(0, 5).SetEase(Ease.InFlash);
    }
  }

  void UpdateWeaponInfo(WeaponCarrier e) {
    UpdateAmmoText(e.Weapon.AmmoData);
    weaponImage.enabled = true;
    weaponImage.sprite = e.Weapon.WeaponSprite;

    // Button visibility is updated only when the local player exists; ammo and sprite are
    // refreshed regardless.
    if (rc.ourPlayer != null) {
      // Special-slot weapons never show the fire button. Other weapons show it only while the
      // player is alive, IsTutorialActive is false and the round is not at RoundEnd.
      if (e.Weapon.SlotType == WeaponSlot.Special) {
        fireButton.SetActive(false);

      }
      else if (e.Weapon.SlotType != WeaponSlot.Special
      && !rc.ourPlayer.playerKilled && PlayerPrefsStore.IsTutorialActive == false) {
        // When the player is dead or the tutorial is active, this branch is skipped and the fire
        // button keeps its current state.
        fireButton.SetActive(PlayerPrefsStore.CurrentRoundPhase == RoundPhase.RoundEnd ? false : true);
      }

      // Scope and CameraOnly weapons show the aim button while the player is alive, unless the
      // round is at RoundEnd.
      if ((e.Weapon.AimType == ScopeMode.Scope ||
        e.Weapon.AimType == ScopeMode.CameraOnly) && !rc.ourPlayer.playerKilled) {
        aimButton.SetActive(PlayerPrefsStore.CurrentRoundPhase == RoundPhase.RoundEnd ? false : true);
      }
      else {
        aimButton.SetActive(false);
      }


    }
  }

  void OnAmmoUpdated(SourceHolder e) {
    UpdateAmmoText(e.Source);
  }

  void UpdateAmmoText(AmmoMagazine ammoController) {
    // AutoReload magazines show no text; others show clip and reserve, e.g. "12 / 36".
    ammoText.text = ammoController.AutoReload ? "" : ammoController.Clip + " / " + ammoController.Reserve;
  }

  public void UpdateText_RespawnTime(int _time) {
    // A positive time swaps the round timer for the respawn countdown; zero or less restores the
    // round timer.
    if (_time > 0) {
      roundTimeText.gameObject.SetActive(false);
      respawnTimeText.text = _time.ToString();
      respawnTimeText.gameObject.SetActive(true);

    }
    else {
      respawnTimeText.text = "";
      respawnTimeText.gameObject.SetActive(false);
      roundTimeText.gameObject.SetActive(true);
    }
  }

  public void UpdateText_RoundTime(string _textOfTime, Color color) {
    roundTimeText.text = _textOfTime;
    roundTimeText.color = color;
  }

  public void UpdateText_Ammo() {

  }

  public IEnumerator UpdateText_Cash(string _cashText, float _duration) {
    if (!showCashChanges) yield break;
    addMoreCashText.text = _cashText;
    // Alpha starts at 1 and drops by frame time, so the text fades out over about one second
    // before it is cleared.
    float count = 1f;
    while (count >= 0) {
      addMoreCashText.color = new Color(addMoreCashText.color.r, addMoreCashText.color.g,
        addMoreCashText.color.b, count);
      yield return null;
      count = count - Time.deltaTime;
    }
    addMoreCashText.text = "";
    yield return null;
  }

  public void DeclareFFAWinner(string _winnerName) {
    
    winImage.gameObject.SetActive(true);
    // An empty name shows the no-winner text; otherwise the name is followed by the localized win
    // word.
    ffaWinText.text = _winnerName == string.Empty ? LocalizationStrings.Instance.NoWinningPlayer.ToString() : _winnerName + " " + LocalizationStrings.Instance.Won + "\n\n";
    _ffaWinGO.SetActive(true);
    roundScoresPanel.SetActive(false);

    if (!rc.IsTutorialRoom) {
      // A named winner keeps the win screen up for 3 seconds first. The scoreboard gets the rest
      // of DelayBetweenRounds, clamped to 0..50, e.g. 10 gives 7, and 2 gives 0.
      float OutputDelay = (_winnerName == string.Empty) ? 0 : 3;
      float delay = Mathf.Clamp(InGameController.Instance.CurrentGameMode.DelayBetweenRounds - OutputDelay, 0f, 50f);
      StartCoroutine(COChangeFFAWinnerImageActivationVersion2(OutputDelay, delay));
    }
  }

  /// <summary>
  /// Result 0 hides all win visuals and shows round scores again. 1 is a Counter win, 2 a Terrorist
  /// win, and 3 a draw that reuses the FFA text. Any non-zero result outside the tutorial schedules
  /// the scoreboard.
  /// </summary>
  public void UpdateImage_WinScreen(int result) {
    if (result == 0) {
      winImage.gameObject.SetActive(false);
      rc.ScoreboardPanel.ChangeActivation(false, false, 0f);
      SetRewardPanel(false);
      roundScoresPanel.SetActive(true);
      _terroristWinGO.SetActive(false);
      _counterWinGO.SetActive(false);
      _ffaWinGO.SetActive(false);
    }
    else {
      if (result == 1) {
        _counterWinGO.SetActive(true);
        _terroristWinGO.SetActive(false);
        winImage.gameObject.SetActive(true);
        roundScoresPanel.SetActive(false);
      }
      else if (result == 2) {
        _terroristWinGO.SetActive(true);
        _counterWinGO.SetActive(false);
        winImage.gameObject.SetActive(true);
        roundScoresPanel.SetActive(false);
      }
      else if (result == 3) {
        winImage.gameObject.SetActive(true);
        ffaWinText.text = LocalizationStrings.Instance.Draw;
        _ffaWinGO.SetActive(true);
        roundScoresPanel.SetActive(false);
      }

      if (!rc.IsTutorialRoom) {
        // Results 3 and 4 open the scoreboard with no wait; others wait 3 seconds, and the
        // scoreboard time is reduced by that wait.
        float OutputDelay = (result == 3) ? 0 : (result == 4) ? 0 : 3;
        float delay = Mathf.Clamp(InGameController.Instance.CurrentGameMode.DelayBetweenRounds - OutputDelay, 0f, 50f);
        StartCoroutine(COChangeFFAWinnerImageActivationVersion2(OutputDelay, delay));
      }
    }
  }

  /// <summary>
  /// Waits the first duration, hides the win visuals, then opens the scoreboard, passing it the
  /// second duration.
  /// </summary>
  IEnumerator COChangeFFAWinnerImageActivationVersion2(float unimportantWaitDuration, float importantWaitDuration) {
    yield return new WaitForSeconds(unimportantWaitDuration);
    winImage.gameObject.SetActive(false);
    _ffaWinGO.SetActive(false);
    rc.ScoreboardPanel.ChangeActivation(true, true, importantWaitDuration);

  }

  public void UpdateRoundScorePanel(int CounTeamScore, int targTeamScore) {
    _roundScorePanel.UpdateScores(CounTeamScore, targTeamScore);
  }

  /// <summary>
  /// Index map: 0 fire, 1 jump, 2 crouch, 3 aim, 4 weapon switch, 5 grenade, 6 flash, 7 plant, 8
  /// defuse, 9 camera, 10 buy menu, 11 joystick, 12 look pad, 13 minimap. Other indices do nothing.
  /// </summary>
  public void ActivateButtons(int index, bool state)
	{
		switch (index)
		{
		case 0:
			fireButton.SetActive(state);
			break;
		case 1:
			jumpButton.SetActive(state);
			break;
		case 2:
			crouchButton.SetActive(state);
			break;
		case 3:
			aimButton.SetActive(state);
			break;
		case 4:
			switchWeaponButton.SetActive(state);
			break;
		case 5:
			grenadeButton.SetActive(state);
			break;
		case 6:
			flashButton.SetActive(state);
			break;
		case 7:
			rc.DefuseUI.ChangePlantButtonActivation(state);
			break;
		case 8:
			rc.DefuseUI.ChangeDefuseButtonActivation(state);
			break;
		case 9:
			cameraButton.SetActive(state);
			break;
		case 10:
			// In the AK47, KNIFE and AWP modes the buy menu stays hidden whatever state is passed.
			if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.AK47 || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.KNIFE || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.AWP)
			{
				buyMenuButton.SetActive(false);
			}
			else
			{
				buyMenuButton.SetActive(state);
			}
			break;
		case 11:
			moveJoystick.SetActive(state);
			break;
		case 12:
			lookPad.SetActive(state);
			break;
		case 13:
			MinimapManager.Instance.ChangeActivation(state);
			break;
		}
	}

  public void SetRewardInfoWithKillCash(int _cash) {

    // Only one of the two reward layouts is visible at a time.
    rewardPanelWithoutKillCash.SetActive(false);
    rewardPanelWithKillCash.SetActive(true);
  }

  public void SetRewardInfoWithoutKillCash() {
    // Takes the total from rc rather than from a parameter.
    totalRewardTextNoKillCash.text = rc.totalRewardCash.ToString();
    rewardPanelWithKillCash.SetActive(false);
    rewardPanelWithoutKillCash.SetActive(true);
  }

  public void SetRewardPanel(bool state) {
    rewardPanel.SetActive(state);
  }

  public void SetSpawnButtonActivity(bool state) {
    SpawnButton.gameObject.SetActive(state);
  }
  public void SetSpawnButtonInteractivity(bool _state) {
    // Sprite and interactable are set together so the look matches whether it can be pressed.
    SpawnButton.image.sprite = (_state ? spawnButtonHighlighted : spawnButtonDeactive);
    SpawnButton.interactable = _state;
  }

  public void ChangeBuyPanelActivation(bool state) {
        buyPanel.SetActive(state);
  }

  public void ChangeFreezeTimerActivation(bool state) {
    // While the round is Playing, the freeze panel is forced hidden whatever the caller asks.
    if (PlayerPrefsStore.CurrentRoundPhase == RoundPhase.Playing) {
      state = false;
    }
    _freezeTimePanel.SetActive(state);
  }

  public void UpdateFreezeTimerText(string msg) {
    _freezeTimeText.text = msg;
  }

  void OnRoundStatusChanged(BindingPair evt) {
    // Only the Playing phase acts here, hiding the freeze timer; all other phases are ignored.
    switch (evt.Second) {
      case RoundPhase.Playing:
        ChangeFreezeTimerActivation(false);
        break;
      default:
        break;
    }
  }

  #region Message TextEvents

  public void ChangeTeamSelectionPanelActivation(bool state) {
    _teamSelectionPanel.SetActive(state);
  }

  public void ChangeRoundStartWarningActivation(bool state) {
    _roundStartWarning.SetActive(state);
  }

  public void UpdateText_KilledShow(string msg) {
    // A new message stops the running fade and restarts it, so the latest kill text always gets
    // the full duration.
    if (isKilledShowWorking && killedShowCoroutine != null) { StopCoroutine(killedShowCoroutine); }
    killedShowNextText = msg;
    killedShowCoroutine = StartCoroutine(COUpdateText_KilledShow());
  }

  IEnumerator COUpdateText_KilledShow() {
    isKilledShowWorking = true;
    killedShowText.color = killSayTextColor;
    killedShowText.text = killedShowNextText;
    killedShowText.enabled = true;
    // Alpha starts at 3, and values above 1 render fully opaque, so the text holds for about two
    // seconds and fades over the last one.
    float count = 3f;
    while (count >= 0) {
      killedShowText.color = new Color(
          killedShowText.color.r, killedShowText.color.g, killedShowText.color.b, count);
      yield return null;
      count = count - Time.deltaTime;
    }
    killedShowText.text = "";
    killedShowText.enabled = false;
    isKilledShowWorking = false;
    yield return null;

  }
  #endregion

  void EnableZoom(BoolFlag evt) {
    // The scope overlay shows only for Scope weapons. A CameraOnly weapon zooming in gets no
    // overlay and uses AimLookSensitivity.
    sniperScope.gameObject.SetActive(Inventory.Instance.CurrentWeapon.AimType == ScopeMode.Scope ? evt.Value : false);
    float zoomSensitivity = Inventory.Instance.CurrentWeapon.AimType == ScopeMode.Scope ? PlayerPrefsStore.ScopeLookSensitivity : PlayerPrefsStore.AimLookSensitivity;
    // With zoom off, LookSensitivity falls back to BaseLookSensitivity.
    PlayerPrefsStore.LookSensitivity = (evt.Value) ? zoomSensitivity : PlayerPrefsStore.BaseLookSensitivity;
  }

  /// <summary>
  /// Hides combat inputs, the scope, the joystick and the look pad; the pause, chat, camera and buy
  /// buttons and the minimap are left as they are.
  /// </summary>
  public void DisableControllers() {
    jumpButton.SetActive(false);
    switchWeaponButton.SetActive(false);
    crouchButton.SetActive(false);
    rc.DefuseUI.ChangePlantButtonActivation(false);
    rc.DefuseUI.ChangeDefuseButtonActivation(false);
    aimButton.SetActive(false);
    fireButton.SetActive(false);
    grenadeButton.SetActive(false);
    flashButton.SetActive(false);
    sniperScope.gameObject.SetActive(false);
    rc.DefuseUI.LoadingUI_ChangeActivation(false);
    moveJoystick.SetActive(false);
    lookPad.SetActive(false);
  }
}
