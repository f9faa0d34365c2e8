/*
 * Tweens the animals object held in a field from a start to an end local position with a set time
 * and ease; the reset kills that tween and returns the object to the start.
 */
using UnityEngine;
using DG.Tweening;

public class FinishAnimals : MonoBehaviour
{
  public GameObject finishAnimalsGameObject;
  public Vector3 finishAnimalsStartPosition;
  public Vector3 finishAnimalsEndPosition;
  public float finishAnimalsMoveTime;
  public Ease finishAnimalsEase;

  /// <summary>
  /// 動物たちが下からジャンプして出てくる
  /// </summary>
  public void Move()
  {
    this.finishAnimalsGameObject.transform.localPosition = this.finishAnimalsStartPosition;
    this.finishAnimalsGameObject.transform
      .DOLocalMove(this.finishAnimalsEndPosition, this.finishAnimalsMoveTime)
      .SetEase(this.finishAnimalsEase);
  }

  public void MoveStartPosition()
  {
    this.finishAnimalsGameObject.transform.DOKill(false);
    this.finishAnimalsGameObject.transform.localPosition = this.finishAnimalsStartPosition;
  }
}
