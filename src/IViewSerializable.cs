/// <summary>
/// Implemented by objects that write or read state through a PhotonSerializeStream.
/// </summary>
public interface IViewSerializable
{
    void OnPhotonSerializeView(PhotonSerializeStream stream, PhotonMessageInfo info);
}
