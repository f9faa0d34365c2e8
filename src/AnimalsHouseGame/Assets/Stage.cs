/*
 * Shows the level's digit, "1" to "3", in the stage label; any other level string leaves the text
 * unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class Stage : MonoBehaviour
{
    public Text stageText;

    public void SetStageText(string selectLevel)
    {
        switch (selectLevel)
        {
            case "level1":
                stageText.text = "1";
                break;
            case "level2":
                stageText.text = "2";
                break;
            case "level3":
                stageText.text = "3";
                break;
        }
    }
}
