/*
 * Represents one lobby player, showing its ready state and name in UI elements and keeping the
 * name synced across the network. On Start, the local player sends its profile name to the server
 * as a command. The server stores the name in the synced field and sets dirty bit 1. OnSerialize
 * and OnDeserialize then carry the name to clients, where NameChanged updates the label.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class UnetLobbyPlayer : NetworkLobbyPlayer
{
    [SerializeField]
    private Image _readyImage;
    [SerializeField]
    private Text _textPlayerName;

    [SyncVar(hook = nameof(NameChanged))]
    public string PlayerName;
    void Awake()
    {
        // Keeps the player object alive across scene loads.
        DontDestroyOnLoad(gameObject);
    }

    bool set;

    public override void OnClientEnterLobby()
    {
        base.OnClientEnterLobby();

        if (gameObject != null)
        {
           NetworkLobbyUIManager.Instance.AddPlayerToPanel(gameObject);
        }
    }
    
    public override void OnClientReady(bool readyState)
    {
      _readyImage.enabled = readyState;
    }



    private void Update()
    {
        // Until the hook has run, the label is refreshed every frame; this covers the initial
        // state, which OnDeserialize assigns without calling NameChanged.
        if (!set && PlayerName != string.Empty)
        {
            _textPlayerName.text = PlayerName;
        }
    }

    public void CallCmdChangePlayerName(string newName)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("Command function CmdChangePlayerName called on server.");
            return;
        }

        // On a host, the command runs directly instead of going over the network.
        if (base.isServer)
        {
            CmdChangePlayerName(newName);
            return;
        }

        // Writes two shorts, the command hash, this object's net id and then the name, which
        // InvokeCmdChangePlayerName reads back on the server.
        NetworkWriter networkWriter = new NetworkWriter();
        networkWriter.Write((short)0);
        networkWriter.Write((short)5);
        networkWriter.WritePackedUInt32((uint)commandHashChangePlayerName);
        networkWriter.Write(GetComponent<NetworkIdentity>().netId);
        networkWriter.Write(newName);

        base.SendCommandInternal(networkWriter, 0, "CmdChangePlayerName");
    }

    private void Start()
    {
        if (isLocalPlayer)
        {
            CallCmdChangePlayerName(PlayerProfile.Instance.PlayerName);
            NetworkLobbyUIManager.Instance.LocalLobbyPlayer = this;
        }
    }

    //HOOK F.OR SYNCVAR NAME CHANGE
    public void NameChanged(string newName)
    {
        PlayerName = newName;
        _textPlayerName.text = PlayerName;
        set = true;
    }

    [Command]
    private void CmdChangePlayerName(string newName)
    {
        // Bit 1u is the mask that OnSerialize tests for the name.
        SetSyncVar(newName, ref PlayerName, 1u);
    }

    static UnetLobbyPlayer()
    {
        // This hash must equal the one written in CallCmdChangePlayerName, since the server finds
        // the delegate by it.
        commandHashChangePlayerName = 1747305803;
        NetworkBehaviour.RegisterCommandDelegate(typeof(UnetLobbyPlayer), commandHashChangePlayerName, new NetworkBehaviour.CmdDelegate(InvokeCmdChangePlayerName));
        NetworkCRC.RegisterBehaviour("UnetLobbyPlayer", 0);
    }

    protected static void InvokeCmdChangePlayerName(NetworkBehaviour obj, NetworkReader reader)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("Command CmdChangePlayerName called on client.");
            return;
        }
        ((UnetLobbyPlayer)obj).CmdChangePlayerName(reader.ReadString());
    }

    private static int commandHashChangePlayerName;

    public override bool OnSerialize(NetworkWriter writer, bool forceAll)
    {
        bool flag;
        bool result = base.OnSerialize(writer, forceAll);
        // A full-state write carries only the name with no mask, matching OnDeserialize's
        // initialState branch.
        if (forceAll)
        {
            writer.Write(PlayerName);
            return true;
        }
        flag = false;
        // For example, dirty bits 1 write mask 1 then the name and return true, while bits 0 write
        // mask 0 and return only the base result.
        if ((base.syncVarDirtyBits & 1u) != 0u)
        {
            if (!flag)
            {
                writer.WritePackedUInt32(base.syncVarDirtyBits);
                flag = true;
            }
            writer.Write(PlayerName);
        }
        if (!flag)
        {
            writer.WritePackedUInt32(base.syncVarDirtyBits);
        }
        return flag || result;
    }

    public override void OnDeserialize(NetworkReader reader, bool initialState)
    {
        base.OnDeserialize(reader, initialState);
        if (initialState)
        {
            PlayerName = reader.ReadString();
            return;
        }
        // Reads the mask that OnSerialize wrote before the name.
        int num = (int)reader.ReadPackedUInt32();
        if ((num & 1) != 0)
        {
            NameChanged(reader.ReadString());
        }
    }
}
