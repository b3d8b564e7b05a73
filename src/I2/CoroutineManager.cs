/*
 * Keeps one hidden MonoBehaviour that lasts across scenes, so static code can start coroutines
 * without owning a component. Coroutiner and every Get*Instance getter read and fill the same
 * static mInstance. Whichever of them runs first creates the host GameObject with its own name and
 * hide flags, and every later call through any getter returns that same object. So every Start
 * method runs its coroutine on one shared component. Because Unity's == reports a destroyed object
 * as null, a destroyed host is rebuilt on the next call, again by whichever getter happens to run
 * first.
 */
using System.Collections;
using UnityEngine;

namespace I2
{
	public class CoroutineManager : MonoBehaviour
	{
		/// <summary>
		/// Only shared host for every entry point; nothing here clears it, it is only replaced
		/// while Unity reports it as null.
		/// </summary>
		private static CoroutineManager mInstance;

		/// <summary>
		/// Creates the host only when none exists. Example: if GetLensCoeffInstance ran first, this
		/// returns that "_LensCoeff" object instead of making "_Coroutiner".
		/// </summary>
		public static CoroutineManager Coroutiner
		{
			get
			{
				if (mInstance == null)
				{
					GameObject gameObject = new GameObject("_Coroutiner");
					// Hidden from the hierarchy and inspector and not saved, so the helper never
					// appears in or gets stored with a scene.
					gameObject.hideFlags = (HideFlags.DontSave | HideFlags.HideAndDontSave);
					// AddComponent on an active new object runs Awake at once, so
					// DontDestroyOnLoad is already applied when the instance is returned.
					mInstance = gameObject.AddComponent<CoroutineManager>();
				}
				return mInstance;
			}
		}

		/// <summary>
		/// Without this, loading another scene would destroy the host and stop every coroutine
		/// running on it.
		/// </summary>
		private void Awake()
		{
			UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
		}

		/// <summary>
		/// The returned handle belongs to the shared host, so it must be passed to StopCoroutine on
		/// that same instance; StartOnCoroutiner and StartOnCoroutiner1 make the identical call.
		/// </summary>
		public static Coroutine Start(IEnumerator coroutine)
		{
			return Coroutiner.StartCoroutine(coroutine);
		}

		public static Coroutine StartOnCoroutiner(IEnumerator coroutine)
		{
			return Coroutiner.StartCoroutine(coroutine);
		}

		public static Coroutine StartOnCoroutiner1(IEnumerator coroutine)
		{
			return Coroutiner.StartCoroutine(coroutine);
		}

		/// <summary>
		/// Same lazy pattern as Coroutiner: the name and flags below apply only if no host exists
		/// yet, otherwise the existing object comes back unchanged.
		/// </summary>
		public static CoroutineManager GetGrainParamsInstance()
		{
			if (mInstance == null)
			{
				GameObject gameObject = new GameObject("_Grain_Params1");
				gameObject.hideFlags = (HideFlags)124;
				mInstance = gameObject.AddComponent<CoroutineManager>();
			}
			return mInstance;
		}

		/// <summary>
		/// Runs on the shared host, so disabling or destroying it halts coroutines started through
		/// any of the Start methods, not only this one.
		/// </summary>
		public static Coroutine StartOnGrainParams(IEnumerator coroutine)
		{
			return GetGrainParamsInstance().StartCoroutine(coroutine);
		}

		/// <summary>
		/// If this getter happens to create the host, the GameObject takes this string as its name;
		/// an existing host keeps whatever name it was created with.
		/// </summary>
		public static CoroutineManager GetCmdFireInstance()
		{
			if (mInstance == null)
			{
				GameObject gameObject = new GameObject("Command CmdFire called on client.");
				gameObject.hideFlags = (HideFlags.HideInHierarchy | HideFlags.NotEditable | HideFlags.DontUnloadUnusedAsset);
				mInstance = gameObject.AddComponent<CoroutineManager>();
			}
			return mInstance;
		}

