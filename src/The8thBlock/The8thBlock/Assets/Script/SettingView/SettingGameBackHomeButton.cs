/*
 * Latches a back-home click into a flag. Other code polls it with CheckTap, and it stays true
 * until SetFalseFlag clears it.
 */
using UnityEngine;

public class SettingGameBackHomeButton : MonoBehaviour
{
    public bool settingGameBackHomeButtonFlag;


    public void OnClick()
    {
        settingGameBackHomeButtonFlag = true;
    }


    public bool CheckTap()
    {
        return settingGameBackHomeButtonFlag;
    }

    public void SetFalseFlag()
    {
        settingGameBackHomeButtonFlag = false;
    }
}
