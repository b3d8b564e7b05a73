/*
 * Drives the bomb plant and defuse HUD for a defuse round, turning button presses into network
 * start, cancel and finish calls and filling a progress bar each frame until the action completes.
 * The click handlers set the _planting or _defuseButtonPressed flag, and Update then calls the
 * matching progress method. That method adds Time.deltaTime divided by the required duration and
 * reports completion once the fraction passes 0.99. LoadingUI_ChangeActivation zeroes both
 * progress counters, so every press or release restarts the bar. Message bus handlers clear the
 * flags on other events, and the weapon-change handler starts planting once the special slot
 * becomes active while the plant button is still held.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class DefuseUI : MonoBehaviour
{
    [SerializeField] private GameObject _plantButton;
    [SerializeField] private Image _plantButtonImage;
    [SerializeField] private GameObject _defuseButton;
    [SerializeField] private Image _defuseButtonImage;

    [SerializeField] private Image _roundBombIcon = null;

    [SerializeField] private Image _bombImage = null;
    [SerializeField] private Image _bombBorderImage = null;

    [SerializeField] private Text _bombHaveText;
    [SerializeField] private Text _bombPlantedText;
    [SerializeField] private Text _bombDefusedText;

    /// <summary>
    /// Assigned in OnEnable only when the current mode is a DefuseGameMode, or later through
    /// SetDefuseMode. Planting and non-tutorial defusing divide by its times, so it must be set
    /// before either runs.
    /// </summary>
    private DefuseGameMode defuseGameMode;
    [HideInInspector] public bool _defuseButtonPressed = false;

    private bool _planting = false;

    /// <summary>
    /// Mirrors whether the plant button is held. OnActiveWeaponChanged reads it to begin planting
    /// after a switch to the special slot, requested by Click_PlantButton, completes while the
    /// button is still down.
    /// </summary>
    private bool _holdingBomb = false;

    /// <summary>
    /// Despite the names, _startTime and _endTime hold plant and defuse progress as fractions from
    /// 0 to about 1, not timestamps.
    /// </summary>
    private float _startTime = 0f;
    private float _endTime = 0f;

    #region lifetime


    void OnEnable()
    {
        // Each Subscribe is paired with an Unsubscribe in OnDisable, so a disabled HUD stops
        // reacting to these messages.
        MessageBus.Subscribe<DefaultInstances>(OnActiveWeaponChanged);
        MessageBus.Subscribe<ResourceIndex>(ResetDefuseStatus);
        MessageBus.Subscribe<ContentRecord>(ResetDeathStatus);

        if (InGameController.Instance.CurrentGameMode is DefuseGameMode)
        {
            defuseGameMode = (DefuseGameMode)InGameController.Instance.CurrentGameMode;
        }
    }

    void OnDisable()
    {
        MessageBus.Unsubscribe<DefaultInstances>(OnActiveWeaponChanged);
        MessageBus.Unsubscribe<ResourceIndex>(ResetDefuseStatus);
        MessageBus.Unsubscribe<ContentRecord>(ResetDeathStatus);
    }
    #endregion


    private void OnActiveWeaponChanged(DefaultInstances obj)
    {
        // The null check comes first because the slot type is read from the current weapon.
        if (Inventory.Instance.CurrentWeapon != null)
        {
            if (Inventory.Instance.CurrentWeapon.SlotType == WeaponSlot.Special)
            {
                if (_holdingBomb)
                {
                    OnPlantBombStart();
                }
            }
        }
    }


    /// <summary>
    /// The two flags are checked independently, so both progress methods would advance in the same
    /// frame if both flags were set.
    /// </summary>
    void Update()
    {
        if(_planting)
        {
            OnBombPlantEnded();
        }
        if(_defuseButtonPressed)
        {
            OnBombDefuseEnded();
        }
    }

    #region Click
    // Defuse banner down button
    public void Click_DefuseButton(bool con)
    {
        if (RoomController.Instance.IsTutorialRoom)
        {
            Click_DefuseButton_Tutorial(con);
            return;
        }

        if (con)
        {
            // Only team 1 may start a defuse, and only once PlayerPrefsStore reports the bomb as
            // planted. Any other press is ignored.
            if (GameNetworkManager.Instance.LocalPlayerTeam == 1)
            {
                if (!PlayerPrefsStore.IsBombPlanted)
                    return;

                LoadingUI_ChangeActivation(true);
                _defuseButtonPressed = true;
                GameNetworkManager.Instance.OnBombDefuseStart();
            }
        }
        else
        {
            // A release always hides the bar, but the cancel is sent only if a defuse had actually
            // started, so a release after an ignored press sends nothing.
            LoadingUI_ChangeActivation(false);

            if (_defuseButtonPressed)
            {
                _defuseButtonPressed = false;
                GameNetworkManager.Instance.OnBombDefuseCancel();
            }
        }

    }
    #endregion


    private void OnPlantBombStart()
    {
        LoadingUI_ChangeActivation(true);
        _planting = true;
        GameNetworkManager.Instance.OnBombPlantStart();
        WeaponViewManager.Instance.PlayBombPlant(defuseGameMode.BombPlantTime);
    }

    private void ResetDeathStatus(ContentRecord obj)
    {
        // Flags are cleared only when the payload's EndIndex matches the local actor id. Messages
        // about other actors leave them unchanged.
        if (obj.Payload.EndIndex == GameNetworkManager.Instance.LocalActorId)
        {
            _planting = false;
            _defuseButtonPressed = false;
        }
    }

    private void ResetDefuseStatus(ResourceIndex obj)
    {
        _defuseButtonPressed = false;
    }

    public void SetDefuseMode(DefuseGameMode m_defuseGameMode)
    {
        defuseGameMode = m_defuseGameMode;
    }

    private void OnBombDefuseEnded()
    {
        // Example: with BombDefuseTime 5 at 60 fps, each frame adds about 0.0167 / 5 = 0.0033, so
        // the fraction passes 0.99 after roughly 297 frames, about 4.95 seconds. The tutorial room
        // uses a fixed 4 seconds instead.
        float enddedtime = Time.deltaTime / (RoomController.Instance.IsTutorialRoom ? 4 : defuseGameMode.BombDefuseTime);
        _endTime += enddedtime;
        // The bar width scales the fraction to a full width of 282.5, so a fraction of 0.5 gives
        // 141.25.
        _bombImage.rectTransform.sizeDelta = new Vector2(_endTime * 282.5f, 7.5f);

        if (_endTime > 0.99f)
        {
            // Clearing the flag first stops Update from calling this method again after
            // completion.
            _defuseButtonPressed = false;
            LoadingUI_ChangeActivation(false);
            ChangeDefuseButtonActivation(false);
            GameNetworkManager.Instance.OnBombDefused();
        }

    }

    private void OnBombPlantEnded()
    {
        // Unlike defusing, there is no tutorial branch here, so defuseGameMode must be set.
        float start = Time.deltaTime / defuseGameMode.BombPlantTime;
        _startTime += start;
        _bombImage.rectTransform.sizeDelta = new Vector2(_startTime * (282.5f), 7.5f);

        if (_startTime > 0.99f)
        {
            _holdingBomb = false;
            _planting = false;
            PlayerPrefsStore.IsPremiumUnlocked = true;
            LoadingUI_ChangeActivation(false);
            ChangePlantButtonActivation(false);
            GameNetworkManager.Instance.OnBombPlanted();
        }
    }

    public void Click_PlantButton(bool con)
    {
        _holdingBomb = con;

        if (con)
        {
            // Planting requires that the local actor is the recorded bomb holder, is on team 2 and
            // that the bomb is not yet planted.
            if (GameNetworkManager.Instance.LocalActorId == PlayerPrefsStore.BombHolderId && GameNetworkManager.Instance.LocalPlayerTeam == 2)
            {
                if (!PlayerPrefsStore.IsBombPlanted)
                {
                    // If the special weapon is equipped and can fire, planting starts at once. If
                    // another weapon is equipped, only a switch is requested, and planting then
                    // begins in OnActiveWeaponChanged. If the special weapon is equipped but
                    // cannot fire, nothing happens.
                    if (Inventory.Instance.CurrentWeapon.SlotType == WeaponSlot.Special && Inventory.Instance.CanFire())
                    {
                        OnPlantBombStart();
                    }
                    else if (Inventory.Instance.CurrentWeapon.SlotType != WeaponSlot.Special)
                    {
                        Inventory.Instance.SwitchWeaponTo(WeaponSlot.Special);
                    }
                }
            }
        }
        else
        {
            LoadingUI_ChangeActivation(false);

            if (_planting)
            {
                _planting = false;
                GameNetworkManager.Instance.OnBombPlantCancel();
                WeaponViewManager.Instance.StopBombPlant();
            }
        }

    }

    public void ChangePlantButtonActivation(bool v)
    {
        _plantButton.SetActive(v);
    }

    public void LoadingUI_ChangeActivation(bool v)
    {
        // Zeroing both counters here is what makes a released plant or defuse start over from
        // empty rather than resume.
        _startTime = _endTime = 0;

        _bombImage.gameObject.SetActive(v);
        _bombBorderImage.gameObject.SetActive(v);

        // The bar starts at a width of 4 rather than 0.
        _bombImage.rectTransform.sizeDelta = new Vector2(4f, 7.5f);
    }

    #region UI Text
    public void ShowHaveBombText(float time)
    {
        StartCoroutine(ShowHaveBombText_Coroutine(time));
    }
    /// <summary>
    /// Each banner coroutine shows its own panel, hides the other two, and after the given seconds
    /// hides only its own.
    /// </summary>
    private IEnumerator ShowHaveBombText_Coroutine(float time)
    {
        _bombHaveText.text = LocalizationStrings.Instance.YouHaveABomb;
        _bombHaveText.transform.parent.gameObject.SetActive(true);
        _bombPlantedText.transform.parent.gameObject.SetActive(false);
        _bombDefusedText.transform.parent.gameObject.SetActive(false);
        yield return new WaitForSeconds(time);

        // disable everything
        _bombHaveText.transform.parent.gameObject.SetActive(false);        
    }

    public void ShowPlantedText(float time)
    {
        StartCoroutine(ShowPlantedText_Coroutine(time));
    }
    private IEnumerator ShowPlantedText_Coroutine(float time)
    {
        _bombPlantedText.text = LocalizationStrings.Instance.BombPlanted;
        _bombPlantedText.transform.parent.gameObject.SetActive(true);
        _bombDefusedText.transform.parent.gameObject.SetActive(false);
        _bombHaveText.transform.parent.gameObject.SetActive(false);
        yield return new WaitForSeconds(time);

        // disable everything
        _bombPlantedText.transform.parent.gameObject.SetActive(false);        
    }

    public void ShowDefusedText(float time)
    {
        StartCoroutine(ShowDefusedText_Coroutine(time));
    }
    private IEnumerator ShowDefusedText_Coroutine(float time)
    {
        // Besides the banner, a completed defuse plays the defuse sound and hides the defuse
        // button.
        SoundManager.Instance.PlayDefuseSound();
        _defuseButton.SetActive(false);
        _bombDefusedText.text = LocalizationStrings.Instance.BombDefused;
        _bombDefusedText.transform.parent.gameObject.SetActive(true);
        _bombHaveText.transform.parent.gameObject.SetActive(false);
        _bombPlantedText.transform.parent.gameObject.SetActive(false);
        yield return new WaitForSeconds(time);

        // disable everything
        _bombDefusedText.transform.parent.gameObject.SetActive(false);
        
    }

    #endregion

    public void UpdateImage_Time_BombIcon(bool mode)
    {
        // True swaps the round timer text for the bomb icon, and false swaps them back.
        if (mode)
        {
            RoomController.Instance.RoomHud.roundTimeText.gameObject.SetActive(false);
            _roundBombIcon.gameObject.SetActive(true);
        }
        else
        {
            _roundBombIcon.gameObject.SetActive(false);
            RoomController.Instance.RoomHud.roundTimeText.gameObject.SetActive(true);
        }
    }

    public void SetLoadingPanelParent(Transform parent)
    {
        _bombBorderImage.rectTransform.SetParent(parent);
    }

    public void ChangeDefuseButtonActivation(bool v)
    {
        _defuseButton.SetActive(v);
    }


    #region  Remake 

    /// <summary>
    /// The tutorial path skips the team and planted checks and the network start and cancel calls.
    /// It records the defuse press with Tutorial_Manager only the first time. Completion still goes
    /// through OnBombDefuseEnded, which calls OnBombDefused.
    /// </summary>
    private void Click_DefuseButton_Tutorial(bool con)
    {
        if (con)
        {

            LoadingUI_ChangeActivation(true);
            _defuseButtonPressed = true;

            if (!Tutorial_Manager.Instance.IsButtonPressed(Tutorial_Manager.TutorialButtonType.Defuse))
            {
                Tutorial_Manager.Instance.SetButtonPressedTrue(Tutorial_Manager.TutorialButtonType.Defuse);
            }

        }
        else
        {
            _defuseButtonPressed = false;
            LoadingUI_ChangeActivation(false);
        }

    }
    #endregion



    #region RefactorFinish

    public void UpdateImage_BombIconColor(Color color)
    {
        _roundBombIcon.color = color;
    }

    /// <summary>
    /// Runs one green-then-white blink lasting 0.4 seconds. It must be started with StartCoroutine,
    /// and it does not repeat on its own.
    /// </summary>
    public IEnumerator DefuseButton_ColorLoop()
    {
        _defuseButtonImage.color = Color.green;
        yield return new WaitForSeconds(0.2f);
        _defuseButtonImage.color = Color.white;
        yield return new WaitForSeconds(0.2f);
    }

    public IEnumerator PlantButton_ColorLoop()
    {
        _plantButtonImage.color = Color.green;
        yield return new WaitForSeconds(0.2f);
        _plantButtonImage.color = Color.white;
        yield return new WaitForSeconds(0.2f);
    }
    #endregion
}
