using UnityEngine;

/// <summary>Synchronizes the velocity and angular velocity of a Rigidbody through a PhotonView's data stream.</summary>
[RequireComponent(typeof(Rigidbody))]
[AddComponentMenu("Photon Networking/Photon Rigidbody View")]
[RequireComponent(typeof(PhotonView))]
public class PhotonRigidbodyView : MonoBehaviour, IViewSerializable
{
    private Rigidbody body;

    [SerializeField]
    private bool m_SynchronizeVelocity = true;

    [SerializeField]
    private bool m_SynchronizeAngularVelocity = true;

    private void Awake()
    {
        // Cached once; RequireComponent keeps a Rigidbody on this object.
        this.body = base.GetComponent<Rigidbody>();
    }

    /// <summary>The owner writes the body's motion to the stream; remote instances apply what they read.</summary>
    public void OnPhotonSerializeView(PhotonSerializeStream stream, PhotonMessageInfo info)
    {
        if (stream.isWriting)
        {
            if (this.m_SynchronizeVelocity)
            {
                stream.SendNext(this.body.velocity);
            }

            if (this.m_SynchronizeAngularVelocity)
            {
                stream.SendNext(this.body.angularVelocity);
            }
        }
        else
        {
            // Reads follow the writes in the same order, and no marker says which values are
            // present, so both flags must match on every client or values land in the wrong field.
            if (this.m_SynchronizeVelocity)
            {
                this.body.velocity = (Vector3)stream.ReceiveNext();
            }

            if (this.m_SynchronizeAngularVelocity)
            {
                this.body.angularVelocity = (Vector3)stream.ReceiveNext();
            }
        }
    }
}
