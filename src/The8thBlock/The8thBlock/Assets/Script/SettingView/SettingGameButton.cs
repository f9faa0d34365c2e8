/*
 * Latches a click into settingGameButtonFlag. It is read through CheckTap and stays true until
 * SetFalseFlag resets it.
 */
using UnityEngine;

public class SettingGameButton : MonoBehaviour
{
    public bool settingGameButtonFlag;


    public void OnClick()
    {
        settingGameButtonFlag = true;
    }


    public bool CheckTap()
    {
        return settingGameButtonFlag;
    }

    public void SetFalseFlag()
    {
        settingGameButtonFlag = false;
    }
}
