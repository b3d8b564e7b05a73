/*
 * Reports the name or build index of the scene Unity currently treats as active. Each method and
 * both properties query SceneManager.GetActiveScene() anew on every call and keep no state of
 * their own. Results therefore follow scene switches immediately, and members of the same kind
 * return the same value at the same moment.
 */
using UnityEngine.SceneManagement;

public class SceneInfo
{
	public static string GetActiveSceneName()
	{
		// Read at call time; a name the caller stores goes stale once another scene becomes
		// active.
		return SceneManager.GetActiveScene().name;
	}

	public static int GetActiveSceneBuildIndex()
	{
		return SceneManager.GetActiveScene().buildIndex;
	}

	public static string GetCurrentSceneName()
	{
		return SceneManager.GetActiveScene().name;
	}

	public static int GetCurrentSceneIndex()
	{
		return SceneManager.GetActiveScene().buildIndex;
	}

	public static string GetLoadedSceneName()
	{
		return SceneManager.GetActiveScene().name;
	}

	public static int GetLoadedSceneIndex()
	{
		return SceneManager.GetActiveScene().buildIndex;
	}

	public static string GetSceneNameForLookup()
	{
		return SceneManager.GetActiveScene().name;
	}

	public static string GetSceneNameForBinding()
	{
		return SceneManager.GetActiveScene().name;
	}

	public static string GetSceneNameForSave()
	{
		return SceneManager.GetActiveScene().name;
	}

	public static string GetSceneNameForLoad()
	{
		return SceneManager.GetActiveScene().name;
	}

	public static int GetSceneIndexForLookup()
	{
		return SceneManager.GetActiveScene().buildIndex;
	}

	/// <summary>
	/// Property form of the name getters; it repeats the lookup on every access instead of caching.
	/// </summary>
	public static string SceneName
	{
		get
		{
			return SceneManager.GetActiveScene().name;
		}
	}

	public static int GetSceneIndexForBinding()
	{
		return SceneManager.GetActiveScene().buildIndex;
	}

	public static int GetSceneIndexForSave()
	{
		return SceneManager.GetActiveScene().buildIndex;
	}

	public static int GetSceneIndexForLoad()
	{
		return SceneManager.GetActiveScene().buildIndex;
	}

	public static int GetSceneIndexForCheck()
	{
		return SceneManager.GetActiveScene().buildIndex;
	}

	/// <summary>
	/// Property form of the index getters, also looked up fresh on each access.
	/// </summary>
	public static int SceneBuildIndex
	{
		get
		{
			return SceneManager.GetActiveScene().buildIndex;
		}
	}

	public static int GetSceneIndexForCount()
	{
		return SceneManager.GetActiveScene().buildIndex;
	}

	public static string GetSceneNameForCount()
	{
		return SceneManager.GetActiveScene().name;
	}

	public static int GetSceneIndexForTrack()
	{
		return SceneManager.GetActiveScene().buildIndex;
	}

	public static int GetSceneIndexForRecord()
	{
		return SceneManager.GetActiveScene().buildIndex;
	}

	public static int GetSceneIndexForReport()
	{
		return SceneManager.GetActiveScene().buildIndex;
	}

	public static string GetSceneNameForReport()
	{
		return SceneManager.GetActiveScene().name;
	}

	public static int GetSceneIndexForExport()
	{
		// The index is the scene's position in the build settings list, so reordering that list
		// changes the value returned.
		return SceneManager.GetActiveScene().buildIndex;
	}
}
