/*
 * On mouse release, sends OnClick to this GameObject's components, with no receiver required.
 */
using UnityEngine;

namespace I2.Loc
{
	public class SimpleButton : MonoBehaviour
	{
		public void OnMouseUp()
		{
			base.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		}
	}
}
