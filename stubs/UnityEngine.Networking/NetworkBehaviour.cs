// Stand-in for UNET's NetworkIdentity, NetworkBehaviour, NetworkLobbyPlayer and NetworkCRC. An object that
// the server spawns is the server's copy (and the host client's view); each other client of this process
// gets a clone of it as its own view, fed with the serialized state, the synced values and the client
// RPCs. Commands go from any client's view to the server's copy (no authority check).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Networking
{
    public struct NetworkInstanceId
    {
        public NetworkInstanceId(uint value)
        {
            Value = value;
        }

        public uint Value { get; }
    }

    public sealed class NetworkIdentity : MonoBehaviour
    {
        internal NetworkClient client;
        internal List<NetworkIdentity> copies = new List<NetworkIdentity>();
        internal string assetName;

        public NetworkInstanceId netId { get; internal set; }

        public bool isServer { get; internal set; }

        public bool isLocalPlayer { get; internal set; }

        public NetworkConnection connectionToClient { get; internal set; }

        /// <summary>The clients' views of the server's copy: itself while the host's client is in, and the clones.</summary>
        internal IEnumerable<NetworkIdentity> Views()
        {
            if (client != null && client.isConnected)
            {
                yield return this;
            }
            foreach (NetworkIdentity copy in copies.ToArray())
            {
                if (copy)
                {
                    yield return copy;
                }
            }
        }
    }

    public class NetworkBehaviour : MonoBehaviour
    {
        public delegate void CmdDelegate(NetworkBehaviour obj, NetworkReader reader);

        static readonly Dictionary<int, KeyValuePair<Type, CmdDelegate>> invokers = new Dictionary<int, KeyValuePair<Type, CmdDelegate>>();

        NetworkIdentity Identity => GetComponent<NetworkIdentity>();

        public bool isServer => Identity != null && Identity.isServer;

        public bool isLocalPlayer => Identity != null && Identity.isLocalPlayer;

        public NetworkConnection connectionToClient => Identity?.connectionToClient;

        protected internal uint syncVarDirtyBits { get; internal set; }

        protected static void RegisterCommandDelegate(Type invokeClass, int cmdHash, CmdDelegate func)
        {
            invokers[cmdHash] = new KeyValuePair<Type, CmdDelegate>(invokeClass, func);
        }

        protected static void RegisterRpcDelegate(Type invokeClass, int cmdHash, CmdDelegate func)
        {
            invokers[cmdHash] = new KeyValuePair<Type, CmdDelegate>(invokeClass, func);
        }

        /// <summary>Sets a synced field and marks it dirty; on the server the change goes out at once.</summary>
        protected void SetSyncVar<T>(T value, ref T fieldValue, uint dirtyBit)
        {
            if (Equals(value, fieldValue))
            {
                return;
            }
            fieldValue = value;
            syncVarDirtyBits |= dirtyBit;
            if (isServer)
            {
                NetworkServer.SendState(this);
            }
        }

        protected void SendCommandInternal(NetworkWriter writer, int channelId, string cmdName)
        {
            NetworkClient client = Identity.client;
            if (client == null || !client.isConnected)
            {
                Debug.LogError("Send command attempted with no client running [client=" + client + "].");
                return;
            }
            if (client.connection.socket != null)
            {
                client.connection.Send(Message.Command, w => w.WriteBlock(writer.ToArray()));
                return;
            }
            Invoke(writer.ToArray(), NetworkServer.Find);
        }

        protected void SendRPCInternal(NetworkWriter writer, int channelId, string rpcName)
        {
            if (!isServer)
            {
                Debug.LogWarning("ClientRpc call on un-spawned object");
                return;
            }
            foreach (NetworkIdentity view in Identity.Views())
            {
                Invoke(writer.ToArray(), id => view);
            }
            NetworkServer.SendToRemote(Message.Rpc, w => w.WriteBlock(writer.ToArray()));
        }

        /// <summary>Reads a message's header (size, type, hash, netId) and runs the method registered under
        /// the hash on the target's behaviour of the registered class.</summary>
        internal static void Invoke(byte[] message, Func<uint, NetworkIdentity> target)
        {
            var reader = new NetworkReader(message);
            reader.ReadInt16();
            reader.ReadInt16();
            int hash = (int)reader.ReadPackedUInt32();
            NetworkIdentity identity = target(reader.ReadPackedUInt32());
            if (identity && invokers.TryGetValue(hash, out KeyValuePair<Type, CmdDelegate> invoker))
            {
                foreach (NetworkBehaviour behaviour in identity.GetComponents<NetworkBehaviour>())
                {
                    if (invoker.Key.IsInstanceOfType(behaviour))
                    {
                        invoker.Value(behaviour, reader);
                        return;
                    }
                }
            }
        }

        /// <summary>What UNET's weaver writes for a script with [SyncVar] fields and no OnSerialize of its
        /// own: every such field, in order.</summary>
        public virtual bool OnSerialize(NetworkWriter writer, bool initialState)
        {
            FieldInfo[] fields = WeavedSyncVars();
            foreach (FieldInfo field in fields)
            {
                writer.Write(Convert.ToString(field.GetValue(this), CultureInfo.InvariantCulture));
            }
            return fields.Length > 0;
        }

        public virtual void OnDeserialize(NetworkReader reader, bool initialState)
        {
            foreach (FieldInfo field in WeavedSyncVars())
            {
                field.SetValue(this, Convert.ChangeType(reader.ReadString(), field.FieldType, CultureInfo.InvariantCulture));
            }
        }

        FieldInfo[] WeavedSyncVars()
        {
            Type type = GetType();
            if (type.GetMethod("OnSerialize").DeclaringType == type)
            {
                return new FieldInfo[0];
            }
            return type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                .Where(f => f.IsDefined(typeof(SyncVarAttribute), false)).ToArray();
        }

        public virtual void OnStartServer()
        {
        }
    }

    public class NetworkLobbyPlayer : NetworkBehaviour
    {
        internal bool readyToBegin;

        public virtual void OnClientEnterLobby()
        {
        }

        public virtual void OnClientReady(bool readyState)
        {
        }

        public void SendReadyToBeginMessage()
        {
            SendReady(true);
        }

        public void SendNotReadyToBeginMessage()
        {
            SendReady(false);
        }

        /// <summary>Goes from this view's client to the server's lobby manager.</summary>
        void SendReady(bool ready)
        {
            NetworkClient client = GetComponent<NetworkIdentity>().client;
            if (client != null && client.isConnected && client.connection.socket != null)
            {
                client.connection.Send(Message.LobbyReady, w => w.Write(ready));
            }
            else if (client != null && client.isConnected)
            {
                (NetworkServer.manager as NetworkLobbyManager)?.ServerReady(client.connection.peer, ready);
            }
        }
    }

    public static class NetworkCRC
    {
        /// <summary>The script list only guards against clients of another build; here all are this build.</summary>
        public static void RegisterBehaviour(string name, int channel)
        {
        }
    }
}
