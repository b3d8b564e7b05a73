/*
 * Adds the Proflare prefab to the local player's camera the first time a RecordRef message
 * arrives, listening only while the component is enabled. The instance is parented under that
 * camera, and its ProFlareBatch uses the same Camera for both the game and flare views.
 */
using UnityEngine;

public class EnhancementAssigner : MonoBehaviour
{
    public BeautifyEffect.BeautifyProfile BeautifyProfile;
    public GameObject Proflare;

    private bool _hasAddedProflare;

    private void OnEnable()
    {
        MessageBus.Subscribe<RecordRef>(AddProflare);
    }

    private void OnDisable()
    {
        MessageBus.Unsubscribe<RecordRef>(AddProflare);
    }

    private void AddProflare(RecordRef record)
    {
        // The flag is never reset, so later messages add no second copy, even after the component
        // is re-enabled.
        if (!_hasAddedProflare)
        {
            var flareObject = Instantiate(Proflare,
                ((Component)
                    RoomController.Instance.ourPlayer.fpsController.playerCamera).gameObject.transform);
                    
            var flare = flareObject.GetComponent<ProFlareBatch>();
            flare.GameCamera = ((Component)RoomController.Instance.ourPlayer.fpsController.playerCamera).GetComponent<Camera>();
            flare.FlareCamera =
                ((Component)
                    RoomController.Instance.ourPlayer.fpsController.playerCamera).GetComponent<Camera>();
            _hasAddedProflare = true;
        }
    }
}
