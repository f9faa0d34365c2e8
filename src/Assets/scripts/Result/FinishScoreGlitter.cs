/*
 * Blinks the glitter object by fading its CanvasGroup alpha to zero and back without end, and
 * stops the blink by killing that fade and restoring full alpha.
 */
using UnityEngine;
using DG.Tweening;

public class FinishScoreGlitter : MonoBehaviour
{
  public GameObject finishScoreGlitterGameObject;
  public float finishScoreGlitterFadeTime;

  /// <summary>
  /// スコアの周りのキラキラを点滅させる
  /// </summary>
  public void Move()
  {
    this.finishScoreGlitterGameObject.GetComponent<CanvasGroup>()
      .DOFade(0f, this.finishScoreGlitterFadeTime)
      .SetLoops(-1, LoopType.Yoyo);
  }

  public void MoveStartPosition()
  {
    this.finishScoreGlitterGameObject.GetComponent<CanvasGroup>().DOKill(false);
    this.finishScoreGlitterGameObject.GetComponent<CanvasGroup>().alpha = 1f;
  }
}
