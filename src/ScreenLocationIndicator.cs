/*
 * Keeps a UI pointer over a tracked world transform. If the transform projects inside the screen,
 * one image follows it; otherwise a second image is held near the screen edge. The images and
 * CanvasGroup come from SetIndicatorComponents and the camera from SetCamera. Update does nothing
 * until components are set, and only fades while there is no camera. SetCurrentTarget and
 * ClearCurrentIndicator change the target and start fades through shared flags read by
 * FadeIndicator and the FadeProgress setter.
 */
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

public class ScreenLocationIndicator : MonoBehaviour
{
    /// <summary>
    /// Awake overwrites this field, and Instance falls back to a scene search when it is null.
    /// </summary>
    private static ScreenLocationIndicator _instance;
    [HideInInspector]
    public Tutorial_AreaIndicator firstIndicator;
    private Transform _objectToIndicate;
    private Image _pointerImageOutOfView;
    private Image _pointerImageFullView;
    private CanvasGroup _canvasGroup;
    private Camera _camera;
    private float _alphaLevel = 0f;
    private bool _doFadeIn = false;
    private bool _doFadeOutFadeIn = false;
    private bool _hasComponents = false;
    /// <summary>
    /// This world-space height is added to the target's y before projecting, so the pointer sits
    /// above the object.
    /// </summary>
    private float _textOffset = 2f;
    private Vector3 screenCenter = new Vector3(Screen.width, Screen.height, 0) * .5f;


    public void SetCamera(Camera cam)
    {
        _camera = cam;
    }

    public static ScreenLocationIndicator Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<ScreenLocationIndicator>();
            }

            return _instance;
        }

        set
        {
            _instance = value;
        }
    }

    private void Awake()
    {
        _instance = this;
        // Alpha starts at 0, so the first clamped update hits the FadeProgress setter at zero and
        // switches at once to fading in.
        DoFadeOutFadeIn();
    }

    public void SetIndicatorComponents(Image pointerImageOutofview, Image pointerImageFullView, CanvasGroup canvasGroup)
    {
        _pointerImageOutOfView = pointerImageOutofview;
        _pointerImageFullView = pointerImageFullView;
        _canvasGroup = canvasGroup;
        _hasComponents = true;
    }

    private void Update()
    {
        // The images and CanvasGroup are null until SetIndicatorComponents runs, so this flag
        // guards every use of them.
        if (_hasComponents)
        {
            FadeIndicator();
            if (_camera != null)
            {
                SetIndicatorPosition();
            }
        }
    }

    private void FadeIndicator()
    {
        // At speed 5 and 60 fps, alpha changes by about 0.083 per frame, so a full fade takes
        // about 0.2 seconds.
        int sign = _doFadeIn ? 1 : -1;

        FadeProgress = FadeProgress + _fadeSpeed * sign * Time.deltaTime;

        // Clamping to exactly 0 lets the FadeProgress setter detect the end of a fade-out.
        FadeProgress = Mathf.Clamp(FadeProgress, 0f, 1f);

        _canvasGroup.alpha = FadeProgress;
    }

    private void SetIndicatorPosition()
    {
        if (_objectToIndicate != null)
        {
            Vector3 screenPosition = new Vector3(_objectToIndicate.position.x, (_objectToIndicate.position.y) + _textOffset, _objectToIndicate.position.z);
            Vector3 screenPos = _camera.WorldToScreenPoint(screenPosition);

            //reference here for the bounds of the screen...
            //http://answers.unity3d.com/questions/274294/how-to-check-whether-a-position-is-visible-on-scre.html

            if (screenPos.z > 0 &&
                screenPos.x < Screen.width &&
                screenPos.x > 0 &&
                screenPos.y < Screen.height &&
                screenPos.y > 0)
            {
                // The target is in front of the camera and strictly inside the screen, so the
                // pointer follows it with a one-pixel upward offset.
                _pointerImageOutOfView.gameObject.SetActive(true);
                _pointerImageFullView.gameObject.SetActive(false);
                _pointerImageOutOfView.rectTransform.position = new Vector3(screenPos.x, screenPos.y + 1, screenPos.z);
            }
            else
            {
                SetIndicatorFullView(screenPos);
            }
        }
        else
        {
            // With no target both images are hidden, while alpha keeps fading on its own.
            _pointerImageOutOfView.gameObject.SetActive(false);
            _pointerImageFullView.gameObject.SetActive(false);
        }
    }

    private void SetIndicatorFullView(Vector3 screenPos)
    {
        _pointerImageOutOfView.gameObject.SetActive(false);
        _pointerImageFullView.gameObject.SetActive(true);

        float cappedX = screenPos.x;
        float cappedY = screenPos.y;
        float padding = 20f;

        //screenPos is negative, put it on the other side of the screen
        if (screenPos.z < 0f)
        {
            // Behind the camera the projection comes out mirrored, so x and y are reflected and y
            // snaps to the top or bottom band. For example, on 1920x1080 the point (300, 200, -5)
            // becomes (1620, 880), and since 880 > 540, y goes near the top.
            cappedX = Screen.width - screenPos.x;
            cappedY = Screen.height - screenPos.y;
            screenPos = new Vector3(Screen.width - screenPos.x, Screen.height - screenPos.y, screenPos.z);

            if (screenPos.y > Screen.height / 2)
            {
                cappedY = Screen.height - padding - _pointerImageFullView.rectTransform.sizeDelta.y;
            }
            else
            {
                cappedY = padding;
            }
        }

        //keep on screen and offset to left or right
        if (screenPos.x > Screen.width - padding - _pointerImageFullView.rectTransform.sizeDelta.x)
        {
            // Past the right band, x is held at padding plus the image width from the right edge.
            cappedX = Screen.width - padding - _pointerImageFullView.rectTransform.sizeDelta.x;
        }

        if (screenPos.x < 0f)
        {
            cappedX = padding;
        }

        //offset down and up
        if (screenPos.y > Screen.height - padding - _pointerImageFullView.rectTransform.sizeDelta.y)
        {
            cappedY = Screen.height - padding - _pointerImageFullView.rectTransform.sizeDelta.y;
        }

        if (screenPos.y < 0f)
        {
            cappedY = padding;
        }

        _pointerImageFullView.rectTransform.position = new Vector3(cappedX, cappedY, 0f);
    }

    public void SetCurrentTarget(Tutorial_AreaIndicator newInd)
    {
        _objectToIndicate = newInd.transform;
        // Changing target fades the pointer out and then back in.
        DoFadeOutFadeIn();
    }

    public void ClearCurrentIndicator(Tutorial_AreaIndicator prevInd)
    {
        // Clearing happens only for the current target, so clearing an earlier indicator leaves a
        // newer one in place.
        if (_objectToIndicate == prevInd.transform)
        {
            _objectToIndicate = null;
            DoFadeOut();
        }
    }

    public float FadeProgress
    {
        get
        {
            return _alphaLevel;
        }
        set
        {
            _alphaLevel = value;
            // This is the only place where a fade-out-then-in turns into a fade-in, once alpha
            // reaches exactly 0.
            if (value == 0 && _doFadeOutFadeIn == true)
            {
                _doFadeOutFadeIn = false;
                _doFadeIn = true;
            }
        }
    }

    public void DoFadeIn()
    {
        _doFadeIn = true;
    }

    public void DoFadeOut()
    {
        _doFadeIn = false;
    }

    public void DoFadeOutFadeIn()
    {
        _doFadeIn = false;
        _doFadeOutFadeIn = true;
    }

    private float _fadeSpeed = 5f;
}
