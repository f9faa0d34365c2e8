/*
 * Builds and animates one stacked animal made of nine sprite parts, and handles a tap that judges
 * the next animal in the stack. SetImg dresses a given instance with one of four sprite sets and
 * per-kind local offsets, finding each part by the name of the matching bodyObj entry. Start then
 * loops tweens on this instance's head, ears, tail, arms and legs. TapAnimal advances
 * gM.swipeAnimalCount, looks up the next animal by its "Animal"+number name, and either flies it
 * off with a cry and score or tints, shakes and deletes it. MoveAnimalList then shifts the
 * following three animals up one slot.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class Animal : MonoBehaviour
{
    //前の動物
    GameObject bottomAnimalGameObject;

    //ease
    public Ease ease;

    //動物イメージ
    public List<Sprite> bodyLORRETROImg = new List<Sprite>() { null, null, null, null, null, null, null, null, null, };
    /// <summary>
    /// Every sprite list is indexed like bodyObj (0 body, 1 head, 2 right ear, 3 left ear, 4 tail,
    /// 5 right arm, 6 left arm, 7 right leg, 8 left leg), so all nine slots must be filled or the
    /// matching part gets a null sprite.
    /// </summary>
    public List<Sprite> bodyALSAROImg = new List<Sprite>() { null, null, null, null, null, null, null, null, null, };
    public List<Sprite> bodyLIEImg = new List<Sprite>() { null, null, null, null, null, null, null, null, null, };
    public List<Sprite> bodyDAIImg = new List<Sprite>() { null, null, null, null, null, null, null, null, null, };

    //パーツの配置
    const int partsNum = 9;

    //動物のパーツ
    public List<GameObject> bodyObj = new List<GameObject>() { null, null, null, null, null, null, null, null, null, };

    //クイズが動物の場合
    public void SetImg(Animal animal, string choicedAnimal)
    {
        //耳の角度初期化
        animal.transform.Find(bodyObj[1].name).transform.localRotation = Quaternion.Euler(new Vector3(0f,0f,-2f));

        // Each branch sets sprite and offset for all nine parts in index order; a string matching
        // no branch leaves only the rotation reset above applied, and the clone keeps whatever
        // sprites and positions it already had.
        if (choicedAnimal == "LORRETRO")
        {
            //体
            SetSprite(animal.transform.Find(bodyObj[0].name).gameObject, bodyLORRETROImg[0]);
            // Offsets are local to the animal root, with the body at the origin and every other
            // part placed around it.
            SetPos(animal, 0, new Vector3(0f, 0f, 0f));
            //頭
            SetSprite(animal.transform.Find(bodyObj[1].name).gameObject, bodyLORRETROImg[1]);
            SetPos(animal, 1, new Vector3(0f, 0.56f, 0f));
            //右耳
            SetSprite(animal.transform.Find(bodyObj[2].name).gameObject, bodyLORRETROImg[2]);
            SetPos(animal, 2, new Vector3(0.4f, 1.88f, 0f));
            //左耳
            SetSprite(animal.transform.Find(bodyObj[3].name).gameObject, bodyLORRETROImg[3]);
            SetPos(animal, 3, new Vector3(-0.4f, 1.88f, 0f));
            //しっぽ
            SetSprite(animal.transform.Find(bodyObj[4].name).gameObject, bodyLORRETROImg[4]);
            SetPos(animal, 4, new Vector3(0f, -0.4f, 0f));
            //右腕
            SetSprite(animal.transform.Find(bodyObj[5].name).gameObject, bodyLORRETROImg[5]);
            SetPos(animal, 5, new Vector3(0.2f, 0.42f, 0f));
            //左腕
            SetSprite(animal.transform.Find(bodyObj[6].name).gameObject, bodyLORRETROImg[6]);
            SetPos(animal, 6, new Vector3(-0.2f, 0.42f, 0f));
            //右足
            SetSprite(animal.transform.Find(bodyObj[7].name).gameObject, bodyLORRETROImg[7]);
            SetPos(animal, 7, new Vector3(0.252f, -0.4f, 0f));
            //左足
            SetSprite(animal.transform.Find(bodyObj[8].name).gameObject, bodyLORRETROImg[8]);
            SetPos(animal, 8, new Vector3(-0.259f, -0.4f, 0f));
        }
        else if (choicedAnimal == "ALSARO")
        {
            //体
            SetSprite(animal.transform.Find(bodyObj[0].name).gameObject, bodyALSAROImg[0]);
            SetPos(animal, 0, new Vector3(0f, 0f, 0f));
            //頭
            SetSprite(animal.transform.Find(bodyObj[1].name).gameObject, bodyALSAROImg[1]);
            SetPos(animal, 1, new Vector3(0f, 0.52f, 0f));
            //右耳
            SetSprite(animal.transform.Find(bodyObj[2].name).gameObject, bodyALSAROImg[2]);
            SetPos(animal, 2, new Vector3(0.5f, 1.42f, 0f));
            //左耳
            SetSprite(animal.transform.Find(bodyObj[3].name).gameObject, bodyALSAROImg[3]);
            SetPos(animal, 3, new Vector3(-0.6f, 1.4f, 0f));
            //しっぽ
            SetSprite(animal.transform.Find(bodyObj[4].name).gameObject, bodyALSAROImg[4]);
            SetPos(animal, 4, new Vector3(0f, -0.45f, 0f));
            //右腕
            SetSprite(animal.transform.Find(bodyObj[5].name).gameObject, bodyALSAROImg[5]);
            SetPos(animal, 5, new Vector3(0.2f, 0.4f, 0f));
            //左腕
            SetSprite(animal.transform.Find(bodyObj[6].name).gameObject, bodyALSAROImg[6]);
            SetPos(animal, 6, new Vector3(-0.2f, 0.4f, 0f));
            //右足
            SetSprite(animal.transform.Find(bodyObj[7].name).gameObject, bodyALSAROImg[7]);
            SetPos(animal, 7, new Vector3(0.23f, -0.335f, 0f));
            //左足
            SetSprite(animal.transform.Find(bodyObj[8].name).gameObject, bodyALSAROImg[8]);
            SetPos(animal, 8, new Vector3(-0.23f, -0.335f, 0f));
        }
        else if (choicedAnimal == "LIE")
        {
            //体
            SetSprite(animal.transform.Find(bodyObj[0].name).gameObject, bodyLIEImg[0]);
            SetPos(animal, 0, new Vector3(0f, 0f, 0f));
            //頭
            SetSprite(animal.transform.Find(bodyObj[1].name).gameObject, bodyLIEImg[1]);
            SetPos(animal, 1, new Vector3(0f, 1.16f, 0f));
            //右耳
            SetSprite(animal.transform.Find(bodyObj[2].name).gameObject, bodyLIEImg[2]);
            SetPos(animal, 2, new Vector3(0.4f, 2.05f, 0f));
            //左耳
            SetSprite(animal.transform.Find(bodyObj[3].name).gameObject, bodyLIEImg[3]);
            SetPos(animal, 3, new Vector3(-0.4f, 2.05f, 0f));
            //しっぽ
            SetSprite(animal.transform.Find(bodyObj[4].name).gameObject, bodyLIEImg[4]);
            SetPos(animal, 4, new Vector3(0f, -0.2f, 0f));
            //右腕
            SetSprite(animal.transform.Find(bodyObj[5].name).gameObject, bodyLIEImg[5]);
            SetPos(animal, 5, new Vector3(0.45f, 0.2f, 0f));
            //左腕
            SetSprite(animal.transform.Find(bodyObj[6].name).gameObject, bodyLIEImg[6]);
            SetPos(animal, 6, new Vector3(-0.45f, 0.2f, 0f));
            //右足
            SetSprite(animal.transform.Find(bodyObj[7].name).gameObject, bodyLIEImg[7]);
            SetPos(animal, 7, new Vector3(0.234f, -0.6f, 0.0f));
            //左足
            SetSprite(animal.transform.Find(bodyObj[8].name).gameObject, bodyLIEImg[8]);
            SetPos(animal, 8, new Vector3(-0.234f, -0.6f, 0.0f));
        }
        else if (choicedAnimal == "DAI")
        {
            //体
            SetSprite(animal.transform.Find(bodyObj[0].name).gameObject, bodyDAIImg[0]);
            SetPos(animal, 0, new Vector3(0f, 0f, 0f));
            //頭
            SetSprite(animal.transform.Find(bodyObj[1].name).gameObject, bodyDAIImg[1]);
            SetPos(animal, 1, new Vector3(0f, 1.3f, 0f));
            //右耳
            SetSprite(animal.transform.Find(bodyObj[2].name).gameObject, bodyDAIImg[2]);
            SetPos(animal, 2, new Vector3(0.9f, 1.22f, 0f));
            //左耳
            SetSprite(animal.transform.Find(bodyObj[3].name).gameObject, bodyDAIImg[3]);
            SetPos(animal, 3, new Vector3(-0.9f, 1.22f, 0f));
            //しっぽ
            SetSprite(animal.transform.Find(bodyObj[4].name).gameObject, bodyDAIImg[4]);
            SetPos(animal, 4, new Vector3(0f, -0.15f, 0f));
            //右腕
            SetSprite(animal.transform.Find(bodyObj[5].name).gameObject, bodyDAIImg[5]);
            SetPos(animal, 5, new Vector3(0.6f, 0.14f, 0f));
            //左腕
            SetSprite(animal.transform.Find(bodyObj[6].name).gameObject, bodyDAIImg[6]);
            SetPos(animal, 6, new Vector3(-0.6f, 0.14f, 0f));
            //右足
            SetSprite(animal.transform.Find(bodyObj[7].name).gameObject, bodyDAIImg[7]);
            SetPos(animal, 7, new Vector3(0.3f, -0.6f, 0f));
            //左足
            SetSprite(animal.transform.Find(bodyObj[8].name).gameObject, bodyDAIImg[8]);
            SetPos(animal, 8, new Vector3(-0.3f, -0.6f, 0f));
        }

    }

    //パーツの位置
    void SetPos(Animal animal, int childNum, Vector3 pos)
    {
        // The part is looked up on the passed animal, not on this component, using the bodyObj
        // entry only for its name; if no child of that name exists, Find returns null and the
        // .transform access throws.
        animal.transform.Find(bodyObj[childNum].name).transform.localPosition = pos;
    }

    //パーツのSpriteを変更
    void SetSprite(GameObject go, Sprite sprite)
    {
        // Requires a SpriteRenderer on the part.
        go.GetComponent<SpriteRenderer>().sprite = sprite;
    }

    //パーツのアニメション
    void Start()
    {
        //腕を動かす
        MoveArms(35f, 0.4f, Ease.InOutSine);

        //頭を動かす
        MoveHead(2f, 1f, Ease.InOutSine);

        //耳を動かす
        MoveEar(8f, 1f, Ease.InOutSine);

        //しっぽを動かす
        MoveTail(5f, 0.5f, Ease.InOutSine);

        //足を動かす
        MoveLegs(0.15f, 0.4f, Ease.InOutSine);
    }

    //頭を動かす
    void MoveHead(float rotation, float time, Ease easeType)
    {
        // DORotate turns the world rotation toward Z = rotation degrees, and SetLoops(-1, Yoyo)
        // repeats forever, reversing each loop; with Start's values the head rocks 2° over 1 s
        // each way.
        bodyObj[1].gameObject.transform.DORotate(new Vector3(0, 0, rotation), time, RotateMode.Fast)
                .SetEase(easeType)
                .SetLoops(-1, LoopType.Yoyo);
    }

    //耳を動かす
    void MoveEar(float rotation, float time, Ease easeType)
    {
        // The ears get opposite targets (+8° and −8° from Start) with the same timing, so they
        // swing as a mirrored pair.
        bodyObj[2].gameObject.transform.DORotate(new Vector3(0, 0, rotation), time, RotateMode.Fast)
                .SetEase(easeType)
                .SetLoops(-1, LoopType.Yoyo);
        bodyObj[3].gameObject.transform.DORotate(new Vector3(0, 0, -rotation), time, RotateMode.Fast)
                .SetEase(easeType)
                .SetLoops(-1, LoopType.Yoyo);
    }

    //しっぽを動かす
    void MoveTail(float rotation, float time, Ease easeType)
    {
        // With Start's values the tail swings to 5° and back, 0.5 s each way.
        bodyObj[4].gameObject.transform.DORotate(new Vector3(0, 0, rotation), time, RotateMode.Fast)
                .SetEase(easeType)
                .SetLoops(-1, LoopType.Yoyo);
    }

    //腕を動かす
    void MoveArms(float rotation, float time, Ease easeType)
    {
        // Rotating a flat sprite about X foreshortens it vertically rather than turning it on
        // screen; at 35° its height shrinks to about cos 35° ≈ 0.82, which makes the arm look like
        // it is swinging.
        bodyObj[5].gameObject.transform.DORotate(new Vector3(rotation, 0, 0), time, RotateMode.Fast)
                .SetEase(easeType)
                .SetLoops(-1, LoopType.Yoyo);

        // SetDelay(time) holds the left arm back by one half-cycle (0.4 s from Start), so the arms
        // alternate; the delay only precedes the first loop.
        bodyObj[6].gameObject.transform.DORotate(new Vector3(rotation, 0, 0), time, RotateMode.Fast)
                .SetEase(easeType)
                .SetLoops(-1, LoopType.Yoyo)
                .SetDelay(time);
    }

    //足を動かす
    void MoveLegs(float distance, float time, Ease easeType)
    {
        // SetRelative makes the target 0.15 above the leg's start position rather than the
        // absolute point (0, 0.15, 0); the right leg's 0.4 s delay puts it half a cycle behind the
        // left, so the legs step alternately.
        bodyObj[7].gameObject.transform.DOLocalMove(new Vector3(0, distance, 0), time, false)
                .SetEase(easeType)
                .SetLoops(-1, LoopType.Yoyo)
                .SetRelative()
                .SetDelay(time);

        bodyObj[8].gameObject.transform.DOLocalMove(new Vector3(0, distance, 0), time, false)
                .SetEase(easeType)
                .SetLoops(-1, LoopType.Yoyo)
                .SetRelative();
    }

    //Animalのタップ挙動
    public string TapAnimal(GameManager gM, float moveX, float moveY, float scale, string choicedAnimal)
    {
        // Incremented before the lookup, so a tap with count 0 judges the object named Animal1.
        // The "N0" format adds group separators from 1000 on, and this name must match the one
        // AnimalList.CreateAnimalList gave. If no object matches, the sprite-name checks below
        // throw.
        gM.swipeAnimalCount++;

        //1つ下の動物を取得
        bottomAnimalGameObject = GameObject.Find("Animal" + gM.swipeAnimalCount.ToString("N0"));

        //正解の場合
        if ((choicedAnimal == "LORRETRO" && bottomAnimalGameObject.transform.Find("bodyObj").GetComponent<SpriteRenderer>().sprite.name == "KENTObody")
            || (choicedAnimal == "ALSARO" && bottomAnimalGameObject.transform.Find("bodyObj").GetComponent<SpriteRenderer>().sprite.name == "MAObody")
            || (choicedAnimal == "LIE" && bottomAnimalGameObject.transform.Find("bodyObj").GetComponent<SpriteRenderer>().sprite.name == "LIEbody")
            || (choicedAnimal == "DAI" && bottomAnimalGameObject.transform.Find("bodyObj").GetComponent<SpriteRenderer>().sprite.name == "DAIbody"))
        {
            //移動と拡大をする
            Vector3[] path = new Vector3[2];
            // The first waypoint covers 60% of the horizontal and 30% of the vertical offset,
            // which gives a curved exit. From (0, 3.5) with moveX 2 and moveY 1, the path is
            // (−1.2, 3.8) then (−2, 4.5); moveX is subtracted, so positive values move the animal
            // left.
            path[0] = new Vector3(bottomAnimalGameObject.transform.position.x - moveX * 0.6f, bottomAnimalGameObject.transform.position.y + moveY * 0.3f, 0f);
            path[1] = new Vector3(bottomAnimalGameObject.transform.position.x - moveX, bottomAnimalGameObject.transform.position.y + moveY, 0f);
            // The path move lasts gM.moveTime.
            iTween.MoveTo(bottomAnimalGameObject, iTween.Hash("path", path, "time", gM.moveTime, "EaseType", "easeInOutQuart"));

            //鳴き声
            if (choicedAnimal == "LORRETRO")
            {
                // The house list is told which kind was sorted; the cry only plays when
                // gM.soundSeFlag is set, but the door call always runs.
                gM.houseListScript.Door("LORRETRO");
                if (gM.soundSeFlag) gM.cryAudioSource.PlayOneShot(gM.lorretroCryAudio);
            }
            else if (choicedAnimal == "ALSARO")
            {
                gM.houseListScript.Door("ALSARO");
                if (gM.soundSeFlag) gM.cryAudioSource.PlayOneShot(gM.alsaroCryAudio);
            }
            else if (choicedAnimal == "LIE")
            {
                gM.houseListScript.Door("LIE");
                if (gM.soundSeFlag) gM.cryAudioSource.PlayOneShot(gM.lieCryAudio);
            }
            else if (choicedAnimal == "DAI")
            {
                gM.houseListScript.Door("DAI");
                if (gM.soundSeFlag) gM.cryAudioSource.PlayOneShot(gM.daiCryAudio);
            }

            // Shrinks x and y to zero over a fixed 0.8 s while the path move runs; z scale is left
            // alone.
            iTween.ScaleTo(bottomAnimalGameObject, iTween.Hash("x", 0, "y", 0, "time", 0.8f, "EaseType", "easeInOutQuart"));
            // The streak is incremented before countUp, so the first correct answer in a row
            // passes 1.
            gM.continuousCorrectCount++;
            gM.score.countUp(gM, gM.continuousCorrectCount, gM.selectLevel);
            gM.moveScoreTextFlag = true;

            //動物削除
            Destroy(bottomAnimalGameObject, gM.animalDestroyTime);
            // A correct tap returns the kind string; a wrong one returns string.Empty.
            return (choicedAnimal);
        }
        //間違いの場合
        else
        {
            //動物削除
            //揺らして削除

            //各パーツを赤に変更
            for (int c = 0; c < partsNum; c++)
            {
                // Renderer.material gives each renderer its own material copy, so the tint changes
                // only this animal's parts; parts are found by bodyObj names as in SetPos.
                bottomAnimalGameObject.transform.Find(bodyObj[c].name).GetComponent<Renderer>().material.color = new Color(246f / 255f, 198f / 255f, 191f / 255f, 255f / 255f);
            }
            // The shake runs for gM.blockTime, the same delay used for the Destroy below, so the
            // animal disappears as the shake ends.
            iTween.ShakePosition(bottomAnimalGameObject, iTween.Hash("x", gM.shakeX, "y", gM.shakeY,  "time", gM.blockTime));
            // A miss breaks the streak, so the next correct tap scores as the first in a row.
            gM.continuousCorrectCount = 0;
            // Clears gM.tapFlag.
            gM.tapFlag = false;
            Destroy(bottomAnimalGameObject, gM.blockTime);
            return (string.Empty);
        }
    }

    //動物を下に下げる
    public void MoveAnimalList(GameManager gM)
    {
        // Only the three animals after the one just tapped are moved.
        for (int i = 1; i <= 3; i++)
        {
            GameObject animalGameObject;
            // With swipeAnimalCount 1 this finds Animal2, Animal3 and Animal4; if any one is
            // missing, the transform access below throws.
            animalGameObject = GameObject.Find("Animal" + (i + gM.swipeAnimalCount).ToString("N0"));

            if (gM.selectLevel == "level1")
            {
                // Raising y by 5.6 (6 outside level1) equals the row spacing CreateAnimalList
                // uses, so each animal takes the slot above it: Animal2 at 3.5 − 11.2 = −7.7 moves
                // to −2.1, Animal1's slot. x is reset to 0.
                iTween.MoveTo(animalGameObject, iTween.Hash("position", new Vector3(0, animalGameObject.transform.position.y + 5.6f, 0), "time", gM.moveTime));
            }
            else
            {
                iTween.MoveTo(animalGameObject, iTween.Hash("position", new Vector3(0, animalGameObject.transform.position.y + 6f, 0), "time", gM.moveTime));
            }
        }
    }
}
