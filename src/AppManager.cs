using UnityEngine;

public class AppManager : Manager<AppManager>
{
    protected override void OnInitialize() { }
    protected override void OnCleanup() { }
    protected override void OnActiveUpdate() { }

    protected override void OnEarlyUpdate()
    {
        base.OnEarlyUpdate();
    }

    void RemoveManager<T>() where T : Manager<T>
    {
        // Only an existing instance is destroyed; Unity removes just that component, not its
        // GameObject, and only after the current frame's update.
        if (SingletonMonoBehaviour<T>.Instance != null)
        {
            Destroy(SingletonMonoBehaviour<T>.Instance);
        }
    }

    void ReloadManager<T>() where T : Manager<T>
    {
        // The new T component is added to this manager's own GameObject and Init is called on it
        // straight away.
        gameObject.AddComponent<T>().Init();
    }
}
