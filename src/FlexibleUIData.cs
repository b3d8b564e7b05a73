/*
 * An asset created from the editor menu that holds a color block for each button kind, plus the
 * map button's sprite.
 */
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu(menuName = "Flexible UI Data")]
public class FlexibleUIData : ScriptableObject {


	[Header("Default Button")]
	public ColorBlock defaultButtonColorBlock;

	[Header("Buy Button")]
	public ColorBlock buyButtonColorBlock;

	[Header("Map Button")]
	public Sprite mapSourceImage;
	public ColorBlock mapButtonColorBlock;
}
