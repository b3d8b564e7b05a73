/*
 * Two coroutines for this room controller. The first resets the hit-flash and shield timers and
 * loads the player name and starting money from PlayerPrefs. It then detaches the welcome camera's
 * mouse look and hides HUD parts that the current game mode does not use. The second counts down
 * the respawn wait, then either spawns the player directly in the tutorial room or enables the
 * spawn button.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using TMPro;
using ExitGames.Client.Photon;
using Facebook.Unity;
using DG.Tweening;

public partial class RoomController : MonoBehaviour
{
    private IEnumerator ModeSwitchRoutine()
    {
        GameNetworkManager.Instance.IsSyncing = true;
        timeToShield = 0;
        redScreenFade = 0;
        hitTopFade = 0;
        hitBottomFade = 0;
        hitLeftFade = 0;
        hitRightFade = 0;
        doingHitDetector = false;

        cachedNotice = PlayerPrefs.GetString("PlayerName");
        totalCash = PlayerPrefs.GetInt("StartMoney");

        cameraMouseLook = welcomeCamera.GetComponent<FPSMouseLook>();
        cameraMouseLook.AssignTarget(null);

        yield return new WaitForEndOfFrame();

        welcomeCameraTransform = welcomeCamera.transform;

        yield return new WaitForEndOfFrame();

        currentGameMode = PlayerPrefsStore.CurrentGameMode;
        if (currentGameMode.gameMode == GameMode2.FreeForAll)
        {
            // Hides the parent containers of both round score texts.
            RoomHud.roundCounterScoreText.transform.parent.gameObject.SetActive(false);
            RoomHud.roundTerorScoreText.transform.parent.gameObject.SetActive(false);
        }
        if (currentGameMode.isWeaponMode)
        {
            RoomHud.buyMenuButton.SetActive(false);
            // Child indices 1 and 2 depend on the button's hierarchy order.
            RoomHud.switchWeaponButton.transform.GetChild(1).gameObject.SetActive(false);
            RoomHud.switchWeaponButton.transform.GetChild(2).gameObject.SetActive(false);
            RoomHud.weaponSwipe.isSwipeActive = false;

        }
        RoomHud.UpdateText_HP("100");
        yield return new WaitForEndOfFrame();
    }

    private IEnumerator MainRoutine()
    {
        RoomHud.SetSpawnButtonInteractivity(false);
        // The button is shown for teams 1 and 2 outside the tutorial, but it stays non-interactive
        // until the countdown ends.
        RoomHud.SetSpawnButtonActivity((ourTeam == 1 || ourTeam == 2)&& !IsTutorialRoom);
        RoomHud.panel_NativeAd_RespawnScreen.SetActive(!IsTutorialRoom);

        currentRespawnTime = InGameController.Instance.CurrentGameMode.WaitBeforeRespawn;
        RoomHud.UpdateText_RespawnTime(currentRespawnTime);
        // The loop decrements before each one-second wait. With a wait of 5, the display reads 4,
        // 3, 2, 1 for one second each, then 0, for four seconds in total. A wait of 1 or less
        // skips the loop with no delay.
        while (currentRespawnTime > 1)
        {
            currentRespawnTime -= 1;
            RoomHud.UpdateText_RespawnTime(currentRespawnTime);

            yield return new WaitForSeconds(1f);
        }
        RoomHud.UpdateText_RespawnTime(0);

        // Players on any other team get neither a spawn nor an active button.
        if (ourTeam == 1 || ourTeam == 2)
        {
            if (IsTutorialRoom)
            {
                SpawnPlayer(false);
            }
            else
            {
                RoomHud.SetSpawnButtonInteractivity(true);
            }
        }
    }

}
