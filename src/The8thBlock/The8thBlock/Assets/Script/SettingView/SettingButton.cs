/*
 * Gates the settings button behind a long press. The player must hold it for 2.5 seconds while a
 * circle image fills, and only then is openSettingBoardFlag latched for other code to read via
 * CheckTap and clear via SetFalseFlag. OnMouseDown starts the fill tween, and OnMouseUp kills it
 * and resets the fill to zero. Releasing early therefore opens nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SettingButton : MonoBehaviour
{
    public GameManager gM;
    public bool openSettingBoardFlag;
    public Image parentGateCircleImage;
    /// <summary>
    /// Holds the running fill tween so that OnMouseUp can kill it.
    /// </summary>
    Tween parentGateCircleTween;
    public GameObject parentGateCircleGameObject;

    // Start is called before the first frame update
    void Start()
    {
        // The fill circle stays hidden until a press starts.
        parentGateCircleGameObject.SetActive(false);
    }

    // ボタン（機器）長押してるかどうか
    private void OnMouseDown()
    {
        // 設定ボードが開いている場合、何もしない
        if (gM.settingBoardOpenFlag || gM.rankingBoardOpenFlag)
        {
            return;
        }

        // 子孫を使用する
        parentGateCircleGameObject.SetActive(true);

        // 2.5秒長押しすると、parentGatecircleImage.fillAmountが1になって、ボードが開くようにしたいので、ここでDOTweenを使います。
        parentGateCircleTween = DOTween.To(() => parentGateCircleImage.fillAmount, fill => parentGateCircleImage.fillAmount = fill, 1f, 2.5f)
                               .OnComplete(() =>
                               {
                                   // Reached only if the tween runs its full 2.5 seconds without
                                   // OnMouseUp killing it.
                                   openSettingBoardFlag = true;

                                   // 子孫を使用しない
                                   parentGateCircleGameObject.SetActive(false);
                               });
    }

    // ボタン（機器）離したとき
    private void OnMouseUp()
    {
        // フィルターをKillする。厳密に、KillするとDOTween.To()の fill,1f,2.5fが破棄してしまい、FillterがOnCompleteで設定した時間orスケールに到達できなくなる。
        parentGateCircleTween.Kill(false);

        // 子孫を使用しない
        parentGateCircleGameObject.SetActive(false);

        // fillAmountを０にする。
        parentGateCircleImage.fillAmount = 0f;
    }

    public bool CheckTap()
    {
        return openSettingBoardFlag;
    }

    public void SetFalseFlag()
    {
        openSettingBoardFlag = false;
    }
}
