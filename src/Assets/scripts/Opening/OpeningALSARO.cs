/*
 * Pulses a mark object on the opening screen. Move resets it to a fixed starting scale and loops a
 * scale tween toward the target forever, and Stop kills it without completing it.
 */
using UnityEngine;
using DG.Tweening;

public class OpeningALSARO : MonoBehaviour
{
  public GameObject openingALSAROMarkGameObject;
  public Vector3 openingALSAROMarkScale;
  public Vector3 openinfALSAROHandFirstScale;
  public float openingALSAROMarkScaleTime;

  public void Move()
  {
    // Resetting first means every Move starts the pulse from the same size, wherever an earlier
    // Stop left it.
    this.openingALSAROMarkGameObject.transform.localScale = openinfALSAROHandFirstScale;
    this.openingALSAROMarkGameObject.transform
      .DOScale(this.openingALSAROMarkScale, this.openingALSAROMarkScaleTime)
      .SetLoops(-1, LoopType.Yoyo);
  }

  public void Stop()
  {
    this.openingALSAROMarkGameObject.transform.DOKill(false);
  }
}
