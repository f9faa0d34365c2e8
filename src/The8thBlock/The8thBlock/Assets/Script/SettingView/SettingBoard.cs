/*
 * Animates the setting board in two stages. For opening, a background layer fades in through its
 * CanvasGroup, then the inner board scales up; closing runs the reverse. Start sets both objects
 * to scale zero and the background alpha to zero. CloseBoard restores exactly that state after its
 * tweens finish, so each OpenBoard begins from the same hidden state. OpenBoard snaps the
 * background's scale to 1 before fading, since only its alpha is animated. Both methods chain
 * tweens through OnComplete, so each stage waits for the one before.
 */
using UnityEngine;
using DG.Tweening;

public class SettingBoard : MonoBehaviour
{
    // 設定ボード
    public GameObject settingBackGroundBoardGameObject;
    public GameObject settingBoardGameObject;
    /// <summary>
    /// Durations in seconds for the background's fade in and fade out.
    /// </summary>
    public float settingBackGroundBoardOpenTime;
    public float settingBackGroundBoardCloseTime;

    /// <summary>
    /// Durations in seconds for the inner board's scale tweens.
    /// </summary>
    public float settingBoardOpenTime;
    public float settingBoardCloseTime;

    public Ease settingBackGroundBoardOpenEase;
    public Ease settingBackGroundBoardCloseEase;
    public Ease settingBoardOpenEase;
    public Ease settingBoardCloseEase;

    // Start is called before the first frame update
    void Start()
    {
        // ボードスケール初期化
        settingBackGroundBoardGameObject.transform.localScale = new Vector2(0f, 0f);
        settingBoardGameObject.transform.localScale = new Vector2(0f, 0f);
        // The background object needs a CanvasGroup, because its visibility is driven by alpha
        // rather than scale.
        settingBackGroundBoardGameObject.GetComponent<CanvasGroup>().alpha = 0f;
    }

    // ボード開く（背景→内側ボード）
    public void OpenBoard()
    {
        // インスペクターでスケール設定できなくなる
        settingBackGroundBoardGameObject.transform.localScale = new Vector2(1f, 1f);
        // ボード背景開く
        settingBackGroundBoardGameObject.GetComponent<CanvasGroup>().DOFade(1f, settingBackGroundBoardOpenTime)
                                                                    .OnComplete(() =>
                                                                    {
                                                                        // ボード開く
                                                                        settingBoardGameObject.transform.DOScale(new Vector2(1f, 1f), settingBoardOpenTime).SetEase(settingBoardOpenEase);
                                                                    });
    }

    // ボード閉じる（内側ボード→背景）
    public void CloseBoard()
    {
        // The inner board shrinks first. The background fade starts only once that scale reaches
        // zero.
        settingBoardGameObject.transform.DOScale(new Vector2(0f, 0f), settingBoardCloseTime).SetEase(settingBoardCloseEase).OnComplete(() =>
        {
            settingBackGroundBoardGameObject.GetComponent<CanvasGroup>().DOFade(0f, settingBackGroundBoardCloseTime)
                                                                        .OnComplete(() =>
                                                                        {
                                                                            // ボードスケール初期化
                                                                            settingBackGroundBoardGameObject.transform.localScale = new Vector2(0f, 0f);
                                                                            // These are the values Start sets, so the next
                                                                            // OpenBoard behaves like the first one.
                                                                            settingBackGroundBoardGameObject.GetComponent<CanvasGroup>().alpha = 0f;
                                                                            settingBoardGameObject.transform.localScale = new Vector2(0f, 0f);
                                                                        });
        });
    }


}
