/*
 * Switches from the setting board to the credits board. The setting board shrinks to zero, and
 * only when that tween completes does the credits board scale up. Start hides the credits board
 * first.
 */
using UnityEngine;
using DG.Tweening;

public class CreditsButton : MonoBehaviour
{
    // 設定ボード
    public GameObject settingBoardGameObject;
    public GameObject creditsBoardGameObject;
    public float settingBoardCloseTime;
    public float creditsBoardOpenTime;
    public Ease creditsBoardOpenEase;
    public Ease settingBoardCloseEase;

    // Start is called before the first frame update
    public void Start()
    {
        // Starting the credits board at scale zero means OnClick's scale-up to 1 is what first
        // shows it.
        creditsBoardGameObject.transform.localScale = new Vector2(0f, 0f);
    }

    public void OnClick()
    {
        // 設定ボードを閉じる
        settingBoardGameObject.transform.DOScale(new Vector2(0f, 0f), settingBoardCloseTime).SetEase(settingBoardCloseEase).OnComplete(() =>
        {
            // Creditsボードを開く
            creditsBoardGameObject.transform.DOScale(new Vector2(1f, 1f), creditsBoardOpenTime).SetEase(creditsBoardOpenEase);
        });
    }
}
