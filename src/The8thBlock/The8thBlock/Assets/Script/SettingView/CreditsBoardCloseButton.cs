/*
 * Closes the credits board by tweening its scale to zero with DOTween. The setting board scales
 * back up to full size only after that tween completes, so the two boards never animate at the
 * same time.
 */
using UnityEngine;
using DG.Tweening;

public class CreditsBoardCloseButton : MonoBehaviour
{
    // 設定ボード
    public GameObject settingBoardGameObject;
    public GameObject creditsBoardGameObject;
    public float settingBoardOpenTime;
    public float creditsBoardCloseTime;
    public Ease settingBoardOpenEase;
    public Ease creditsBoardCloseEase;

    public void OnClick()
    {
        // Creditsボードを閉じる
        creditsBoardGameObject.transform.DOScale(new Vector2(0f, 0f), creditsBoardCloseTime).SetEase(creditsBoardCloseEase).OnComplete(() =>
        {
            // 設定ボードを開く
            settingBoardGameObject.transform.DOScale(new Vector2(1f, 1f), settingBoardOpenTime).SetEase(settingBoardOpenEase);
        });
    }
}
