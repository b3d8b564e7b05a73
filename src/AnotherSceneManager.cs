/*
 * Draws an immediate-mode test panel that sends AppMetrica events, collects event parameters, sets
 * a crash environment value and returns to the main scene. OnGUI calls the sections in a fixed
 * order on every GUI pass, and each button acts once per press and then resets its inputs.
 * customParams is filled by Add param, sent and emptied by Report with params, and shown encoded
 * at the bottom.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class AnotherSceneManager : MonoBehaviour
{
	private const string DefaultEventName = "test event";
	private const string DefaultParamKey = "key";
	private const string DefaultParamValue = "value";
	private const string EnvironmentKey = "environment";

	/// <summary>
	/// Static, so the typed text survives scene reloads.
	/// </summary>
	static string displayableEvent = "test event";
	private Dictionary<string, object> customParams = new Dictionary<string, object>();
	private string customParamKey = "key";
	private string customParamValue = "value";

	static string environment = "environment";

	private MessageOverlay messageOverlay = new MessageOverlay();

	void EventSection()
	{
		displayableEvent = GUILayout.TextField(displayableEvent);

		if(Button("Report Event"))
		{
		   AppMetrica.Instance.ReportEvent(displayableEvent);
		   messageOverlay.Show("Report: " + displayableEvent);
		   displayableEvent = DefaultEventName;
		}
	}

	void ParamsSection()
	{
		customParamKey = GUILayout.TextField(customParamKey);
		customParamValue = GUILayout.TextField(customParamValue);

		if(Button("Add param"))
		{
		   // The indexer overwrites an existing key rather than throwing on duplicates.
		   customParams[customParamKey] = customParamValue;
		   customParamKey = DefaultParamKey;
		   customParamValue = DefaultParamValue;
		}

		if(Button("Clear params"))
		{
		   customParams.Clear();
		}

		if(Button("Report with params"))
		{
		   // Reuses the event name typed in EventSection.
		   AppMetrica.Instance.ReportEvent(displayableEvent, customParams);
		   messageOverlay.Show("Report with params");
		   customParams.Clear();
		}
	}

	void EnvironmentSection()
	{
		environment = GUILayout.TextField(environment);

		if(Button("Set crash environment"))
		{
		   AppMetrica.Instance.SetEnvironmentValue(EnvironmentKey, environment);
		   environment = EnvironmentKey;
		}
	}

	bool Button(string text)
	{
		// A 1300 px tall screen gives 100 px buttons.
		return GUILayout.Button(text, GUILayout.Width(Screen.width), GUILayout.Height(Screen.height / 13));
	}

	void OnGUI()
	{
	messageOverlay.Draw();
		GUI.contentColor = Color.black;
		EventSection();
		ParamsSection();
		EnvironmentSection();
		
		if(Button("Back To Main Scene"))
		{
		   SceneManager.LoadScene("MainScene");
		}

		GUILayout.Label(DalroNix.JSONEncoder.Encode(customParams));
	}
}
