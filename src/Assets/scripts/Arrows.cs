/*
 * Shows and animates up to five arrow objects according to a level string, and gives a tapped
 * arrow a short scale pulse. GameStart chooses which arrows are active for "level1", "level2" or
 * "level3", then places and rotates them and starts an endless up-and-down bob on each one.
 * tapAction plays a two-leg scale tween on one arrow chosen by name. Stop kills every tween on all
 * five arrow transforms. Each GameStart call adds new looping tweens without removing old ones, so
 * Stop should run before GameStart is called again.
 */
using UnityEngine;
using DG.Tweening;

public class Arrows : MonoBehaviour
{
    public GameObject leftArrowGameObject;
    public GameObject centerLeftArrowGameObject;
    public GameObject centerArrowGameObject;
    public GameObject centerRightArrowGameObject;
    public GameObject rightArrowGameObject;
    public bool arrowMoveFlag = false;
    public Vector2 arrowScaleSize;
    /// <summary>
    /// Duration of one leg of the bob; a yoyo loop spends this long going up and the same time
    /// coming back down.
    /// </summary>
    public float arrowMoveTime;
    /// <summary>
    /// Target scale for the tap pulse; the yoyo returns the arrow to whatever scale it had when the
    /// tween started.
    /// </summary>
    public Vector2 tapArrowScaleSize;
    public float tapArrowScaleTime;

    /// <summary>
    /// Any string other than the three level names matches no branch, so arrows keep their previous
    /// active state, position and tweens.
    /// </summary>
    public void GameStart(string selectLevel)
    {
        if (selectLevel == "level1")
        {
            leftArrowGameObject.SetActive(true);
            centerLeftArrowGameObject.SetActive(false);
            centerArrowGameObject.SetActive(false);
            centerRightArrowGameObject.SetActive(false);
            rightArrowGameObject.SetActive(true);
            // Position and rotation are set before the tween is built, because the tween target is
            // computed from this new position.
            leftArrowGameObject.transform.localPosition = new Vector2(-2.35f, -1.8f);
            leftArrowGameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
            // The target keeps x and raises y by 0.03, so a y of -1.8 rises to -1.77. SetLoops(-1,
            // Yoyo) then moves it back and forth forever.
            leftArrowGameObject.transform.DOMove(new Vector2(leftArrowGameObject.transform.localPosition.x, leftArrowGameObject.transform.localPosition.y + 0.03f), arrowMoveTime).SetLoops(-1, LoopType.Yoyo);
            rightArrowGameObject.transform.localPosition = new Vector2(2.35f, -1.8f);
            // A -180 degree turn about Y mirrors the right arrow, so it faces the opposite way
            // from the left one.
            rightArrowGameObject.transform.rotation = Quaternion.Euler(0, -180, 0);
            rightArrowGameObject.transform.DOMove(new Vector2(rightArrowGameObject.transform.localPosition.x, rightArrowGameObject.transform.localPosition.y + 0.03f), arrowMoveTime).SetLoops(-1, LoopType.Yoyo);
        }
        else if (selectLevel == "level2")
        {
            leftArrowGameObject.SetActive(true);
            centerLeftArrowGameObject.SetActive(false);
            centerArrowGameObject.SetActive(true);
            centerRightArrowGameObject.SetActive(false);
            rightArrowGameObject.SetActive(true);
            leftArrowGameObject.transform.localPosition = new Vector2(-2.35f, -1.8f);
            leftArrowGameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
            // Level 2 uses a larger bob of 0.04 for all three visible arrows.
            leftArrowGameObject.transform.DOMove(new Vector2(leftArrowGameObject.transform.localPosition.x, leftArrowGameObject.transform.localPosition.y + 0.04f), arrowMoveTime).SetLoops(-1, LoopType.Yoyo);
            centerArrowGameObject.transform.localPosition = new Vector2(-0.02f, -0.2f);
            // A -90 degree turn about Z rotates the center arrow a quarter turn clockwise.
            centerArrowGameObject.transform.rotation = Quaternion.Euler(0, 0, -90);
            centerArrowGameObject.transform.DOMove(new Vector2(centerArrowGameObject.transform.localPosition.x, centerArrowGameObject.transform.localPosition.y + 0.04f), arrowMoveTime).SetLoops(-1, LoopType.Yoyo);
            rightArrowGameObject.transform.localPosition = new Vector2(2.35f, -1.8f);
            rightArrowGameObject.transform.rotation = Quaternion.Euler(0, -180, 0);
            rightArrowGameObject.transform.DOMove(new Vector2(rightArrowGameObject.transform.localPosition.x, rightArrowGameObject.transform.localPosition.y + 0.04f), arrowMoveTime).SetLoops(-1, LoopType.Yoyo);
        }
        else if (selectLevel == "level3")
        {
            leftArrowGameObject.SetActive(true);
            centerLeftArrowGameObject.SetActive(true);
            centerArrowGameObject.SetActive(false);
            centerRightArrowGameObject.SetActive(true);
            rightArrowGameObject.SetActive(true);
            // Level 3 sets four arrows in a row at y -0.5, all turned -90 about Z, with the center
            // arrow hidden. The outer arrows move out to x ±5.7.
            leftArrowGameObject.transform.localPosition = new Vector2(-5.7f, -0.5f);
            leftArrowGameObject.transform.rotation = Quaternion.Euler(0, 0, -90);
            leftArrowGameObject.transform.DOMove(new Vector2(leftArrowGameObject.transform.localPosition.x, leftArrowGameObject.transform.localPosition.y + 0.04f), arrowMoveTime).SetLoops(-1, LoopType.Yoyo);
            centerLeftArrowGameObject.transform.localPosition = new Vector2(-2.25f, -0.5f);
            centerLeftArrowGameObject.transform.rotation = Quaternion.Euler(0, 0, -90);
            centerLeftArrowGameObject.transform.DOMove(new Vector2(centerLeftArrowGameObject.transform.localPosition.x, centerLeftArrowGameObject.transform.localPosition.y + 0.04f), arrowMoveTime).SetLoops(-1, LoopType.Yoyo);
            centerRightArrowGameObject.transform.localPosition = new Vector2(2.05f, -0.5f);
            centerRightArrowGameObject.transform.rotation = Quaternion.Euler(0, 0, -90);
            centerRightArrowGameObject.transform.DOMove(new Vector2(centerRightArrowGameObject.transform.localPosition.x, centerRightArrowGameObject.transform.localPosition.y + 0.04f), arrowMoveTime).SetLoops(-1, LoopType.Yoyo);
            rightArrowGameObject.transform.localPosition = new Vector2(5.7f, -0.5f);
            rightArrowGameObject.transform.rotation = Quaternion.Euler(0, 0, -90);
            rightArrowGameObject.transform.DOMove(new Vector2(rightArrowGameObject.transform.localPosition.x, rightArrowGameObject.transform.localPosition.y + 0.04f), arrowMoveTime).SetLoops(-1, LoopType.Yoyo);
        }
    }

