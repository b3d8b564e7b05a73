using UnityEngine;

/// <summary>
/// The buy menu's weapon list panel of one weapon category; its Content holds the buy buttons.
/// </summary>
public class InGameWeaponPanel : MonoBehaviour
{
    public Transform Content;
}
