using UnityEngine;

namespace CodeStage.AdvancedFPSCounter.Utils
{
	/// <inheritdoc cref="MonoBehaviour"/>
	/// <summary>
	/// Measures time taken by Camera.Render() and passes it to the current AFPSCounter's fpsCounter.
	/// </summary>
	/// <seealso cref="MonoBehaviour" />
	[DisallowMultipleComponent]
	public class AFPSRenderRecorder : MonoBehaviour
	{
		private bool inProgress;
		private float renderTime;

		/// <summary>
		/// Fires after Camera.Render() is called and the complete scene has been rendered.
		/// </summary>
		private void OnPostRender()
		{
			if (!inProgress || (Object)AFPSCounter.Instance == (Object)null)
			{
				return;
			}

			inProgress = false;
			// renderTime held the start timestamp and now becomes elapsed seconds, e.g. 0.004 s,
			// which is passed on as 4 ms.
			renderTime = Time.realtimeSinceStartup - renderTime;
			AFPSCounter.Instance.fpsCounter.AddRenderTime(renderTime * 1000f);
		}

		/// <summary>
		/// Fires before the camera culls the scene.
		/// </summary>
		private void OnPreCull()
		{
			// An open measurement keeps its first start time, and nothing is timed while no
			// counter exists.
			if (inProgress || (Object)AFPSCounter.Instance == (Object)null)
			{
				return;
			}

			inProgress = true;
			renderTime = Time.realtimeSinceStartup;
		}
	}
}
