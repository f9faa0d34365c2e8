/*
 * Shows and hides a ranking panel in two stages with DOTween. Opening fades in a backdrop's
 * CanvasGroup, then scales the board up. Closing runs in reverse: it shrinks the board, fades the
 * backdrop, then collapses the backdrop.
 */
using DG.Tweening;
using UnityEngine;

public class RankingBoard : MonoBehaviour {

    public GameObject rankingBackGroundBoardGameObject;
    public GameObject rankingBoardGameObject;
    /// <summary>
    /// Tween durations in seconds. The stages run one after another, so opening takes the
    /// background time plus the board time.
    /// </summary>
    public float rankingBackGroundBoardOpenTime;
    public float rankingBackGroundBoardCloseTime;
    public float rankingBoardOpenTime;
    public float rankingBoardCloseTime;
    public Ease rankingBackGroundBoardOpenEase;
    public Ease rankingBackGroundBoardCloseEase;
    public Ease rankingBoardOpenEase;
    public Ease rankingBoardCloseEase;

    void Start() {
        rankingBackGroundBoardGameObject.transform.localScale = new Vector2(0f, 0f);
        rankingBoardGameObject.transform.localScale = new Vector2(0f, 0f);
    }

    public void OpenBoard() {
        // The backdrop is restored to full scale before the fade starts, so the fade is what makes
        // it appear.
        rankingBackGroundBoardGameObject.transform.localScale = new Vector2(1f, 1f);
        rankingBackGroundBoardGameObject.GetComponent<CanvasGroup>().DOFade(1f, rankingBackGroundBoardOpenTime).OnComplete(() => {
            rankingBoardGameObject.transform.DOScale(new Vector2(1f, 1f), rankingBoardOpenTime).SetEase(rankingBoardOpenEase); ;
        });
    }

    public void CloseBoard() {
        rankingBoardGameObject.transform.DOScale(new Vector2(0f, 0f), rankingBoardCloseTime).SetEase(rankingBoardCloseEase).OnComplete(() => {
            rankingBackGroundBoardGameObject.GetComponent<CanvasGroup>().DOFade(0f, rankingBackGroundBoardCloseTime).OnComplete(() => {
                // Zero scale restores the hidden state that Start sets, so the next OpenBoard
                // begins from the same point.
                rankingBackGroundBoardGameObject.transform.localScale = new Vector2(0f, 0f);
            }); ;
        });
    }
}
