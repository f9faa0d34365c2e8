/*
 * Tracks taps on the opening start button and makes the button pulse. OnClick raises a flag that a
 * caller polls with CheckButtonTap and must clear with SetFalseFlag, since nothing else lowers it.
 * ButtonScaling gives the button body and its shadow endless yoyo scale tweens with the same size,
 * time and ease, so the two pulse in step.
 */
using UnityEngine;
using DG.Tweening;

public class OpeningStartButton : MonoBehaviour
{
  public GameObject openingStartButtonBodyGameObject;
  public GameObject openingStartButtonShadowGameObject;
  public bool openingStartButtonFlag = false;

  public Ease openingStartButtonEase;
  public float openingStartButtonEaseTime;
  public float openingStartButtonEaseScale;

  public bool CheckButtonTap()
  {
    return this.openingStartButtonFlag;
  }

  public void SetFalseFlag()
  {
    this.openingStartButtonFlag = false;
  }

  public void OnClick()
  {
    this.openingStartButtonFlag = true;
  }

  public void ButtonScaling()
  {
    // 見た目上の当たり判定があるメインオブジェクトと
    // 触れている雰囲気を出す影オブジェクトのスケールをアニメーションさせる
    this.openingStartButtonBodyGameObject.transform
      .DOScale(new Vector2(this.openingStartButtonEaseScale, this.openingStartButtonEaseScale), this.openingStartButtonEaseTime)
      .SetLoops(-1, LoopType.Yoyo)
      .SetEase(openingStartButtonEase);

    this.openingStartButtonShadowGameObject.transform
        .DOScale(new Vector2(this.openingStartButtonEaseScale, this.openingStartButtonEaseScale), this.openingStartButtonEaseTime)
        .SetLoops(-1, LoopType.Yoyo)
        .SetEase(openingStartButtonEase);
  }
}
