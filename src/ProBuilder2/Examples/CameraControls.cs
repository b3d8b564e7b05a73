using UnityEngine;

namespace ProBuilder2.Examples
{
    /// <summary>
    /// Simple camera controls for rotating the scene around the mesh and zooming.
    /// </summary>

    public class CameraControls : MonoBehaviour
    {
        const string MOUSE_ZOOM = "Mouse ScrollWheel";
        const string MOUSE_X = "Mouse X";
        const string MOUSE_Y = "Mouse Y";
        const float MIN_ZOOM_DIST = 10f;
        const float MAX_ZOOM_DIST = 40f;

        [Range(2, 15)]
        public float orbitSpeed = 6;
        [Range(.3f, 2f)]
        public float zoomSpeed = .8f;
        public float idleRotation = 1f;

        private Vector2 idleWeight = new Vector2(.8f, .2f);
        private float zoom;

        void Start()
        {
            // Not clamped, so the camera keeps its start distance until the first scroll.
            zoom = Vector3.Distance(transform.position, Vector3.zero);
        }

        void LateUpdate()
        {
            Vector3 euler = transform.localRotation.eulerAngles;
            // Dropping roll keeps the horizon level.
            euler.z = 0f;

            if (Input.GetMouseButton(0))
            {
                float xi = Input.GetAxis(MOUSE_X);
                float yi = -Input.GetAxis(MOUSE_Y);

                euler.x += yi * orbitSpeed;
                euler.y += xi * orbitSpeed;

                // if the user's ever actually let go of the mouse, update the move direction
                // this keeps the camera from igoring the user's last impulse (i.e. not start
                // moving in a new idle direction as soon as the user stops dragging)
                idleWeight.x = xi;
                idleWeight.y = yi;
                // A held button with no movement leaves a zero vector, which stays zero, so idle
                // drift stops.
                idleWeight.Normalize();
            }
            else
            {
                euler.y += Time.deltaTime * idleRotation * idleWeight.x;
                euler.x += Time.deltaTime * Mathf.PerlinNoise(Time.time, 0) * idleRotation * idleWeight.y;
            }

            transform.localRotation = Quaternion.Euler(euler);
            transform.position = transform.localRotation * (Vector3.forward * -zoom);

            if (Input.GetAxis(MOUSE_ZOOM) != 0)
            {
                float axis = Input.GetAxis(MOUSE_ZOOM);

                // Step scales with current distance, so zoom feels even across the range. E.g.
                // zoom 40, axis 0.1, zoomSpeed .8, deltaTime .016 moves 1.28 units; at zoom 10
                // only 0.32.
                zoom -= axis * (zoom / MAX_ZOOM_DIST) * (zoomSpeed * 1000f) * Time.deltaTime;
                zoom = Mathf.Clamp(zoom, MIN_ZOOM_DIST, MAX_ZOOM_DIST);

                // Repeated because zoom changed after the first placement.
                transform.position = transform.localRotation * (Vector3.forward * -zoom);
            }
        }
    }
}
