/*
 * Builds and animates a character from nine body-part objects. On Start it picks the sprite list
 * that matches animalType and gives each part its sprite by index. It then starts endless yoyo
 * tweens: the head, ears, tail and arms rotate about z, and the two legs bob up and down. The
 * sprite lists and bodyObj share one index order, 0 to 8, so every list must hold nine entries.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class CharacterManager : MonoBehaviour
{
  public enum AnimalType
  {
    LORRETRO,
    ALSARO,
    GARDEZO,
    LIE
  }
  public Ease ease;
  public AnimalType animalType = AnimalType.LORRETRO;


  /// <summary>
  /// Each list starts with nine null slots to be filled in the inspector, and entry i must be the
  /// sprite for bodyObj[i].
  /// </summary>
  public List<Sprite> bodyLORRETROImg = new List<Sprite>(new Sprite[partsNum]);
  public List<Sprite> bodyALSAROImg = new List<Sprite>(new Sprite[partsNum]);
  public List<Sprite> bodyLIEImg = new List<Sprite>(new Sprite[partsNum]);
  public List<Sprite> bodyGARDEZOImg = new List<Sprite>(new Sprite[partsNum]);

  public List<GameObject> bodyObj = new List<GameObject>(new GameObject[partsNum]);

  private const int partsNum = 9;

  private void SetImg()
  {
    if (animalType == AnimalType.LORRETRO)
    {
      for (int i = 0; i < partsNum; i++)
      {
        SetSprite(bodyObj[i], bodyLORRETROImg[i]);
      }
    }
    else if (animalType == AnimalType.ALSARO)
    {
      for (int i = 0; i < partsNum; i++)
      {
        SetSprite(bodyObj[i], this.bodyALSAROImg[i]);
      }
    }
    else if (animalType == AnimalType.LIE)
    {
      for (int i = 0; i < partsNum; i++)
      {
        SetSprite(bodyObj[i], this.bodyLIEImg[i]);
      }
    }
    else if (animalType == AnimalType.GARDEZO)
    {
      for (int i = 0; i < partsNum; i++)
      {
        SetSprite(bodyObj[i], this.bodyGARDEZOImg[i]);
      }
    }
  }

  /// <summary>
  /// Places part posNum at (x, y) and part posNum + 1 at (-x, y), mirrored about world x = 0. For
  /// example, posNum 2, x 1.5 and y 0 put the parts at (1.5, 0) and (-1.5, 0). posNum + 1 must be
  /// below the list count.
  /// </summary>
  private void SetBodyOffsets(int posNum, float x, float y)
  {
    bodyObj[posNum].transform.position = new Vector2(x, y);
    bodyObj[posNum + 1].transform.position = new Vector2(-x, y);
  }

  private void SetSprite(GameObject go, Sprite sprite)
  {
    go.GetComponent<SpriteRenderer>().sprite = sprite;
  }

  void Start()
  {
    this.SetImg();
    this.MoveArms(5, 1.0f, Ease.InOutSine);
    this.MoveHead(5, 1.0f, Ease.InOutSine);
    this.MoveEar(10, 1.0f, Ease.InOutSine);
    this.MoveTail(5, 0.5f, Ease.InOutSine);
    this.MoveLegs(0.2f, 0.5f, Ease.InOutSine);
  }

  void MoveHead(float rotation, float time, Ease easeType)
  {
    bodyObj[1].gameObject.transform.DORotate(new Vector3(0, 0, rotation), time)
                  .SetEase(easeType)
                  .SetLoops(-1, LoopType.Yoyo);
  }

  /// <summary>
  /// Ears 2 and 3 turn to opposite angles, so rotation 10 gives +10 and -10 degrees and the pair
  /// swings as a mirror image. Arms 5 and 6 work the same way.
  /// </summary>
  void MoveEar(float rotation, float time, Ease easeType)
  {
    bodyObj[2].gameObject.transform.DORotate(new Vector3(0, 0, rotation), time)
                  .SetEase(easeType)
                  .SetLoops(-1, LoopType.Yoyo);
    bodyObj[3].gameObject.transform.DORotate(new Vector3(0, 0, -rotation), time)
                  .SetEase(easeType)
                  .SetLoops(-1, LoopType.Yoyo);
  }

  void MoveTail(float rotation, float time, Ease easeType)
  {
    bodyObj[4].gameObject.transform.DORotate(new Vector3(0, 0, rotation), time)
                  .SetEase(easeType)
                  .SetLoops(-1, LoopType.Yoyo);
  }

  void MoveArms(float rotation, float time, Ease easeType)
  {
    bodyObj[5].gameObject.transform.DORotate(new Vector3(0, 0, rotation), time)
                  .SetEase(easeType)
                  .SetLoops(-1, LoopType.Yoyo);
    bodyObj[6].gameObject.transform.DORotate(new Vector3(0, 0, -rotation), time)
                  .SetEase(easeType)
                  .SetLoops(-1, LoopType.Yoyo);
  }

  /// <summary>
  /// Both legs rise by distance from where they stand and then come back. Leg 7 first waits one
  /// tween duration, so with time 0.5 it starts rising as leg 8 starts falling, and the legs
  /// alternate.
  /// </summary>
  void MoveLegs(float distance, float time, Ease easeType)
  {
    bodyObj[7].gameObject.transform.DOLocalMove(new Vector3(0, distance, 0), time, false)
                  .SetRelative()
                  .SetEase(easeType)
                  .SetLoops(-1, LoopType.Yoyo)
                  .SetDelay(time);


    bodyObj[8].gameObject.transform.DOLocalMove(new Vector3(0, distance, 0), time, false)
                  .SetRelative()
                  .SetEase(easeType)
                  .SetLoops(-1, LoopType.Yoyo);
  }
}
