/*
 * Declares an empty component; it holds no fields or behaviour.
 */
using PathologicalGames;
using UnityEngine;
public class Tutorial_ClickBuyMenu: MonoBehaviour  {
}
