/*
 * Keeps timestamped log messages in one static list, newest first, and redraws them every GUI
 * frame as a single scrollable text area under a Back button.
 */
using System;
using System.Linq;
using UnityEngine;
using System.Collections.Generic;

namespace Facebook.Unity.Example
{
  internal class LogView : ConsoleBase
	{
    private static string dateFormat = "M/d/yyyy hh:mm:ss tt";
    private static IList<string> logs = new List<string>();

    protected void OnGUI()
    {
      GUILayout.BeginVertical(new GUILayoutOption[0]);
      if (Button("Back"))
      {
        GoBack();
      }
      // A one-finger drag adds its vertical movement to the scroll position before the scroll view
      // is opened, so the view scrolls by touch.
      if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved)
      {
        Vector2 vector = this.ScrollPosition;
        vector.y += Input.GetTouch(0).deltaPosition.y;
        this.ScrollPosition = vector;
      }
      this.ScrollPosition = GUILayout.BeginScrollView(this.ScrollPosition, new GUILayoutOption[]
			{
				GUILayout.MinWidth((float)ConsoleBase.MainWindowWidth)
			});
      string[] logLines = logs.ToArray<string>();
      GUIStyle textStyle = this.TextStyle;
      GUILayoutOption[] options = new GUILayoutOption[2];
      options[0] = GUILayout.ExpandHeight(true);
      options[1] = GUILayout.MaxWidth((float)ConsoleBase.MainWindowFullWidth);
      GUILayout.TextArea(string.Join("\n", logLines), textStyle, options);
      GUILayout.EndScrollView();
      GUILayout.EndVertical();
    }
    public static void AddLog(string message)
    {
        // Inserting at index 0 puts the newest entry on top. The trailing newline, joined with
        // "\n", leaves a blank line between entries.
        logs.Insert(0, string.Format("{0}\n{1}\n", DateTime.Now.ToString(dateFormat), message));
    }
	}
}
