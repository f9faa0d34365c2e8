/*
 * Drives the score object through two moves on the finish screen: from a start position down to
 * the center, then from wherever it stands to the left position, each with its own time and ease.
 * Only MoveTopToBottom places the object at its start before moving; MoveCenterToLeft sets no
 * start and tweens from the object's current place. MoveStartPosition kills any running move and
 * puts the object back at the start.
 */
using UnityEngine;
using DG.Tweening;

public class FinishScore : MonoBehaviour
{
  public Vector3 finishScoreStartPosition;
  public Vector3 finishScoreCenterPosition;
  public Vector3 finishScoreLeftPosition;
  public float finishScoreTopToBottomTime;
  public float finishScoreCenterToLeftTime;
  public Ease finishScoreTopToBottomEase;
  public Ease finishScoreCenterToLeftEase;

  /// <summary>
  /// スコアを上から画面中央へ下ろす
  /// </summary>
  public void MoveTopToBottom(GameObject finishScoreGameObject)
  {
    finishScoreGameObject.transform.localPosition = this.finishScoreStartPosition;
    finishScoreGameObject.transform
      .DOLocalMove(this.finishScoreCenterPosition, this.finishScoreTopToBottomTime)
      .SetEase(this.finishScoreTopToBottomEase);
  }

  /// <summary>
  /// 右に出るランキングのために、スコアを中央から左へ寄せる
  /// </summary>
  public void MoveCenterToLeft(GameObject finishScoreGameObject)
  {
    finishScoreGameObject.transform
      .DOLocalMove(this.finishScoreLeftPosition, this.finishScoreCenterToLeftTime)
      .SetEase(this.finishScoreCenterToLeftEase);
  }

  public void MoveStartPosition(GameObject finishScoreGameObject)
  {
    finishScoreGameObject.transform.DOKill(false);
    finishScoreGameObject.transform.localPosition = this.finishScoreStartPosition;
  }
}
