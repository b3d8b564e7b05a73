/*
 * On each enable, shows the current scene's sprite and, if a text is assigned, its name.
 */
using UnityEngine;
using UnityEngine.UI;

public class CurrentSceneSpritePreviewPicker : MonoBehaviour
{
	[SerializeField]
	private LoadingPanelSpriteList _loadingPanelSpriteList;
	private Image _image;
	[SerializeField]
	private Text _mapNameText;
	private void OnEnable()
	{
		// Found once, then cached; children are searched only if this object has no Image.
		if (!_image)
		{
			_image = GetComponent<Image>();
			if (!_image)
			{
				_image = GetComponentInChildren<Image>();
			}
		}
		_image.sprite = _loadingPanelSpriteList.GetMapSpriteFrom0Pick0Fallback0Pick0(SceneInfo.SceneName);
		if (_mapNameText)
		{
			_mapNameText.text = SceneInfo.SceneName;
		}
	}
}
