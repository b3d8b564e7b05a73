using UnityEngine;
using UnityEngine.UI;

public class LoadingPanel : MonoBehaviour
{
    [SerializeField]
    private LoadingPanelSpriteList _spriteList;

    [SerializeField]
    private Text loadingPanelText;
    [SerializeField]
    private Text _mapNameText;

    private CanvasGroup loadingPanel;

    /// <summary>
    /// Last map name received over the message bus. It stays null until a TextHolder arrives and is
    /// only read when the panel is shown.
    /// </summary>
    private string _mapName;

    private Image panelImg;
    [SerializeField]
    private Image _minimapImage;

    /// <summary>
    /// The sprites and name text come from whatever _mapName holds at call time, so a name
    /// published after this call appears only on the next call.
    /// </summary>
    public void ActiveLoadingPanel(string message, Color messageColor)
    {
        if (panelImg == null)
        {
            panelImg = GetComponent<Image>();
        }
        panelImg.sprite = _spriteList.GetMapSpriteFrom0Pick0Fallback0Pick0(_mapName);
        _minimapImage.sprite = _spriteList.GetMinimapSpriteFrom0Fallback0C(_mapName);
        if (_mapNameText)
        {
            _mapNameText.text = _mapName;
        }
        // CanvasGroup comes from Awake, so calls before Awake fail here. Blocking raycasts stops
        // clicks reaching UI underneath while loading.
        loadingPanel.alpha = 1f;
        loadingPanel.blocksRaycasts = true;
        loadingPanelText.text = message;
        loadingPanelText.color = messageColor;
    }
    public void DisableLoadingPanel()
    {
        loadingPanel.alpha = 0f;
        loadingPanel.blocksRaycasts = false;
    }
    private void OnDisable()
    {
        MessageBus.Unsubscribe<TextHolder>(OnMapNameReceived);
    }
    private void OnMapNameReceived(TextHolder message)
    {
        _mapName = message.Text;
    }
    private void OnEnable()
    {
        // The panel listens only while enabled, so names sent while it is disabled are lost.
        MessageBus.Subscribe<TextHolder>(OnMapNameReceived);
    }
    private void Awake()
    {
        loadingPanel = GetComponent<CanvasGroup>();
    }
}