		public static Coroutine StartOnCmdFire(IEnumerator coroutine)
		{
			return GetCmdFireInstance().StartCoroutine(coroutine);
		}

		/// <summary>
		/// StartOnCmdFire1, 2 and 3 make exactly the same call as StartOnCmdFire.
		/// </summary>
		public static Coroutine StartOnCmdFire1(IEnumerator coroutine)
		{
			return GetCmdFireInstance().StartCoroutine(coroutine);
		}

		public static Coroutine StartOnCmdFire2(IEnumerator coroutine)
		{
			return GetCmdFireInstance().StartCoroutine(coroutine);
		}

		public static Coroutine StartOnCmdFire3(IEnumerator coroutine)
		{
			return GetCmdFireInstance().StartCoroutine(coroutine);
		}

		/// <summary>
		/// Creates the host with the name and flags below only when it is missing; otherwise it
		/// returns the existing instance.
		/// </summary>
		public static CoroutineManager GetInitializationInstance()
		{
			if (mInstance == null)
			{
				GameObject gameObject = new GameObject("initizaliton correct");
				gameObject.hideFlags = unchecked((HideFlags)(-8));
				mInstance = gameObject.AddComponent<CoroutineManager>();
			}
			return mInstance;
		}

		public static Coroutine StartOnInitialization(IEnumerator coroutine)
		{
			return GetInitializationInstance().StartCoroutine(coroutine);
		}

		/// <summary>
		/// Hands back the shared component itself; callers start or stop coroutines on it directly.
		/// </summary>
		public static CoroutineManager GetAdClicksInstance()
		{
			if (mInstance == null)
			{
				GameObject gameObject = new GameObject("AdClicks");
				gameObject.hideFlags = unchecked((HideFlags)(-22));
				mInstance = gameObject.AddComponent<CoroutineManager>();
			}
			return mInstance;
		}

		public static CoroutineManager GetAdClicks15Instance()
		{
			if (mInstance == null)
			{
				GameObject gameObject = new GameObject("15AdClicks");
				gameObject.hideFlags = unchecked((HideFlags)(-39));
				mInstance = gameObject.AddComponent<CoroutineManager>();
			}
			return mInstance;
		}

		/// <summary>
		/// Coroutines started here share the host with every other entry point, whichever getter
		/// built it.
		/// </summary>
		public static Coroutine StartOnAdClicks15(IEnumerator coroutine)
		{
			return GetAdClicks15Instance().StartCoroutine(coroutine);
		}

		/// <summary>
		/// The three StartOnLensCoeff methods below all go through this getter and make the same
		/// call.
		/// </summary>
		public static CoroutineManager GetLensCoeffInstance()
		{
			if (mInstance == null)
			{
				GameObject gameObject = new GameObject("_LensCoeff");
				gameObject.hideFlags = (HideFlags.HideInHierarchy | HideFlags.HideInInspector | HideFlags.DontSaveInEditor | HideFlags.NotEditable);
				mInstance = gameObject.AddComponent<CoroutineManager>();
			}
			return mInstance;
		}

		public static Coroutine StartOnLensCoeff(IEnumerator coroutine)
		{
			return GetLensCoeffInstance().StartCoroutine(coroutine);
		}

		public static Coroutine StartOnLensCoeff1(IEnumerator coroutine)
		{
			return GetLensCoeffInstance().StartCoroutine(coroutine);
		}

		public static Coroutine StartOnLensCoeff2(IEnumerator coroutine)
		{
			return GetLensCoeffInstance().StartCoroutine(coroutine);
		}

		/// <summary>
		/// Same shared-instance pattern; the name and flags matter only on first creation.
		/// </summary>
		public static CoroutineManager GetDevilBladeInstance()
		{
			if (mInstance == null)
			{
				GameObject gameObject = new GameObject("Devil Blade");
				gameObject.hideFlags = (HideFlags.HideInHierarchy | HideFlags.DontSaveInEditor | HideFlags.NotEditable | HideFlags.DontUnloadUnusedAsset);
				mInstance = gameObject.AddComponent<CoroutineManager>();
			}
			return mInstance;
		}

