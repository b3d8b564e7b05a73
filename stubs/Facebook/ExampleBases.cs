// Stand-in for the Facebook SDK's example bases (Facebook.Unity.Example ConsoleBase and MenuBase):
// buttons and fields go to the immediate-mode GUI, results and log lines to the console.
using UnityEngine;

namespace Facebook.Unity.Example
{
    internal class ConsoleBase : MonoBehaviour
    {
        /// <summary>
        /// Fixed widths here; the SDK's ConsoleBase works them out from the screen width on mobile.
        /// </summary>
        protected static int MainWindowWidth = 700;
        protected static int MainWindowFullWidth = 760;

        protected Vector2 ScrollPosition { get; set; }

        protected GUIStyle TextStyle { get; set; }

        /// <summary>Goes back a menu; nothing opened one here, so there is none to go back to.</summary>
        protected void GoBack()
        {
        }

        /// <summary>
        /// Each button takes GUILayout's default size, without the SDK's minimum height or maximum
        /// width.
        /// </summary>
        protected bool Button(string label) => GUILayout.Button(label);
        protected bool Button2(string label) => GUILayout.Button(label);
        protected bool Button3(string label) => GUILayout.Button(label);
        protected bool Button4(string label) => GUILayout.Button(label);
        protected bool Button5(string label) => GUILayout.Button(label);
        protected bool Button6(string label) => GUILayout.Button(label);
        protected void LabelAndTextField2(string label, ref string text) => Field(label, ref text);
        protected void LabelAndTextField3(string label, ref string text) => Field(label, ref text);
        protected void LabelAndTextField4(string label, ref string text) => Field(label, ref text);
        protected void LabelAndTextField(string label, ref string text) => Field(label, ref text);
        protected void LabelAndTextField5(string label, ref string text) => Field(label, ref text);
        protected void LabelAndTextField6(string label, ref string text) => Field(label, ref text);
        protected void LabelAndTextField7(string label, ref string text) => Field(label, ref text);
        protected void LabelAndTextField8(string label, ref string text) => Field(label, ref text);

        private static void Field(string label, ref string text)
        {
            GUILayout.Label(label);
            text = GUILayout.TextField(text);
        }
    }

    internal abstract class MenuBase : ConsoleBase
    {
        /// <summary>The last response text shown by the menu.</summary>
        protected string LastResponse { get; set; }

        protected abstract void DrawGroupActionsMenu();
        protected abstract void DrawGroupInfoMenu();
        protected abstract void DrawGroupManagementMenu();
        protected abstract void DrawConnectionMenu();
        protected abstract void DrawServerStatusMenu();

        /// <summary>
        /// Unlike the SDK's handler, which also checks for a null or cancelled result, this one
        /// reads Error and RawResult at once, so a null result throws.
        /// </summary>
        protected void HandleResult(IGraphResult result)
        {
            LastResponse = string.IsNullOrEmpty(result.Error) ? result.RawResult : "Error Response:\n" + result.Error;
            Debug.Log(LastResponse);
        }

        protected void LogResponse(string message) => Debug.Log(message);
        protected void LogResponse2(string message) => Debug.Log(message);
        protected void LogResponse3(string message) => Debug.Log(message);
    }
}