    /// <summary>
    /// Only the five exact names "left", "centerLeft", "center", "centerRight" and "right" match;
    /// any other value does nothing. Two yoyo loops grow the arrow and then shrink it back, for a
    /// total of 2 × tapArrowScaleTime.
    /// </summary>
    public void tapAction(string tappedArrow)
    {
        if (tappedArrow == "left")
        {
            leftArrowGameObject.transform.DOScale(tapArrowScaleSize, tapArrowScaleTime).SetLoops(2, LoopType.Yoyo);
        }
        else if (tappedArrow == "centerLeft")
        {
            centerLeftArrowGameObject.transform.DOScale(tapArrowScaleSize, tapArrowScaleTime).SetLoops(2, LoopType.Yoyo);
        }
        else if (tappedArrow == "center")
        {
            centerArrowGameObject.transform.DOScale(tapArrowScaleSize, tapArrowScaleTime).SetLoops(2, LoopType.Yoyo);
        }
        else if (tappedArrow == "centerRight")
        {
            centerRightArrowGameObject.transform.DOScale(tapArrowScaleSize, tapArrowScaleTime).SetLoops(2, LoopType.Yoyo);
        }
        else if (tappedArrow == "right")
        {
            rightArrowGameObject.transform.DOScale(tapArrowScaleSize, tapArrowScaleTime).SetLoops(2, LoopType.Yoyo);
        }
    }

    /// <summary>
    /// DOKill removes both the bob and the scale tweens, including those on hidden arrows. Arrows
    /// stay wherever they were mid-motion and are not reset.
    /// </summary>
    public void Stop()
    {
        leftArrowGameObject.transform.DOKill();
        centerLeftArrowGameObject.transform.DOKill();
        centerArrowGameObject.transform.DOKill();
        centerRightArrowGameObject.transform.DOKill();
        rightArrowGameObject.transform.DOKill();
    }
}
