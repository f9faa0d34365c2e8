/*
 * Latches a game-start click into a flag. Other code polls it through CheckTap and clears it with
 * SetFalseFlag.
 */
using UnityEngine;

public class SettingGameStartButton : MonoBehaviour
{
    public bool settingGameStartButtonFlag;


    public void OnClick()
    {
        settingGameStartButtonFlag = true;
    }


    public bool CheckTap()
    {
        return settingGameStartButtonFlag;
    }

    public void SetFalseFlag()
    {
        settingGameStartButtonFlag = false;
    }
}