		public static Coroutine StartOnDevilBlade(IEnumerator coroutine)
		{
			return GetDevilBladeInstance().StartCoroutine(coroutine);
		}

		public static Coroutine StartOnDevilBlade1(IEnumerator coroutine)
		{
			return GetDevilBladeInstance().StartCoroutine(coroutine);
		}

		/// <summary>
		/// The name string includes a trailing space, which becomes part of the GameObject name if
		/// this getter creates the host.
		/// </summary>
		public static CoroutineManager GetSupportLoggerInstance()
		{
			if (mInstance == null)
			{
				GameObject gameObject = new GameObject("SupportLogger ");
				gameObject.hideFlags = (HideFlags.DontSaveInEditor | HideFlags.NotEditable);
				mInstance = gameObject.AddComponent<CoroutineManager>();
			}
			return mInstance;
		}

		public static Coroutine StartOnSupportLogger(IEnumerator coroutine)
		{
			return GetSupportLoggerInstance().StartCoroutine(coroutine);
		}

		public static Coroutine StartOnSupportLogger1(IEnumerator coroutine)
		{
			return GetSupportLoggerInstance().StartCoroutine(coroutine);
		}

		/// <summary>
		/// Returns the shared host; the string is used only as a GameObject name and is never
		/// formatted.
		/// </summary>
		public static CoroutineManager GetUserIdInstance()
		{
			if (mInstance == null)
			{
				GameObject gameObject = new GameObject("Received your UserID from server. Updating local value to: {0}");
				gameObject.hideFlags = (HideFlags)97;
				mInstance = gameObject.AddComponent<CoroutineManager>();
			}
			return mInstance;
		}

		public static CoroutineManager GetResumeActivityInstance()
		{
			if (mInstance == null)
			{
				GameObject gameObject = new GameObject("onResumeActivity");
				gameObject.hideFlags = (HideFlags.HideInHierarchy | HideFlags.NotEditable | HideFlags.DontUnloadUnusedAsset);
				mInstance = gameObject.AddComponent<CoroutineManager>();
			}
			return mInstance;
		}

		/// <summary>
		/// Like the others, when a host already exists this ignores its own name and flags.
		/// </summary>
		public static CoroutineManager GetReportEventInstance()
		{
			if (mInstance == null)
			{
				GameObject gameObject = new GameObject("Report Event");
				gameObject.hideFlags = (HideFlags.HideInInspector | HideFlags.DontSaveInEditor | HideFlags.NotEditable | HideFlags.DontUnloadUnusedAsset);
				mInstance = gameObject.AddComponent<CoroutineManager>();
			}
			return mInstance;
		}

		public static Coroutine StartOnReportEvent(IEnumerator coroutine)
		{
			return GetReportEventInstance().StartCoroutine(coroutine);
		}

		public static CoroutineManager GetImageInstance()
		{
			if (mInstance == null)
			{
				GameObject gameObject = new GameObject("Image");
				gameObject.hideFlags = unchecked((HideFlags)(-97));
				mInstance = gameObject.AddComponent<CoroutineManager>();
			}
			return mInstance;
		}

		/// <summary>
		/// Only the first getter to run decides the host's name and hide flags for the rest of the
		/// session, or until the host is destroyed.
		/// </summary>
		public static CoroutineManager GetMaxStepsInstance()
		{
			if (mInstance == null)
			{
				GameObject gameObject = new GameObject("_MaxSteps");
				gameObject.hideFlags = (HideFlags.HideInInspector | HideFlags.DontSaveInBuild | HideFlags.DontUnloadUnusedAsset);
				mInstance = gameObject.AddComponent<CoroutineManager>();
			}
			return mInstance;
		}

		public static Coroutine StartOnMaxSteps(IEnumerator coroutine)
		{
			return GetMaxStepsInstance().StartCoroutine(coroutine);
		}

