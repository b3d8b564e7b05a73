using UnityEngine;
using UnityEngine.UI;

public class TestNextWeapon : MonoBehaviour
{
    public RoomController _roomController; // Ссылка на RoomController

    public Text weaponIndex; // Ссылка на текст с индексом текущего оружия
    public Text weaponName; // Ссылка на текст с названием текущего оружия
    public Text weaponType; // Ссылка на текст с типом текущего оружия
    public Slider sensitivitySlider; // Добавляем ссылку на слайдер чувствитвьности
    public Text sensitivityValue;	//добавляем ссылку на тексное поле значения	
    public Button thresholdButton0; // Кнопка для установки barSizeThreshold в 0
    public Button thresholdButton1; // Кнопка для установки barSizeThreshold в 25
    public Button thresholdButton2; // Кнопка для установки barSizeThreshold в 50
    public Button thresholdButton3; // Кнопка для установки barSizeThreshold в 75
    public Button thresholdButton4; // Кнопка для установки barSizeThreshold в 100
    public Button thresholdButton5; // Кнопка для установки barSizeThreshold в 125

    public GameObject panel; // Ссылка на панель для переключения видимости


	

	private ControlFreak2.SuperTouchZone _lookPad;


    // Метод для переключения видимости панели
    public void ToggleVisibility()
    {
        // This flips the current state, so two calls restore it.
        panel.SetActive(!panel.activeSelf);
    }


    public void OnChangePrimaryWeapon(bool Ok)
    {
    
    }

    public void OnChangeSecondaryWeapon(bool Ok)
    {

    }

    public void GetC4()
    {

    }

    public void GetFlash()
    {

    }

    public void GetKnife()
    {

    }

    public void GetGrenade()
    {

    }


	      public void OnButtonClicked(int buttonNumber)
	      {
	        // Every click paints all six threshold buttons red. Each one must be assigned and
	        // carry an Image, or this throws.
	        thresholdButton0.GetComponent<Image>().color = Color.red;
	        thresholdButton1.GetComponent<Image>().color = Color.red;
	        thresholdButton2.GetComponent<Image>().color = Color.red;
	        thresholdButton3.GetComponent<Image>().color = Color.red;
	        thresholdButton4.GetComponent<Image>().color = Color.red;
	        thresholdButton5.GetComponent<Image>().color = Color.red;
	      }




	  
    void Start()
    {
			// This replaces any reference set in the inspector. If the scene has no
			// RoomController, the next line throws.
			_roomController = FindObjectOfType<RoomController>();
		// If lookPad has no SuperTouchZone, _lookPad stays null.
		_lookPad = _roomController.RoomHud.lookPad.GetComponent<ControlFreak2.SuperTouchZone>();
		    // The slider and label start from LookSensitivity, the same value OnSliderValueChanged
		    // writes.
		    sensitivitySlider.value = PlayerPrefsStore.LookSensitivity;
        sensitivityValue.text = "" + sensitivitySlider.value;
    }

    void Update()
    {
    }


    // Обработчик изменения значения слайдера
    public void OnSliderValueChanged()
    {
        // Записываем значение слайдера в PlayerPrefsStore.LookSensitivity
        PlayerPrefsStore.LookSensitivity = sensitivitySlider.value;
        sensitivityValue.text = "" + sensitivitySlider.value;

        
    }


    private void OnDestroy()
    {
        // Ваш код, который должен быть выполнен при закрытии игры или уничтожении объекта TestNextWeapon
        PlayerPrefs.SetFloat("MouseSensitivity", PlayerPrefsStore.LookSensitivity);
        Debug.Log("OnDestroy Called");
    }
}
