/*
 * Swings two light objects passed in toward their own set Euler angles and back without end, both
 * with one time and ease, and stops them by killing their tweens and setting each to the identity
 * local rotation.
 */
using UnityEngine;
using DG.Tweening;

public class FinishLight : MonoBehaviour
{
  public Vector3 finishLight0Rotate;
  public Vector3 finishLight1Rotate;
  public float finishLightRotateTime;
  public Ease finishLightEase;

  /// <summary>
  /// 2つのライトをスコアの上で左右に振る
  /// </summary>
  public void Move(GameObject finishLight0GameObject, GameObject finishLight1GameObject)
  {
    // A loop count of -1 with Yoyo never completes, so only the reset's DOKill ends the swing.
    finishLight0GameObject.transform
      .DORotate(this.finishLight0Rotate, this.finishLightRotateTime)
      .SetEase(this.finishLightEase)
      .SetLoops(-1, LoopType.Yoyo);
    finishLight1GameObject.transform
      .DORotate(this.finishLight1Rotate, this.finishLightRotateTime)
      .SetEase(this.finishLightEase)
      .SetLoops(-1, LoopType.Yoyo);
  }

  public void MoveStartPosition(GameObject finishLight0GameObject, GameObject finishLight1GameObject)
  {
    finishLight0GameObject.transform.DOKill(false);
    finishLight1GameObject.transform.DOKill(false);
    finishLight0GameObject.transform.localRotation = Quaternion.identity;
    finishLight1GameObject.transform.localRotation = Quaternion.identity;
  }
}
