/*
 * Swings a hand object on the opening screen. Move snaps it to a fixed starting rotation, then
 * tweens it endlessly back and forth to a target Euler angle with the chosen ease. Stop kills the
 * tween mid-swing, leaving the hand at its current angle.
 */
using UnityEngine;
using DG.Tweening;

public class OpeningLORRETRO : MonoBehaviour
{
  public GameObject openingLORRETROHandGameObject;
  public Quaternion openinfLORRETROHandFirstRotate;
  public Vector3 openingLORRETROHandRotate;
  public float openingLORRETROHandRotateTime;
  public Ease openingLORRETROHandEase;

  /// <summary>
  /// 手を初期の傾きに戻してから、指定の角度との間を往復させる
  /// </summary>
  public void Move()
  {
    this.openingLORRETROHandGameObject.transform.localRotation = openinfLORRETROHandFirstRotate;
    this.openingLORRETROHandGameObject.transform
      .DORotate(this.openingLORRETROHandRotate, this.openingLORRETROHandRotateTime)
      .SetEase(this.openingLORRETROHandEase)
      .SetLoops(-1, LoopType.Yoyo);
  }

  public void Stop()
  {
    this.openingLORRETROHandGameObject.transform.DOKill(false);
  }
}
