using UnityEngine;

public class SettingGame : MonoBehaviour
{
    public GameObject settingGameGameObject;

    // Start is called before the first frame update
    void Start()
    {
        // Hidden at start. It is shown and hidden only by toggling its active state, with no
        // animation.
        settingGameGameObject.SetActive(false);
    }

    public void OpenBoard()
    {
        settingGameGameObject.SetActive(true);
    }

    public void CloseBoard()
    {
        settingGameGameObject.SetActive(false);
    }
}
