using UnityEngine;

[System.Serializable]
public class NetworkPlayer : IPlayerInfo{
	private bool _isMine;
	private bool _isMaster;
	int _playerId;
	private string _playerName;
	public int ConnectionID;

	public bool IsMaster { get { return _isMaster; } }
	public string PlayerName { get { return _playerName; } }
	public bool IsMine { get { return _isMine; } }
	public int PlayerID { get { return _playerId; } set { _playerId = value; } }
	public bool IsAccessable { get { return true; } }

	/// <summary>
	/// Interface members are routed to this class's own state: IsAlive is constant true, IsGrounded
	/// reports IsMine, and IsScoped reports IsMaster.
	/// </summary>
	bool IPlayerInfo.IsAlive { get { return IsAccessable; } }
	bool IPlayerInfo.IsGrounded { get { return IsMine; } }
	bool IPlayerInfo.IsScoped { get { return IsMaster; } }
	/// <summary>
	/// Score reads and writes the same _playerId as PlayerID, so setting a score of 5 makes
	/// GetPlayerId return 5.
	/// </summary>
	int IPlayerInfo.Score { get { return PlayerID; } set { PlayerID = value; } }
	string IPlayerInfo.PlayerName2 { get { return PlayerName; } }

	/// <summary>
	/// ConnectionID defaults to 0 when the caller omits it.
	/// </summary>
	public NetworkPlayer(bool IsMine, bool IsMaster, int PlayerID, string PlayerName, int ConnectionID=0){
		_isMine = IsMine;
		_isMaster = IsMaster;
		this.PlayerID = PlayerID;
		_playerName = PlayerName;
		this.ConnectionID = ConnectionID;
	}

	public string GetPlayerName () {
		return _playerName;
	}

	public bool GetIsMaster () {
		return _isMaster;
	}

	public bool GetIsMine () {
		return _isMine;
	}

	public bool GetFalse () {
		return false;
	}

	public bool GetTrue () {
		return true;
	}

	/// <summary>
	/// Same backing field as the PlayerID setter, so either path changes the value Score exposes.
	/// </summary>
	public void SetPlayerId (int playerId) {
		_playerId = playerId;
	}

	public int GetPlayerId () {
		return _playerId;
	}
}
