/*
 * Spawns and removes the stacked animals and slides their container. CreateAnimalList clones a
 * prefab at a row position, dresses it through the shared animalScript with a randomly drawn kind,
 * and names and parents it under gM.animalListGameObject so Animal.TapAnimal and MoveAnimalList
 * can find it by name.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class AnimalList : MonoBehaviour
{
  //Animalスクリプト
  public Animal animalScript;

  //Objectを作る
  public void CreateAnimalList(GameManager gM, Animal animal, int i, List<string> choicedAnimals)
  {
    //動物リストを作る
    Animal cloneAnimal;
    if (gM.selectLevel == "level1")
    {
      // Rows run downward from y 3.5, one every 5.6 (6 outside level1); for example i = 2 gives
      // −7.7.
      cloneAnimal = Instantiate(animal, new Vector3(0, 3.5f - 5.6f * i, 0), Quaternion.identity);
    }
    else
    {
      cloneAnimal = Instantiate(animal, new Vector3(0, 3.5f - 6f * i, 0), Quaternion.identity);

    }
    // Random.Range with ints excludes the maximum, so each listed kind is equally likely; an empty
    // list fails on the indexing.
    string choicedAnimal = choicedAnimals[Random.Range(0, choicedAnimals.Count)];
    switch (choicedAnimal)
    {
      case "LORRETRO":
        animalScript.SetImg(cloneAnimal, "LORRETRO");
        break;
      case "ALSARO":
        animalScript.SetImg(cloneAnimal, "ALSARO");
        break;
      case "LIE":
        animalScript.SetImg(cloneAnimal, "LIE");
        break;
      case "DAI":
        animalScript.SetImg(cloneAnimal, "DAI");
        break;
    }
    if (choicedAnimal == "LIE")
    {
      cloneAnimal.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
    }
    else
    {
      cloneAnimal.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
    }

    //スワイプで新しいオブジェクトができる時
    if (gM.swipeAnimalCount == 0)
    {
      cloneAnimal.name = "Animal" + i;
    }
    else
    {
      cloneAnimal.name = "Animal" + (i + gM.swipeAnimalCount).ToString("N0");
    }
    cloneAnimal.transform.parent = gM.animalListGameObject.transform;
    cloneAnimal.transform.SetSiblingIndex(i);
  }

  //Objectの削除
  public void Destroy(GameManager gM)
  {
    for (int i = 0; i < gM.animalListGameObject.transform.childCount; i++)
    {
      // Destroy takes effect at frame end, so childCount stays fixed while the loop runs and every
      // child is visited.
      Destroy(gM.animalListGameObject.transform.GetChild(i).gameObject);
    }
  }

  //Objectを下に下げる
  public void MoveAnimalList(GameObject animalListGameObject, float moveY)
  {
    animalListGameObject.transform.DOMove(new Vector3(0, moveY, 0), 0.5f);
  }
}
