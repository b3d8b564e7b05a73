/*
 * Allocates a local view ID and sends it in a buffered RPC to every client, where the prefab is
 * spawned five units above the input hit position, its PhotonView's INDLFLAJAPE gets that ID, and
 * OnClickDestroy is set to destroy by RPC.
 */
using UnityEngine;

[RequireComponent(typeof(PhotonView))]
public class ManualPhotonViewAllocator : MonoBehaviour
{
    public GameObject Prefab;

    public void AllocateManualPhotonView()
    {
        PhotonView photonView = PhotonViewLookup.GetPhotonView(base.gameObject);
        if (photonView == null)
        {
            UnityEngine.Debug.LogError("Can't do manual instantiation without PhotonView component.");
            return;
        }

        int num = NetworkClient2.AllocateLocalViewID();
        // AllBuffered also delivers this call to clients that join later, so they spawn the object
        // too.
        photonView.RPC("InstantiateRpc", EventTarget.AllBuffered, new object[]
        {
            num
        });
    }

    [RpcAttribute]
    public void InstantiateRpc(int PhotonViewID)
    {
        GameObject gameObject = Instantiate(this.Prefab, InputToEvent.inputHitPos + new Vector3(0f, 5f, 0f), Quaternion.identity);
        PhotonView photonView = PhotonViewLookup.GetPhotonView(gameObject);
        // Every client stores the same allocated ID here.
        photonView.INDLFLAJAPE = PhotonViewID;
        OnClickDestroy component = gameObject.GetComponent<OnClickDestroy>();
        component.DestroyByRpc = true;
    }
}
