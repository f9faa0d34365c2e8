/*
 * Slides a given curtain object from a start to a closed local position with a set time and ease;
 * the reset kills its tweens and snaps it back to the start.
 */
using UnityEngine;
using DG.Tweening;

public class Curtain : MonoBehaviour
{
  public Vector3 curtainStartPosition;
  public Vector3 curtainClosedPosition;
  public float curtainMoveTime;
  public Ease curtainEase;

  /// <summary>
  /// 上からカーテンを下ろしてゲーム画面を覆う（GameFinishの1.1秒以内に）
  /// </summary>
  public void Move(GameObject curtainGameObject)
  {
    curtainGameObject.transform.localPosition = this.curtainStartPosition;
    curtainGameObject.transform
      .DOLocalMove(this.curtainClosedPosition, this.curtainMoveTime)
      .SetEase(this.curtainEase);
  }

  public void MoveStartPosition(GameObject curtainGameObject)
  {
    // Killing first stops a running move from dragging the curtain off the start position on later
    // frames.
    curtainGameObject.transform.DOKill(false);
    curtainGameObject.transform.localPosition = this.curtainStartPosition;
  }
}
