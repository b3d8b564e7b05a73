// Stand-in for the Facebook SDK's example bases (Facebook.Unity.Example ConsoleBase and MenuBase):
// buttons and fields go to the immediate-mode GUI, results and log lines to the console.
using UnityEngine;

namespace Facebook.Unity.Example
{
    internal class ConsoleBase : MonoBehaviour
    {
        protected static int FDFLILKMINN = 700;
        protected static int JKECPEFHNEJ = 760;

        protected Vector2 NJLBJEJAACC { get; set; }

        protected GUIStyle LENCPBKGDMN { get; set; }

        /// <summary>Goes back a menu; nothing opened one here, so there is none to go back to.</summary>
        protected void POPDGDOCMOA()
        {
        }

        protected bool KHAJABJDLFA(string label) => GUILayout.Button(label);
        protected bool AABAODNLBLD(string label) => GUILayout.Button(label);
        protected bool LLFFELPMDGL(string label) => GUILayout.Button(label);
        protected bool FJCOHICBDOL(string label) => GUILayout.Button(label);
        protected bool CIFOFMDAOCH(string label) => GUILayout.Button(label);
        protected bool BCFODCGDGNI(string label) => GUILayout.Button(label);
        protected void CLNCHOOHENL(string label, ref string text) => Field(label, ref text);
        protected void GIHACFHAMKL(string label, ref string text) => Field(label, ref text);
        protected void NFELJJGCLOM(string label, ref string text) => Field(label, ref text);
        protected void ICIEJCFADMC(string label, ref string text) => Field(label, ref text);
        protected void CKPFLLOAGNM(string label, ref string text) => Field(label, ref text);
        protected void BOGJENODNFK(string label, ref string text) => Field(label, ref text);
        protected void NCMBOLDEICE(string label, ref string text) => Field(label, ref text);
        protected void BLDEGFNJPFI(string label, ref string text) => Field(label, ref text);

        private static void Field(string label, ref string text)
        {
            GUILayout.Label(label);
            text = GUILayout.TextField(text);
        }
    }

    internal abstract class MenuBase : ConsoleBase
    {
        /// <summary>The last response text shown by the menu.</summary>
        protected string LHDGMEFGBOI { get; set; }

        protected abstract void DrawGroupActionsMenu();
        protected abstract void DrawGroupInfoMenu();
        protected abstract void DrawGroupManagementMenu();
        protected abstract void DrawConnectionMenu();
        protected abstract void DrawServerStatusMenu();

        protected void HDCIHLPDKCJ(IGraphResult result)
        {
            LHDGMEFGBOI = string.IsNullOrEmpty(result.Error) ? result.RawResult : "Error Response:\n" + result.Error;
            Debug.Log(LHDGMEFGBOI);
        }

        protected void HKCJPKNOCLK(string message) => Debug.Log(message);
        protected void DMPDCKMKNII(string message) => Debug.Log(message);
        protected void PCIHHIODOFO(string message) => Debug.Log(message);
    }
}
