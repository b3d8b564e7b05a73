/*
 * Eases cameraTarget toward the current target each frame, so swapping targets with ChangeTarget
 * produces a smooth move rather than a jump.
 */
using UnityEngine;

public class CameraChanger : MonoBehaviour {

    public Transform cameraTarget;

    public Transform target;

    public float positionLerpSpeed = 5.0f;
    public float rotationLerpSpeed = 5.0f;

    public CameraChanger()
    {
    }

    public void ChangeTarget(Transform newTarget)
    {
        target = newTarget;
    }

    private void Start()
    {
    }

    private void Update()
    {
        // The factor is deltaTime times speed, e.g. 0.016*5=0.08, which closes about 8% of the
        // remaining gap per frame.
        cameraTarget.transform.position = Vector3.Lerp(cameraTarget.transform.position, target.transform.position, Time.deltaTime * positionLerpSpeed);
        cameraTarget.transform.rotation = Quaternion.Lerp(cameraTarget.transform.rotation, target.transform.rotation, Time.deltaTime * rotationLerpSpeed);
    }
}
