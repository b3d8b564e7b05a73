/// <summary>
/// Callbacks keyed by integer view id for views added, removed and destroyed, and for player-sent
/// events or state changes.
/// </summary>
public interface IViewEventHandler
{
    void OnViewAdded(int viewId);
    void OnViewRemoved(int viewId);
    void OnViewEventReceived(NetworkPlayerRef player, int viewId, object data);
    void OnViewStateChanged(NetworkPlayerRef player, int viewId, object data);
    void OnViewDestroyed(int viewId);
}
