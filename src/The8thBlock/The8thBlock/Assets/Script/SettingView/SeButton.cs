/*
 * Toggles the sound-effect setting by flipping the shared GameManager's soundSeFlag and swapping
 * the icon sprite. Unlike the BGM toggle, no audio source is touched here; only the flag changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class SeButton : MonoBehaviour
{
    public Image soundSeIconImage;
    public Sprite soundOnSprite;
    public Sprite soundOffSprite;
    public GameManager gM;

    public void OnClick()
    {
        // seフラグが立っている時、falseにしてseストップ
        if (gM.soundSeFlag)
        {
            soundSeIconImage.sprite = soundOffSprite;
            gM.soundSeFlag = false;
        }
        // seフラグがfalseの時、trueにしてseプレイ
        else
        {
            soundSeIconImage.sprite = soundOnSprite;
            gM.soundSeFlag = true;
        }
    }
}
