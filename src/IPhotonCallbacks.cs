/*
 * Callback contract for Photon networking events: connecting to and failing from the service,
 * lobby and room entry and exit, and room creation and join failures. It also covers players
 * arriving, leaving or changing properties, master client switches, instantiation, authentication,
 * WebRPC responses and view ownership changes. Several failure and change callbacks receive
 * untyped object arrays instead of named parameters, so implementers unpack them by position.
 * Connection failures carry a NetworkErrorCode.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ExitGames.Client.Photon;

public interface IPhotonCallbacks
{
    void OnConnectedToPhoton();
    void OnLeftRoom();
    void OnMasterClientSwitched(NetworkPlayerRef newMasterClient);
    void OnPhotonCreateRoomFailed(object[] codeAndMessage);
    void OnPhotonJoinRoomFailed(object[] codeAndMessage);
    void OnCreatedRoom();
    void OnJoinedLobby();
    void OnLeftLobby();
    void OnFailedToConnectToPhoton(NetworkErrorCode cause);
    void OnConnectionFail(NetworkErrorCode cause);
    void OnDisconnectedFromPhoton();
    void OnPhotonInstantiate(PhotonMessageInfo info);
    void OnReceivedRoomListUpdate();
    void OnJoinedRoom();
    void OnPhotonPlayerConnected(NetworkPlayerRef newPlayer);
    void OnPhotonPlayerDisconnected(NetworkPlayerRef otherPlayer);
    void OnPhotonRandomJoinFailed(object[] codeAndMessage);
    void OnConnectedToMaster();
    void OnPhotonMaxCccuReached();
    void OnPhotonCustomRoomPropertiesChanged(ExitGames.Client.Photon.Hashtable propertiesThatChanged);
    void OnPhotonPlayerPropertiesChanged(object[] playerAndUpdatedProps);
    void OnUpdatedFriendList();
    void OnCustomAuthenticationFailed(string debugMessage);
    void OnCustomAuthenticationResponse(System.Collections.Generic.Dictionary<string, object> data);
    void OnWebRpcResponse(OperationResponse response);
    void OnOwnershipRequest(object[] viewAndPlayer);
    void OnLobbyStatisticsUpdate();
    void OnPhotonPlayerActivityChanged(NetworkPlayerRef otherPlayer);
    void OnOwnershipTransfered(object[] viewAndPlayers);
}
