/*
 * Shows a highlight circle over one of two fixed spots, choosing left or right by matching a house
 * object's name against an animal's body sprite name, then pulses it in two chained yoyo scale
 * stages before fading it out and hiding it. Start hides it, FirstPrompt resets and shows it each
 * time, and Stop fades it out. Tapped hides it at once with no fade.
 */
using UnityEngine;
using DG.Tweening;

public class PromptCircle : MonoBehaviour
{
    public GameObject promptCircleGameObject;
    public Vector2 leftLocale;
    public Vector2 rightLocale;
    public float firstScaleX;
    public float firstScaleY;
    public float firstScaleTime;
    public float secondScaleX;
    public float secondScaleY;
    public float secondScaleTime;
    public float fadeColorTime;
    public int loopCount;
    public Ease firstEase;
    public Ease secondEase;

    public void Start()
    {
        promptCircleGameObject.SetActive(false);
    }

    public void FirstPrompt(GameObject correctHouse, GameObject correctAnimal)
    {
        // Stop leaves the sprite fully transparent and the pulses may leave it scaled, so scale
        // and alpha are restored before each showing.
        promptCircleGameObject.transform.localScale = new Vector2(1, 1);
        promptCircleGameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        promptCircleGameObject.SetActive(true);

        string houseName = correctHouse.name;
        string animalSpriteName = correctAnimal.transform.Find("bodyObj").GetComponent<SpriteRenderer>().sprite.name;

        // Example: house "LORRETROHouse" becomes "KENTO", which matches sprite "KENTObody" once
        // "body" is stripped, so the circle goes to leftLocale; any mismatch picks rightLocale.
        if (houseName.Replace("House", string.Empty).Replace("LORRETRO", "KENTO").Replace("ALSARO", "MAO") == animalSpriteName.Replace("body", string.Empty))
        {
            promptCircleGameObject.transform.position = leftLocale;
        }
        else
        {
            promptCircleGameObject.transform.position = rightLocale;
        }

        // The second pulse starts only when the first completes. A loopCount of -1 loops forever
        // in DOTween, so OnComplete and Stop would never run.
        promptCircleGameObject.transform.DOScale(new Vector2(firstScaleX, firstScaleY), firstScaleTime).SetLoops(loopCount, LoopType.Yoyo).SetEase(firstEase).OnComplete(() =>
        {
            promptCircleGameObject.transform.DOScale(new Vector2(secondScaleX, secondScaleY), secondScaleTime).SetLoops(loopCount, LoopType.Yoyo).SetEase(secondEase).OnComplete(() =>
             {
                 Stop();
             });
        });
    }

    public void Stop()
    {
        // Passing false kills the running scale tweens where they are instead of jumping them to
        // their end values, so the fade starts at the current size.
        promptCircleGameObject.transform.DOKill(false);
        promptCircleGameObject.GetComponent<SpriteRenderer>().DOColor(new Color(1, 1, 1, 0), fadeColorTime).OnComplete(() =>
        {
            promptCircleGameObject.SetActive(false);
        });
    }

    public void Tapped()
    {
        promptCircleGameObject.SetActive(false);
    }
    
}
