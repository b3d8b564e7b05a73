/*
 * Base behaviour that gives subclasses a View property, looked up once from this component and
 * then cached.
 */
using UnityEngine;

namespace Photon {
    public class MonoBehaviour : UnityEngine.MonoBehaviour {
        private PhotonView PhotonView;

        public PhotonView View {
            get {
                // A null result is not stored, so the lookup runs again on the next read.
                if (this.PhotonView == null) {
                    this.PhotonView = PhotonView.Get((Component)this);
                }
                return this.PhotonView;
            }
        }
    }
}
