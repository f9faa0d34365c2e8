/*
 * Hides the signboard on level2 and level3 and shows it otherwise, then turns it over
 * changeRotateTime to face the left animal: no rotation for "LORRETRO", 180 degrees about Y for
 * "ALSARO", and any other name keeps the current angle.
 */
using UnityEngine;
using DG.Tweening;

public class SignBoard : MonoBehaviour
{
    public GameObject signBoardGameObject;
    public float changeRotateTime;

    public void SetRotation(string LeftAnimal, string stageLevel)
    {
        if (stageLevel == "level2" || stageLevel == "level3")
        {
            signBoardGameObject.SetActive(false);

            return;
        }
        signBoardGameObject.SetActive(true);

        if (LeftAnimal ==  "LORRETRO")
        {
            signBoardGameObject.transform.DORotate(new Vector3(0, 0, 0), changeRotateTime);
        }
        else if (LeftAnimal == "ALSARO")
        {
            signBoardGameObject.transform.DORotate(new Vector3(0, 180, 0), changeRotateTime);
        }
    }
}
