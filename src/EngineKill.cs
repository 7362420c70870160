using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reacts to trigger zones by their object name, so renaming a zone in the scene turns its effect
/// off without any error.
/// </summary>
public class EngineKill : MonoBehaviour {

    public GameObject Warning;//ОБЕКТ ПАНЕЛИ ОПАСАНОСТИ
    public GameObject BIGWHEEL;//ПАНЕЛЬ для колеса команды тупиков
    public Text _warning;// Тест панели опасности
    public RCC_CarControllerV3 Car;
    public PlayerInfo PlayerUi;

    private void OnTriggerEnter(Collider Other)
    {
        // "Water" only warns, and the warning clears when the car leaves it.
        if(Other.gameObject.name == "Water") // Заливание двигателя
        {
            Warning.SetActive(true);
            _warning.text = "Dangerous water level"; // активация таблички опасности
            Debug.Log("O - Опасность");
        }

        // "Warning" zeroes health but has no exit branch, so its panel stays up until another zone
        // clears it.
        if (Other.gameObject.name == "Warning") // Заливание двигателя
        {
            Warning.SetActive(true);
            _warning.text = "You flooded the engine"; // активация таблички опасности
            Car.curHealth = 0; // остановка двигателя
            Debug.Log("пизда тебе");
        }

        // "Kill" zeroes health and also sends the player back through Reset_Position.
        if (Other.gameObject.name == "Kill") // Выстрел в двигатель
        {
            Warning.SetActive(true);
            _warning.text = "You Kill the engine"; // активация таблички опасности
            Car.curHealth = 0; // остановка двигателя
            PlayerUi.Reset_Position(); // телепорт на сервак
            Debug.Log("пизда тебе");
        }

        if (Other.gameObject.name == "BIGWHEEL") // колесо команды тупиков
        {
            BIGWHEEL.SetActive(true);
        }
    }

    private void OnTriggerExit(Collider Other) // очистка
    {
        if (Other.gameObject.name == "Water")
        {
            Warning.SetActive(false);
            _warning.text = string.Empty;
            Debug.Log("вышел из опасной зоны");
        }

        if (Other.gameObject.name == "Kill")
        {
            Warning.SetActive(false);
            _warning.text = string.Empty;
            Debug.Log("пизда тебе");
        }

        if (Other.gameObject.name == "BIGWHEEL")
        {
            BIGWHEEL.SetActive(false);
        }
    }
}
