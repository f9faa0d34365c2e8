/*
 * Counts down from gameTime each frame unless paused, updating a text label and a slider that
 * drains from 1 to 0, and sets the game manager's finishFlag once time runs out. While the
 * manager's startFlag is set, it holds the clock, pause flag and slider at their start values.
 * Below alartTime it starts a one-time pulsing red warning on the slider fill and sets
 * speedupFlag. ChangeHouse reports true once for each of two random time thresholds as the clock
 * passes them. Reset redraws those thresholds and re-arms the house and alert flags.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class Timer : MonoBehaviour
{
    // 時間
    public int minute;
    public float seconds;
    public float oldSeconds;
 
    public Text timeText;

    public GameManager gM;

    public Slider timeSlider;

    public float gameTime;

    public float alartTime;

    public GameObject fillGameObject;

    public bool alartFlag;

    // 一時停止
    public bool stopFlag;

    // プロンプト表示フラグ
    public bool speedupFlag;

    // ハウス交換タイム1フラグ
    public bool changeHouseTimeFlag1;

    // ハウス交換タイム1
    private float changeHouseTime1;

    // ハウス交換タイム2フラグ
    public bool changeHouseTimeFlag2;

    // ハウス交換タイム2
    private float changeHouseTime2;
 
    void Start()
    {
        minute = 0;
        seconds = gameTime;
        oldSeconds = gameTime;
        // The slider is looked up by the name "TimeSlider", replacing any Inspector assignment.
        timeSlider = GameObject.Find("TimeSlider").GetComponent<Slider>();

        SetChangeHouseTime();
    }
  
    void Update()
    {
        // 初期化
        if (gM.startFlag == true)
        {
            // 時間
            minute = 0;
            seconds = gameTime;
            oldSeconds = gameTime;

            stopFlag = false;
            timeSlider.value = 1;
            return;
        }
        // GameOver
        if (seconds <= 0f) {
            gM.finishFlag = true;
            speedupFlag = false;
        } else if (stopFlag == false) {

            // 時間
            seconds -= Time.deltaTime;
            if (seconds >= gameTime) {
                minute--;
                seconds = gameTime - seconds;
            }

            // The label is rewritten only when the whole second changes. Example: going from 9.98
            // to 9.01 keeps the text, while 8.99 redraws it as "00:08".
            if ((int)seconds != (int)oldSeconds) {
                timeText.text = minute.ToString("00") + ":" + ((int)seconds).ToString("00");
            }

            // スライダー時刻表示
            timeSlider.value = 1 - (gameTime - seconds) / gameTime;

            oldSeconds = seconds;

            Alart();
        }
    }

    public void TimerStop()
    {
        stopFlag = true;
    }

    public void TimerReStart()
    {
        stopFlag = false;
    }

    /// <summary>
    /// Only the house and alert state is reset here; the clock itself restarts through startFlag in
    /// Update.
    /// </summary>
    public void Reset()
    {
        // ハウス交換タイム再セット
        SetChangeHouseTime();

        // ハウス交換タイムフラグリセット
        changeHouseTimeFlag1 = true;

        // ハウス交換タイムフラグリセット
        changeHouseTimeFlag2 = true;

        // アラートフラグリセット
        alartFlag = false;
    }

    // ハウス交換タイムランダム値設定
    private void SetChangeHouseTime()
    {
        // The integer overload excludes its maximum, so the thresholds fall in 8–12 and 17–22
        // seconds.
        changeHouseTime1 = UnityEngine.Random.Range(8, 13);
        changeHouseTime2 = UnityEngine.Random.Range(17, 23);
    }

    public bool ChangeHouse()
    {
        // Within this class both flags are set true only in Reset, so ChangeHouse returns false
        // until Reset has run. When the clock is at or below the first threshold it is also at or
        // below the second, so each call consumes one threshold and a late caller gets true twice
        // in a row.
        if (changeHouseTimeFlag1 == true && seconds <= changeHouseTime1)
        {
            // ハウス交換タイム1フラグ
            changeHouseTimeFlag1 = false;

            return true;
        } else if (changeHouseTimeFlag2 == true && seconds <= changeHouseTime2)
        {
            // ハウス交換タイム2フラグ
            changeHouseTimeFlag2 = false;

            return true;
        }

        return false;
    }

    private void Alart()
    {
        // alartFlag makes the warning start only once until Reset clears it.
        if (seconds >= alartTime || alartFlag)
        {
            return;
        }

        // アラートフラグ
        alartFlag = true;

        // スピードフラグ
        speedupFlag = true;

        // アラートスケール
        fillGameObject.transform.DOScale(new Vector2(1, 1), 0.5f).SetLoops(1 * 14, LoopType.Yoyo).SetEase(Ease.Linear);
        // Both warning tweens run 14 yoyo loops of 0.5 s, about 7 s in all; an even count ends
        // them at their starting scale and colour.
        Image image = fillGameObject.GetComponent<Image>();

        // アラートカラー
        DOTween.To(() => image.color, // image.colorはColor型
           (color) => image.color = color, // 代入する
           Color.red,
           0.5f).SetLoops(1 * 14, LoopType.Yoyo).SetEase(Ease.Linear);
        
    }
}
