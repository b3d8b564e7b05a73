/*
 * Draws a debug overlay with Unity's immediate-mode GUI that reads the shared
 * UniRate.RateController each time OnGUI runs. It lists the controller's identifiers, counters and
 * thresholds as text at the top left and puts four buttons along the bottom edge that call its
 * rate, prompt, event-logging and reset methods. Nothing but format strings is kept here, so the
 * text shows the controller's current values.
 */
using System.Text;
using UnityEngine;
public class UniRateGUIScript : MonoBehaviour
{
	 /// <summary>
	 /// Each format ends in a newline so the appended lines stack inside one label.
	 /// </summary>
	 private string bundleIdFormat = "Bundle ID: {0}\n";
	 private string appIdFormat = "App ID: {0}\n";
	 private string appNameFormat = "App Name: {0}\n";
	 private string appVersionFormat = "App Version: {0}\n";
	 private string usesUntilPromptFormat = "Uses Until Prompt: {0}\n";
	 private string usedCountFormat = "Already Used Count: {0}\n";
	 private string eventsUntilPromptFormat = "Events Until Prompt: {0}\n";
	 private string eventsHappenedFormat = "Events Happened: {0}\n";
	 private string daysUntilPromptFormat = "Days Until Prompt:{0}\n";
	 private string daysFromFirstUseFormat = "Days From First Use:{0}\n";
	 private string usesPerWeekToPromptFormat = "Uses per week to prompt:{0}\n";
	 private string currentUsesPerWeekFormat = "Current uses per week:{0}\n";
	 private string remindAfterFormat = "Remind after:{0} days\n";
	/// <summary>
	/// Unity may call this several times per frame, once per GUI event, so the text is rebuilt on
	/// each call.
	/// </summary>
	private void OnGUI()
	{
		 System.Text.StringBuilder sb = new System.Text.StringBuilder();
		 sb.Append(string.Format(bundleIdFormat, UniRate.RateController.applicationBundleID));
		 sb.Append(string.Format(appIdFormat, UniRate.RateController.appStoreID));
		 sb.Append(string.Format(appNameFormat, UniRate.RateController.applicationName));
		 sb.Append(string.Format(appVersionFormat, UniRate.RateController.applicationVersion));
		 sb.Append(string.Format(usesUntilPromptFormat, UniRate.RateController.usesUntilPrompt));
		 sb.Append(string.Format(usedCountFormat, UniRate.RateController.usesCount));
		 sb.Append(string.Format(eventsUntilPromptFormat, UniRate.RateController.eventsUntilPrompt));
		 sb.Append(string.Format(eventsHappenedFormat, UniRate.RateController.eventCount));
		 sb.Append(string.Format(daysUntilPromptFormat, UniRate.RateController.daysUntilPrompt));
		 sb.Append(string.Format(daysFromFirstUseFormat, UniRate.RateController.daysFromFirstUse));
		 sb.Append(string.Format(usesPerWeekToPromptFormat, UniRate.RateController.usesPerWeekForPrompt));
		 sb.Append(string.Format(currentUsesPerWeekFormat, UniRate.RateController.usesPerWeek));
		 // The remind line appears only while the controller reports it is waiting after a
		 // remind-later choice.
		 if (UniRate.RateController.waitingByRemindLater)
		 {
			 sb.Append(string.Format(remindAfterFormat, UniRate.RateController.leftRemindDays));
		 }
		 // Fixed 300 by 500 box at the screen's top left, not sized to the text.
		 GUI.Label(new Rect(0,0,300,500), sb.ToString());
		 // Buttons are 100 wide at x 0, 100, 200 and 300, and y = Screen.height - 50 keeps the row
		 // on the bottom edge, e.g. y 670 on a 720-pixel screen.
		 if(GUI.Button(new Rect(0, Screen.height-50, 100, 50), "Rate"))
		 {
			 UniRate.RateController.RateIfNetworkAvailable();
		 }
		 if(GUI.Button(new Rect(100, Screen.height-50, 100, 50), "Rate Prompt"))
		 {
			 UniRate.RateController.PromptIfNetworkAvailable();
		 }
		 if(GUI.Button(new Rect(200, Screen.height-50, 100, 50), "LogEvent"))
		 {
			 UniRate.RateController.LogEvent(true);
		 }
		 if(GUI.Button(new Rect(300, Screen.height-50, 100, 50), "Reset"))
		 {
			 UniRate.RateController.Reset();
		 }
	}
}
