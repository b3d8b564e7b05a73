/*
 * Shows a text popup: Show stores the text and sets a flag, Draw renders it on each GUI pass until
 * OK clears the flag.
 */
using UnityEngine;

public class MessageOverlay
{
	private bool isVisible;

	private string message;

	public void Show(string text)
	{
		this.message = text;
		this.isVisible = true;
	}

	public void Draw()
	{
		if (this.isVisible)
		{
			// At 1920x1080, the 300x150 window's top-left corner lands at (830, 475).
			GUILayout.Window(0, new Rect((float)(Screen.width / 2 - 130), (float)(Screen.height / 2 - 65), 300f, 150f), new GUI.WindowFunction(this.DrawWindow), string.Empty, new GUILayoutOption[0]);
		}
	}

	private void DrawWindow(int windowId)
	{
		GUILayout.Label(this.message, new GUILayoutOption[0]);
		if (GUILayout.Button("OK", new GUILayoutOption[0]))
		{
			this.isVisible = false;
		}
	}
}
