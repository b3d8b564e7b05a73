using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Runs an action after a delay, as a coroutine on the given host, so the wait follows the host's
/// frames and stops with it.
/// </summary>
public static class DelayedActionRunner
{
    public static Coroutine DelayAction(MonoBehaviour host, Action action, float delay)
    {
        return host.StartCoroutine(RunAfter(action, delay));
    }

    public static Coroutine MakeDelay(MonoBehaviour host, Action action, float delay)
    {
        return DelayAction(host, action, delay);
    }

    private static IEnumerator RunAfter(Action action, float delay)
    {
        yield return new WaitForSeconds(delay);
        action();
    }
}
