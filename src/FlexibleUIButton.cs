/*
 * Tints a button from shared skin data, picking a color block by its kind; only the map kind also
 * replaces the button's image sprite.
 */
using UnityEngine;
using UnityEngine.UI;


[RequireComponent(typeof(Image))]
[RequireComponent(typeof(Button))]
public class FlexibleUIButton : FlexibleUI {

	public enum ButtonKind {
		Default,
		Buy,
		Map
	}

	public ButtonKind buttonType;


	private Button button;
	private Image image;

	protected override void ApplySkin ()
	{
		base.ApplySkin ();
		button = GetComponent<Button>();
		image = GetComponent<Image> ();
		// Tinting targets this Image, so the color block chosen below colors the same graphic.
		button.targetGraphic = image;
		button.transition = Selectable.Transition.ColorTint;
		switch (buttonType) {
		case ButtonKind.Default:
			button.colors = skinData.defaultButtonColorBlock;
			break;
		case ButtonKind.Buy:
			button.colors = skinData.buyButtonColorBlock;
			break;
		case ButtonKind.Map:
			image.sprite = skinData.mapSourceImage;
			button.colors = skinData.mapButtonColorBlock;
			break;
		}
	}
}
