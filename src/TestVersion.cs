/*
 * Shows the app version, parsed as a float, beside the remote forceToUpdateVersion value in two UI
 * texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestVersion : MonoBehaviour
{
	public Text Input_ApplicationVersion;
	public Text Input_RemoteVersion;

	void Start()
	{
		// float.Parse throws on a version such as 1.2.3 that is not a single number.
		Input_ApplicationVersion.text = "" + float.Parse(Application.version);
		Input_RemoteVersion.text = "" + RemoteSettings.GetFloat("forceToUpdateVersion");
	}
}
