/*
 * Drives the on-screen tutorial prompts. SetState takes a tutorial trigger and, for each step,
 * turns HUD controls from the room's RoomUI on or off, shows finger and highlight images, and sets
 * the localized instruction text. Start hides most of the HUD and then enters the Start state, so
 * the room HUD must already exist. Highlights are animated with DOTween: Blink, AlphaBlink and
 * Move start endless loops that keep running until Stop kills them. A RecordRef message from
 * MessageBus points the screen indicator at the player's camera and hides the loading panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class TutorialUIManager : MonoBehaviour
{
    [SerializeField]
    Tutorial_AreaIndicator _initialIndicator;


    /// <summary>
    /// BlinkColor is the colour Blink tweens towards, and BlinkTime is the length in seconds of one
    /// loop cycle. Blink uses LoopType and AlphaBlink uses AlphaLoopType.
    /// </summary>
    public Color BlinkColor;
    public float BlinkTime;
    public LoopType LoopType;
    public LoopType AlphaLoopType;

    /// <summary>
    /// Passed to Move as a tween duration in seconds, not as a speed, so a larger value makes the
    /// finger move more slowly.
    /// </summary>
    private float ANIMATION_SPEED = 2f;

    [Header("Fingers")]
    [SerializeField]
    Image _lookAroundFingerImage;

    [SerializeField]
    Image _moveFingerImage;

    [SerializeField]
    Image _reloadFingerImage;

    [SerializeField]
    Image _switchFingerImage;

    [SerializeField]
    Image _shootFingerImage;

    [SerializeField]
    Image _shopFingerImage;

    [SerializeField]
    Image _defuseFingerImage;

    [Header("Panels")]
    [SerializeField]
    Image _tutorialPanel;

    [SerializeField]
    Image _blackPanel;

    [SerializeField]
    Image _loadingPanel;

    [SerializeField]
    Image _lookAroundPanel;

    [SerializeField]
    Image _movementPanel;

    [SerializeField]
    [Header("Indicators")]
    Image _indicatorOnImage;

    [SerializeField]
    Image _indicatorOffImage;

    [SerializeField]
    [Header("Texts")]
    Text _infoText;

    [SerializeField]
    [Header("Others")]
    Image _switchImage;

    [SerializeField]
    Image _fireImage;

    [SerializeField]
    Image _fireButtonImage;

    [SerializeField]
    Image _reloadImage;

    [SerializeField]
    Image _buyImage;

    [SerializeField]
    Image _defuseImage;


    /// <summary>
    /// Captured at the end of Start so that BlinkDefuseButton can put the defuse finger back at its
    /// authored position each time it is called.
    /// </summary>
    Vector2 defuseButtonFingerInitialPosition;

    private RoomUI ru;

    /// <summary>
    /// Once set, later calls to BlinkDefuseButton skip AlphaBlink, so a second endless alpha loop
    /// is never stacked on the defuse finger.
    /// </summary>
    private bool isDefuseFingerBlinking;

    private static TutorialUIManager instance;
    /// <summary>
    /// On first access the getter searches the scene with FindObjectOfType and caches the result;
    /// it stays null if no instance exists.
    /// </summary>
    public static TutorialUIManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<TutorialUIManager>();
            }

            return instance;
        }

        set
        {
            instance = value;
        }
    }

    private void OnEnable()
    {
        MessageBus.Subscribe<RecordRef>(new System.Action<RecordRef>(OnRecordRef));
    }

    private void OnDisable()
    {
        // C# delegate equality compares the method and the target, so this new delegate equals the
        // one passed to Subscribe.
        MessageBus.Unsubscribe<RecordRef>(new System.Action<RecordRef>(OnRecordRef));
    }

    private void OnRecordRef(RecordRef record)
    {
        // Throws if the scene has no PlayerNetwork or if its FPSController or camera is missing.
        ScreenLocationIndicator.Instance.SetCamera(FindObjectOfType<PlayerNetwork>().GetComponent<FPSController>().playerCamera.gameObject.GetComponent<Camera>());
        SetLoadingPanel(false);
    }

    private void Start()
    {
        // RoomController.Instance.RoomHud must already be assigned when Start runs, because every
        // later HUD toggle goes through ru.
        ru = RoomController.Instance.RoomHud;

        ru.weaponSwipe.isSwipeActive = false;
        ru.switchWeaponButton.SetActive(false);
        ru.buyMenuButton.SetActive(false);
        ru.jumpButton.SetActive(false);
        ru.crouchButton.SetActive(false);
        ru.pauseButton.SetActive(false);
        ru.chatButton.SetActive(false);

        // Hides the parent objects, so each label's container disappears along with its text.
        ru.HPText.transform.parent.gameObject.SetActive(false);
        ru.cashText.transform.parent.gameObject.SetActive(false);
        ru.roundScoresPanel.SetActive(false);
        RoomController.Instance.Chat.chatActionFeedListParent.gameObject.SetActive(false);

        // Runs before the defuse finger's position is recorded. The Start state never moves that
        // finger, so the recorded position is unchanged.
        SetState(Tutorial_Manager.TriggerType.Start);

        defuseButtonFingerInitialPosition = _defuseFingerImage.rectTransform.anchoredPosition;
    }

    /// <summary>
    /// Each trigger applies its UI changes directly. Nothing here enforces the order of triggers,
    /// and a trigger with no case does nothing.
    /// </summary>
    public void SetState(Tutorial_Manager.TriggerType state)
    {
        switch (state)
        {
            case Tutorial_Manager.TriggerType.Start:
                ScreenLocationIndicator.Instance.SetCurrentTarget(_initialIndicator);

                Activate(_lookAroundFingerImage, false);
                Activate(_moveFingerImage, true);
                // The destination is relative: a finger at (0, -50) tweens to (0, 70) over 2
                // seconds. SetLoops(-1) uses DOTween's default Restart loop, so it snaps back and
                // repeats.
                Move(_moveFingerImage, 0f, 120f, ANIMATION_SPEED);

                ru.lookPad.SetActive(false);
                ru.moveJoystick.SetActive(true);
                ru.fireButton.SetActive(false);

                ShowTutorialActionInfoText(LocalizationStrings.Instance.Tutorial_Welcome);

                break;
            case Tutorial_Manager.TriggerType.ReachedFirstTarget:
                ru.lookPad.SetActive(true);
                ru.moveJoystick.SetActive(false);

                Activate(_lookAroundFingerImage, true);
                Activate(_moveFingerImage, false);
                // Killing the tween leaves the finger wherever the loop had reached. When
                // LookedAround shows it again, no new Move is started, so it stays still at that
                // spot.
                Stop(_moveFingerImage);

                Move(_lookAroundFingerImage, 240f, 0f, ANIMATION_SPEED);

                ShowTutorialActionInfoText(LocalizationStrings.Instance.Tutorial_LookRight);
                break;

            case Tutorial_Manager.TriggerType.LookedAround:
                Activate(_lookAroundFingerImage, false);
                Activate(_moveFingerImage, true);
                ru.moveJoystick.SetActive(true);

                ShowTutorialActionInfoText(LocalizationStrings.Instance.Tutorial_GoAhead);
                break;

            case Tutorial_Manager.TriggerType.ReachedSecondTarget:
                ru.fireButton.SetActive(true);

                Activate(_moveFingerImage, false);
                Activate(_fireImage, true);
                Blink(_fireImage);

                Activate(_shootFingerImage, true);
                // AlphaBlink does not reset the colour, so the loop runs from whatever colour
                // Activate left towards opaque white.
                AlphaBlink(_shootFingerImage);

                ShowTutorialActionInfoText(LocalizationStrings.Instance.Tutorial_ShootPracticeTarget);
                break;

            case Tutorial_Manager.TriggerType.HitWithSecondary:
                ru.fireButton.SetActive(false);
                Stop(_fireImage);

                Stop(_shootFingerImage);
                Activate(_shootFingerImage, false);
                Activate(_fireImage, false);


                ru.switchWeaponButton.SetActive(true);
                // Dims the screen to 75% black over one second while the reload prompt is shown.
                BlinkBlackPanel();

                Activate(_reloadImage, true);
                Activate(_reloadFingerImage, true);

                AlphaBlink(_reloadFingerImage);
                Blink(_reloadImage);
                ShowTutorialActionInfoText(LocalizationStrings.Instance.Tutorial_PressReload);

                // Fades out the screen location indicator, since no further target is pointed at
                // after this step.
                ScreenLocationIndicator.Instance.DoFadeOut();

                break;

            case Tutorial_Manager.TriggerType.WeaponReloadStarted:
                Activate(_blackPanel, false);

                Activate(_reloadImage, false);
                Activate(_reloadFingerImage, false);

                Stop(_reloadFingerImage);
                Stop(_reloadImage);

                ShowTutorialActionInfoText(LocalizationStrings.Instance.Tutorial_WaitForReload);
                break;

            case Tutorial_Manager.TriggerType.WeaponReloadEnd:

                ru.weaponSwipe.isSwipeActive = true;
                BlinkBlackPanel();
                Activate(_switchImage, true);
                Blink(_switchImage);

                Activate(_switchFingerImage, true);
                Move(_switchFingerImage, 120f, 0f, ANIMATION_SPEED);

                ShowTutorialActionInfoText(LocalizationStrings.Instance.Tutorial_ChangeWeapon);
                break;

            case Tutorial_Manager.TriggerType.WeaponSwitched:

                ru.switchWeaponButton.SetActive(false);
                ru.fireButton.SetActive(true);
                Activate(_blackPanel, false);
                Activate(_switchImage, false);
                Activate(_switchFingerImage, false);
                Stop(_switchImage);
                Stop(_switchFingerImage);

                Activate(_fireImage, true);
                _fireImage.color = new Color(1, 1, 1, 0);
                Blink(_fireImage);

                ShowTutorialActionInfoText(LocalizationStrings.Instance.Tutorial_ShootPracticeTargets);
                break;

            case Tutorial_Manager.TriggerType.Completed:
                Stop(_fireImage);
                Activate(_fireImage, false);
                // Shows the completion text now; the loading panel fades in three seconds later.
                StartCoroutine(IWinScreen());
                ShowTutorialActionInfoText(LocalizationStrings.Instance.Tutorial_Completed);

                ru.DisableControllers();

                break;
        }
    }

    private IEnumerator IWinScreen()
    {
        yield return new WaitForSeconds(3);

        Activate(_loadingPanel, true);
        // Activate has just raised a transparent panel to full alpha, so it is cleared again here
        // for the three-second fade to white.
        _loadingPanel.color = new Color(1, 1, 1, 0);
        _loadingPanel.DOColor(Color.white, 3);
    }

    private void BlinkBlackPanel()
    {
        _blackPanel.gameObject.SetActive(true);
        // Resetting to transparent first means each call restarts the fade from zero, not from the
        // current dimness.
        _blackPanel.color = new Color(0, 0, 0, 0);
        _blackPanel.DOColor(new Color(0, 0, 0, 0.75f), 1.0f);
    }

    public void BlinkDefuseButton()
    {
        // Puts the finger back at its authored position before it is shown again.
        _defuseFingerImage.rectTransform.anchoredPosition = defuseButtonFingerInitialPosition;

        Activate(_defuseFingerImage);

        BlinkBlackPanel();

        if (!isDefuseFingerBlinking)
        {
            isDefuseFingerBlinking = true;
            AlphaBlink(_defuseFingerImage);
        }

        Blink(_defuseImage);

        // Stops the player from moving while the defuse prompt is on screen.
        Tutorial_Manager.Instance.Player_CannotMove();

        Stop(_moveFingerImage);

        // Re-parents the defuse progress panel under the tutorial panel.
        RoomController.Instance.DefuseUI.SetLoadingPanelParent(_tutorialPanel.rectTransform);
    }

    public void DisableBlinkingDefuseButton()
    {
        Stop(_defuseImage);
        // Stop leaves the colour partway through the tween, so alpha is set to zero to hide the
        // highlight while its object stays active.
        _defuseImage.color = new Color(1, 1, 1, 0);
        Activate(_defuseFingerImage, false);
    }

    public void OpenShop()
    {
        // Clears the text and hides its container.
        ShowTutorialActionInfoText(string.Empty, false);
        Stop(_buyImage);
        Activate(_buyImage, false);
        Stop(_shopFingerImage);
        Activate(_shopFingerImage, false);
        Activate(_blackPanel, false);
    }

    public void SetLoadingPanel(bool activate)
    {
        StartCoroutine(ISetLoadingPanel(activate));
    }

    private IEnumerator ISetLoadingPanel(bool activate)
    {
        // The toggle happens at the end of the current frame, not during the call.
        yield return new WaitForEndOfFrame();

        Activate(_loadingPanel, activate);
    }

    /// <summary>
    /// Image derives from MonoBehaviour, so images can be passed here. Deactivating never changes
    /// the colour.
    /// </summary>
    public void Activate(MonoBehaviour target, bool activate = true)
    {
        target.gameObject.SetActive(activate);

        if (target is Image && activate)
        {
            Image img = target as Image;
            // A fully transparent image is made opaque so it shows up when enabled. Any non-zero
            // alpha is left alone.
            if (img.color.a == 0)
            {
                img.color = new Color(img.color.r, img.color.g, img.color.b, 1);
            }
        }
    }

    public void Blink(Image target)
    {
        // Starts from transparent white and then tweens to BlinkColor, looping without end.
        target.color = new Color(1, 1, 1, 0);
        target.DOColor(BlinkColor, BlinkTime).SetLoops(-1, LoopType);
    }

    public void AlphaBlink(Image target)
    {
        target.DOColor(new Color(1, 1, 1, 1), BlinkTime).SetLoops(-1, AlphaLoopType);
    }

    public void Move(Image target, float x, float y, float duration)
    {
        // The destination is computed once from the current position, with OutCirc easing.
        target.rectTransform.DOAnchorPos(new Vector2(x, y) + target.rectTransform.anchoredPosition, duration, false).SetEase(Ease.OutCirc).SetLoops(-1);
    }

    public void ShowTutorialActionInfoText(string text, bool show = true)
    {
        _infoText.text = text;
        _infoText.transform.parent.gameObject.SetActive(show);
    }

    public void Stop(Image target)
    {
        // Passing false kills the tween without completing it, so the target keeps its in-between
        // colour or position.
        target.DOKill(false);
    }
}
