/*
 * Fills the three text fields of one feed entry, tinting the right one, and can remove its game
 * object a set time after it starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActionFeed : MonoBehaviour 
{
	public Text leftText;
	public Text middleText;
	public Text rightText;

	public bool autoDestroy = true;
	public float destroyTime = 12f;

    public void SetMiddleText(string text)
    {
        middleText.text = text;
    }

    public void SetLeftText(string text)
    {
        leftText.text = text;
    }

    void Start()
    {
        if (autoDestroy)
        {
            // The delay counts seconds from Start, so by default the entry disappears after 12
            // seconds.
            Destroy(gameObject, destroyTime);
        }
    }

    public void SetRightText(string text, Color color)
    {
        rightText.color = color;
        rightText.text = text;
    }
}
