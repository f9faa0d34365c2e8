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
  }

  public void Stop()
  {
  }
}
