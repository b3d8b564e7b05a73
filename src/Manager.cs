/*
 * Abstract base for singleton managers: Init stores the subclass as the singleton, runs
 * OnInitialize, then marks it initialized. Each frame OnEarlyUpdate always runs, while
 * OnActiveUpdate waits until AppManager.Instance exists and Init has finished.
 */
using UnityEngine;

public abstract class Manager<T> : SingletonMonoBehaviour<T> where T : Manager<T>
{
    protected bool isInitialized = false;

    protected abstract void OnInitialize();
    protected abstract void OnCleanup();
    protected abstract void OnActiveUpdate();

    protected virtual void OnEarlyUpdate()
    {

    }

    public void Init()
    {
        InitSingleton(this as T);
        OnInitialize();

        isInitialized = true;
    }

    void Update()
    {
        OnEarlyUpdate();

        if (AppManager.Instance == null)
        {
            return;
        }


        if (isInitialized)
        {
            OnActiveUpdate();
        }
    }

    /// <summary>
    /// Runs on destroy whether or not Init ever ran.
    /// </summary>
    private void OnDestroy()
    {
        OnCleanup();
    }
}
