using UnityEngine;
using System.Collections;

public partial class RoomController : MonoBehaviour {

    private IEnumerator LoadCash()
    {
        yield return new WaitForSeconds(2f);
        totalCash = 0;
        // Yields 0 when "StartMoney" was never saved.
        totalCash = PlayerPrefs.GetInt("StartMoney");
    }

    public IEnumerator LeaveRoomAfter(float waitSeconds)
    {
        // Uses scaled time, so a timeScale of 0 stalls leaving.
        yield return new WaitForSeconds(waitSeconds);
        PlayerPrefsStore.ActivePreset = KeepAliveMode.Ping;
        RoomHud.LeaveRoom();
    }

    /// <summary>
    /// Shows the in-game loading screen for a non-zero state and hides it for 0.
    /// </summary>
    private void LoadingScreen(int state)
    {
        if (InGameData.Instance && InGameData.Instance.loadingScreen)
        {
            InGameData.Instance.loadingScreen.SetActive(state != 0);
        }
    }
}
