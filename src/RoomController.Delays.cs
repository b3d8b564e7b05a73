/*
 * Coroutines on RoomController: one hides the buy panel after a whole-second delay, the other
 * fades the hit-detector overlay. While the fade runs, doingHitDetector stays true; then
 * everything is zeroed and hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class RoomController : MonoBehaviour
{
	private IEnumerator HideBuyPanelAfterDelay(int DelaySeconds)
	{
		yield return new WaitForSeconds((float)DelaySeconds);
		Instance.RoomHud.ActivateButtons(10, false);
		Instance.RoomHud.ChangeBuyPanelActivation(false);
	}

	private IEnumerator FadeOutHitDetector()
	{
		doingHitDetector = true;
		RoomHud.redScreen.gameObject.SetActive(value: true);
		RoomHud.hitDetectorSet.SetActive(value: true);
		// Each frame keeps about 1 minus deltaTime×5 of each value, which is roughly 92% at 60
		// fps. Only redScreenFade ends the loop.
		while (redScreenFade > 0.01f)
		{
			redScreenFade = Mathf.Lerp(redScreenFade, 0f, Time.deltaTime * 5f);
			hitTopFade = Mathf.Lerp(hitTopFade, 0f, Time.deltaTime * 5f);
			hitBottomFade = Mathf.Lerp(hitBottomFade, 0f, Time.deltaTime * 5f);
			hitLeftFade = Mathf.Lerp(hitLeftFade, 0f, Time.deltaTime * 5f);
			hitRightFade = Mathf.Lerp(hitRightFade, 0f, Time.deltaTime * 5f);
			RoomHud.UpdateUI_HitDetector();
			yield return null;
		}
		doingHitDetector = false;
		// The eased values never reach zero exactly, so they are snapped to it here.
		redScreenFade = 0f;
		hitTopFade = 0f;
		hitBottomFade = 0f;
		hitLeftFade = 0f;
		hitRightFade = 0f;
		RoomHud.Reset_HitDetector();
		RoomHud.redScreen.gameObject.SetActive(value: false);
		RoomHud.hitDetectorSet.SetActive(value: false);
	}
}
