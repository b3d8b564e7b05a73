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
}
