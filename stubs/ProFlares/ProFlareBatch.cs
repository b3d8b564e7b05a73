// Stand-in for the ProFlares lens-flare asset: the flare batch keeps the cameras it is given; no flare is drawn.
using UnityEngine;

public class ProFlareBatch : MonoBehaviour
{
    public Camera GameCamera;
    public Camera FlareCamera;
}
