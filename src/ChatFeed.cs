using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This is a chat feed.
/// </summary>
public class ChatFeed : MonoBehaviour {
    public bool autoDestroy = true;
    /// <summary>
    /// Seconds after Start before the whole game object is destroyed, used only when autoDestroy is
    /// true.
    /// </summary>
    public float destroyTime = 12f;
    public Text leftText;
    public Text rightText;

    public void SetRightText(string text) {
        rightText.text = text;
    }

    void Start() {
        if (autoDestroy)
            Destroy(gameObject, destroyTime);
    }

    public void SetLeftText(string text, Color color) {
        leftText.color = color;
        // The left text gets " : " appended, so "A" shows as "A : ".
        leftText.text = text + " : ";
    }
}
