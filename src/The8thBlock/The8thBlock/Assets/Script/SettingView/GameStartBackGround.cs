/*
 * Scrolls a background object endlessly. It moves from its start to (endX, 0) over time seconds at
 * constant speed, then restarts.
 */
using UnityEngine;
using DG.Tweening;

public class GameStartBackGround : MonoBehaviour
{
    public GameObject gameStartBackGround;
    public float endX;
    public float time;

    private void Start()
    {
        gameStartBackGround.transform
        .DOMove(new Vector2(endX, 0f), time, false)
        .SetLoops(-1)
        .SetEase(Ease.Linear);
    }
}
