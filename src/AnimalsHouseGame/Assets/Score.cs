/*
 * Adds the current streak count to the game manager's score, weighted 1, 2 or 3 by level; for
 * example a streak of 4 on level2 adds 8, and any other level adds nothing.
 */
using UnityEngine;

public class Score : MonoBehaviour
{
    public void countUp(GameManager gM, int continuousCorrectCount, string selectLevel)
    {
        if (selectLevel == "level1")
        {
            gM.scoreCount += continuousCorrectCount;
        }
        else if (selectLevel == "level2")
        {
            gM.scoreCount += 2 * continuousCorrectCount;
        }
        else if (selectLevel == "level3")
        {
            gM.scoreCount += 3 * continuousCorrectCount;
        }
    }
}
