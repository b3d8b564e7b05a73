/*
 * Owning clients broadcast a logging RPC twice: without arguments from Awake, then with byte 1
 * from Start.
 */
using UnityEngine;

[RequireComponent(typeof(PhotonView))]
public class OnAwakeUsePhotonView : Photon.MonoBehaviour {
	void Start() {
		if (this.View.isMine) {
			this.View.RPC("OnAwakeRPC", EventTarget.All, (byte)1);
		}
	}
	
	void Awake() {
		if (this.View.isMine) {
			this.View.RPC("OnAwakeRPC", EventTarget.All);
		}
	}

	[Rpc]
	public void OnAwakeRPC(byte myParameter) {
        Debug.Log("RPC: 'OnAwakeRPC' Parameter: " + myParameter + " PhotonView: " + this.View);
	}
	
	[Rpc]
	public void OnAwakeRPC() {
        Debug.Log("RPC: 'OnAwakeRPC' PhotonView: " + this.View);
	}
}
