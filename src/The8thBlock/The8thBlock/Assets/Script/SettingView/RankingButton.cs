/*
 * Latches a ranking request flag on click. Other code polls it with CheckTap and clears it with
 * SetFalseFlag.
 */
using UnityEngine;

public class RankingButton : MonoBehaviour
{
    public bool rankingSettingBoardFlag;
    public GameManager gM;

    public void OnClick()
    {
        // Clicks are ignored while either board is open.
        if(!gM.settingBoardOpenFlag && !gM.rankingBoardOpenFlag)
        {
            rankingSettingBoardFlag = true;
        }
    }

    public bool CheckTap()
    {
        return rankingSettingBoardFlag;
    }

    public void SetFalseFlag()
    {
        rankingSettingBoardFlag = false;
    }

}
