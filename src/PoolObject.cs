/*
 * Deactivates its GameObject four seconds after each enable, so pooled objects return themselves.
 */
using UnityEngine;

public class PoolObject : MonoBehaviour
{
    float hideDelay = 4f;

    void OnEnable()
    {
        Invoke("Hide", hideDelay);
    }

    void OnDisable()
    {
        // Drops any pending Hide so a re-enabled object gets a fresh timer.
        CancelInvoke();
    }

    void Hide()
    {
        gameObject.SetActive(false);
    }
}