		/// <summary>
		/// The string is only a GameObject name here; no date is parsed or formatted.
		/// </summary>
		public static CoroutineManager GetDateFormatInstance()
		{
			if (mInstance == null)
			{
				GameObject gameObject = new GameObject("M/d/yyyy hh:mm:ss tt");
				gameObject.hideFlags = (HideFlags.HideInInspector | HideFlags.NotEditable | HideFlags.DontSaveInBuild);
				mInstance = gameObject.AddComponent<CoroutineManager>();
			}
			return mInstance;
		}

		public static Coroutine StartOnDateFormat(IEnumerator coroutine)
		{
			return GetDateFormatInstance().StartCoroutine(coroutine);
		}

		public static CoroutineManager GetMsInstance()
		{
			if (mInstance == null)
			{
				GameObject gameObject = new GameObject(" MS]");
				gameObject.hideFlags = (HideFlags)97;
				mInstance = gameObject.AddComponent<CoroutineManager>();
			}
			return mInstance;
		}

		public static CoroutineManager GetPlayerNameInstance()
		{
			if (mInstance == null)
			{
				GameObject gameObject = new GameObject("PlayerName");
				gameObject.hideFlags = unchecked((HideFlags)(-37));
				mInstance = gameObject.AddComponent<CoroutineManager>();
			}
			return mInstance;
		}

		/// <summary>
		/// StartOnPlayerName and StartOnPlayerName1 make the same call.
		/// </summary>
		public static Coroutine StartOnPlayerName(IEnumerator coroutine)
		{
			return GetPlayerNameInstance().StartCoroutine(coroutine);
		}

		public static Coroutine StartOnPlayerName1(IEnumerator coroutine)
		{
			return GetPlayerNameInstance().StartCoroutine(coroutine);
		}

		public static CoroutineManager GetAwakeRpcInstance()
		{
			if (mInstance == null)
			{
				GameObject gameObject = new GameObject("OnAwakeRPC");
				gameObject.hideFlags = (HideFlags.HideInInspector | HideFlags.DontSaveInEditor | HideFlags.DontSaveInBuild);
				mInstance = gameObject.AddComponent<CoroutineManager>();
			}
			return mInstance;
		}

		/// <summary>
		/// StartOnAwakeRpc1 below makes the same call as this method.
		/// </summary>
		public static Coroutine StartOnAwakeRpc(IEnumerator coroutine)
		{
			return GetAwakeRpcInstance().StartCoroutine(coroutine);
		}

		public static Coroutine StartOnAwakeRpc1(IEnumerator coroutine)
		{
			return GetAwakeRpcInstance().StartCoroutine(coroutine);
		}

		public static CoroutineManager GetPlayerInstance()
		{
			if (mInstance == null)
			{
				GameObject gameObject = new GameObject("Player");
				gameObject.hideFlags = (HideFlags.HideInHierarchy | HideFlags.DontSaveInBuild);
				mInstance = gameObject.AddComponent<CoroutineManager>();
			}
			return mInstance;
		}

		public static Coroutine StartOnPlayer(IEnumerator coroutine)
		{
			return GetPlayerInstance().StartCoroutine(coroutine);
		}

		public static CoroutineManager GetPlayerXpInstance()
		{
			if (mInstance == null)
			{
				GameObject gameObject = new GameObject("PlayerCurrentXP");
				gameObject.hideFlags = unchecked((HideFlags)(-58));
				mInstance = gameObject.AddComponent<CoroutineManager>();
			}
			return mInstance;
		}

		/// <summary>
		/// Last of the getters that share mInstance; StartOnAuthError below starts its coroutine
		/// through it.
		/// </summary>
		public static CoroutineManager GetAuthErrorInstance()
		{
			if (mInstance == null)
			{
				GameObject gameObject = new GameObject("Authentication request error: ");
				gameObject.hideFlags = unchecked((HideFlags)(-35));
				mInstance = gameObject.AddComponent<CoroutineManager>();
			}
			return mInstance;
		}

		public static Coroutine StartOnAuthError(IEnumerator coroutine)
		{
			return GetAuthErrorInstance().StartCoroutine(coroutine);
		}
	}
}
