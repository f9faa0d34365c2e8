/*
 * Latches a close click into a flag. Other code polls it with CheckTap, and it stays true until
 * SetFalseFlag clears it.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankingBoardCloseButton : MonoBehaviour
{
    public bool rankingBoardcloseFlag;


    public void OnClick()
    {
        rankingBoardcloseFlag = true;
    }


    public bool CheckTap()
    {
        return rankingBoardcloseFlag;
    }

    public void SetFalseFlag()
    {
        rankingBoardcloseFlag = false;
    }
}
