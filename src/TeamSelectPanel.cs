/*
 * Shows the team picker and keeps each team button's clickability matched to the room's
 * selectable-team checks, with each overlay image shown exactly when its button is disabled.
 * Free-for-all and tutorial modes hide the background and both buttons, and free-for-all then
 * clicks the CT button itself; other modes subscribe to team-change messages while enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TeamSelectPanel : MonoBehaviour {
    [SerializeField]
    private Button _button_CT;
    [SerializeField]
    private Button _button_T;
    [SerializeField]
    private GameObject _disabledImage_CT;
    [SerializeField]
    private GameObject _disabledImage_T;
    [SerializeField]
    private Image _backGroundImage;

    /// <summary>
    /// Both checks are re-read on every message, and each overlay follows its button's freshly set
    /// state.
    /// </summary>
    private void OnPlayerTeamChanged(PayloadNode payload) {
        _button_T.interactable = RoomController.Instance.IsTerroristTeamSelectable();
        _button_CT.interactable = RoomController.Instance.IsCounterTeamSelectable();
        _disabledImage_T.SetActive(!_button_T.interactable);
        _disabledImage_CT.SetActive(!_button_CT.interactable);
    }

    private void OnEnable()
    {
        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.FreeForAll || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.TUTORIAL)
        {
            _backGroundImage.enabled = false;
            _button_T.gameObject.SetActive(false);
            _button_CT.gameObject.SetActive(false);
            if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.FreeForAll)
            {
                StartCoroutine(AutoSelectTeamRoutine());
            }
        }
        else
        {
            MessageBus.Subscribe<PayloadNode>(OnPlayerTeamChanged);
            // Sets the starting state, since messages only arrive after subscribing.
            _button_T.interactable = RoomController.Instance.IsTerroristTeamSelectable();
            _disabledImage_T.SetActive(!_button_T.interactable);
            _button_CT.interactable = RoomController.Instance.IsCounterTeamSelectable();
            _disabledImage_CT.SetActive(!_button_CT.interactable);
        }
    }
    private void OnDisable()
    {
        // Uses the same mode test as OnEnable, so unsubscribing only happens where subscribing
        // did.
        if (PlayerPrefsStore.CurrentGameMode.gameMode != GameMode2.FreeForAll && PlayerPrefsStore.CurrentGameMode.gameMode != GameMode2.TUTORIAL)
        {
            MessageBus.Unsubscribe<PayloadNode>(OnPlayerTeamChanged);
        }
    }

    private IEnumerator AutoSelectTeamRoutine()
    {
        // Waits a quarter second of scaled time, then runs the CT button's click listeners as a
        // press would.
        yield return new WaitForSeconds(0.25f);
        _button_CT.onClick.Invoke();
    }
}
