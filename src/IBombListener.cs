/// <summary>
/// Callbacks for bomb plant, defuse and explosion start, cancel and finish. It also has setters for
/// C4 and package owners by player id, a way to distribute defuse timings, and a read-write
/// connection state.
/// </summary>
public interface IBombListener
{
    void OnBombPlanted();
    void OnBombPlantStart();
    void OnBombPlantCancel();
    void OnBombDefused();
    void OnBombDefuseStart();
    void OnBombDefuseCancel();
    void OnBombExploded();
    void SetC4Owner(int playerId);
    void SetPackageOwner(int playerId, string packageName);
    void DistributeDefuseInfo(int playerId, bool isDefusing, float[] timings);
    NetworkManagerDelegate.NetworkManagerState ConnectionState { get; set; }
}
