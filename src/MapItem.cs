/*
 * Drives one map's menu button, and Start relies on InitButton having already fetched Button.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MapItem : MonoBehaviour
{
    public int MapIndex;

    public Image ActiveImage;
    public Image LockedImage;

    [HideInInspector]
    public Button Button;

    [HideInInspector]
    public List<GameMode2> ExcludedGameModes;

    private void Start()
    {
        // While hints show, only map index 0 stays clickable.
        if (MapIndex != 0 && PlayerPrefsStore.ShouldShowHints)
            Button.interactable = false;
    }

    public void InitButton()
    {
        Button = GetComponent<Button>();

        // Index -1 has no entry in availableMaps, so the lookup is skipped.
        if (MapIndex != -1)
            ExcludedGameModes = CriStrike_MainMenu.Instance.availableMaps[MapIndex].ExcludedGameModes;
    }
}
