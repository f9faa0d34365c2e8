/*
 * Toggles background music on click: it flips the shared GameManager's soundBgmFlag, swaps the
 * icon sprite to match, and pauses or plays the GameManager's BGM audio source.
 */
using UnityEngine;
using UnityEngine.UI;

public class BgmButton : MonoBehaviour
{
    public Image soundBgmIconImage;
    public Sprite soundOnSprite;
    public Sprite soundOffSprite;
    public GameManager gM;

    public void OnClick()
    {
        // bgmフラグが立っている時、falseにしてbgmストップ
        if (gM.soundBgmFlag)
        {
            soundBgmIconImage.sprite = soundOffSprite;
            gM.soundBgmFlag = false;
            gM.bgmAudioSource.Pause();
        }
        // bgmフラグがfalseの時、trueにしてbgmプレイ
        else
        {
            soundBgmIconImage.sprite = soundOnSprite;
            gM.soundBgmFlag = true;
            gM.bgmAudioSource.Play();
        }
    }
}
