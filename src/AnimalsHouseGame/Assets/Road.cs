/*
 * Swaps the road sprite for "level1", "level2" or "level3"; any other level string leaves the
 * current sprite in place.
 */
using UnityEngine;

public class Road : MonoBehaviour
{
    public Sprite roadStage1;
    public Sprite roadStage2;
    public Sprite roadStage3;
    public GameObject roadGameObject;

    public void SetRoad(string stageLevel)
    {
        switch (stageLevel)
        {
            case "level1":
                roadGameObject.GetComponent<SpriteRenderer>().sprite = roadStage1;
                break;
            case "level2":
                roadGameObject.GetComponent<SpriteRenderer>().sprite = roadStage2;
                break;
            case "level3":
                roadGameObject.GetComponent<SpriteRenderer>().sprite = roadStage3;
                break;
        }
    }
}
