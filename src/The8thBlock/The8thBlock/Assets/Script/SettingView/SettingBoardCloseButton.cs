/*
 * Latches a close click for the setting board into a flag. Other code reads it with CheckTap, and
 * it stays set until SetFalseFlag.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingBoardCloseButton : MonoBehaviour
{
    public bool SettingBoardcloseFlag;


    public void OnClick()
    {
        SettingBoardcloseFlag = true;
    }


    public bool CheckTap()
    {
        return SettingBoardcloseFlag;
    }

    public void SetFalseFlag()
    {
        SettingBoardcloseFlag = false;
    }
}
