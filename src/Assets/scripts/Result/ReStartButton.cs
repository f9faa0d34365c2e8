/*
 * Records a restart tap as a flag that a caller polls with CheckButtonTap and clears with
 * SetFalseFlag, and pulses the button body's scale without end until Initialize stops it and
 * restores unit scale.
 */
using UnityEngine;
using DG.Tweening;

public class ReStartButton : MonoBehaviour
{
  public GameObject reStartButtonBodyGameObject;
  public bool reStartButtonFlag = false;

  public Ease reStartButtonEase;
  public float reStartButtonEaseTime;
  public float reStartButtonEaseScale;

  public bool CheckButtonTap()
  {
    return this.reStartButtonFlag;
  }

  public void SetFalseFlag()
  {
    this.reStartButtonFlag = false;
  }

  /// <summary>
  /// OnClick only raises the flag; it stays true across frames until SetFalseFlag, so a poller
  /// keeps seeing the same tap until it clears it.
  /// </summary>
  public void OnClick()
  {
    this.reStartButtonFlag = true;
  }

  public void ButtonScaling()
  {
    this.reStartButtonBodyGameObject.transform
      .DOScale(new Vector2(this.reStartButtonEaseScale, this.reStartButtonEaseScale), this.reStartButtonEaseTime)
      .SetLoops(-1, LoopType.Yoyo)
      .SetEase(reStartButtonEase);
  }

  /// <summary>
  /// スケーリングを止めて、次の終了画面のためにボタンの大きさを戻す
  /// </summary>
  public void Initialize()
  {
    this.reStartButtonBodyGameObject.transform.DOKill(false);
    this.reStartButtonBodyGameObject.transform.localScale = new Vector3(1f, 1f, 1f);
  }
}
