/*
 * Lays out four container objects, one per animal kind, in a row of slots at y 5, and fills them
 * with small sprite copies of animals. SetStartLocale counts the chosen animals to pick a level
 * string, turns on only the containers that level uses, and snaps each chosen container to its
 * slot. ChangeLocale later slides the containers to new slots with DOTween. Add spawns one mini
 * animal near the slot named by a column name and parents it to its kind's container, so it moves
 * with that container. Delete clears every container's children. Animal names, level strings and
 * column names are matched as exact, case-sensitive strings.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

/// <summary>
/// Holds the scene references for the containers, the mini animal prefab and one sprite per kind;
/// all of these are assigned in the Inspector and are dereferenced without null checks.
/// </summary>
public class HouseAnimalList : MonoBehaviour
{
    /// <summary>
    /// Container for LORRETRO minis. Its world position is the slot that its kind occupies, and
    /// every mini added for this kind becomes its child.
    /// </summary>
    [SerializeField] public GameObject houseLORRETROList;
    [SerializeField] public GameObject houseALSAROList;
    /// <summary>
    /// Container for LIE minis. It is only switched on for level2 and level3.
    /// </summary>
    [SerializeField] public GameObject houseLIEList;
    /// <summary>
    /// Container for DAI minis. It is only switched on for level3.
    /// </summary>
    [SerializeField] public GameObject houseDAIList;
    /// <summary>
    /// Prefab cloned once per Add call. It needs a SpriteRenderer, because Add swaps that
    /// renderer's sprite right after cloning.
    /// </summary>
    [SerializeField] public HouseMiniAnimal houseMiniAnimal;
    /// <summary>
    /// Sprite given to each LORRETRO mini in Add; the other three fields play the same role for
    /// their kinds.
    /// </summary>
    [SerializeField] public Sprite houseMiniLORRETROSprite;
    [SerializeField] public Sprite houseMiniALSAROSprite;
    [SerializeField] public Sprite houseMiniLIESprite;
    [SerializeField] public Sprite houseMiniDAISprite;
    /// <summary>
    /// Written only by SetStartLocale. Add and ChangeLocale take a parameter with the same name
    /// that hides this field, so callers must pass the level to them explicitly.
    /// </summary>
    private string selectLevel;

    /// <summary>
    /// Expects 2, 3 or 4 names, each one of LORRETRO, ALSARO, LIE or DAI. List order sets the slots
    /// from left to right. Any other count matches no branch, so nothing is activated or moved.
    /// Containers whose name is not in the list keep their old positions.
    /// </summary>
    public void SetStartLocale(List<string> choicedAnimals)
    {
        // The level number is the count minus one. For example, three animals give 3 - 1 = 2,
        // which becomes "level2". One animal gives "level0" and an empty list gives "level-1", and
        // neither of those has a branch.
        selectLevel = "level" + (choicedAnimals.Count - 1).ToString("D");
        // Two slots, at x -6.46 and x 6.46. LORRETRO and ALSARO are always shown here whatever was
        // chosen, so a LIE or DAI in a two-animal list stays hidden and is never placed.
        if (selectLevel == "level1")
        {
            houseLORRETROList.SetActive(true);
            houseALSAROList.SetActive(true);
            houseLIEList.SetActive(false);
            houseDAIList.SetActive(false);
            // The first entry takes the left slot. Each index is tested separately, so if one name
            // appears twice, the later index's assignment wins and the slot checked earlier is
            // left empty.
            if (choicedAnimals[0] == "LORRETRO")
            {
                // Places the container instantly, with no tween. The Vector2 widens to a Vector3
                // with z 0, so any depth the container had is reset.
                houseLORRETROList.transform.position = new Vector2(-6.46f, 5f);
            }
            else if (choicedAnimals[0] == "ALSARO")
            {
                houseALSAROList.transform.position = new Vector2(-6.46f, 5f);
            }
            if (choicedAnimals[1] == "LORRETRO")
            {
                houseLORRETROList.transform.position = new Vector2(6.46f, 5f);
            }
            else if (choicedAnimals[1] == "ALSARO")
            {
                houseALSAROList.transform.position = new Vector2(6.46f, 5f);
            }
        }
        else if (selectLevel == "level2")
        {
            // Three slots, at x -6.46, 0 and 6.46. LORRETRO, ALSARO and LIE are shown and DAI is
            // hidden, so DAI in a three-animal list is neither shown nor moved.
            houseLORRETROList.SetActive(true);
            houseALSAROList.SetActive(true);
            houseLIEList.SetActive(true);
            houseDAIList.SetActive(false);
            if (choicedAnimals[0] == "LORRETRO")
            {
                houseLORRETROList.transform.position = new Vector2(-6.46f, 5f);
            }
            else if (choicedAnimals[0] == "ALSARO")
            {
                houseALSAROList.transform.position = new Vector2(-6.46f, 5f);
            }
            else if (choicedAnimals[0] == "LIE")
            {
                houseLIEList.transform.position = new Vector2(-6.46f, 5f);
            }
            // The middle entry takes the center slot at x 0.
            if (choicedAnimals[1] == "LORRETRO")
            {
                houseLORRETROList.transform.position = new Vector2(0f, 5f);
            }
            else if (choicedAnimals[1] == "ALSARO")
            {
                houseALSAROList.transform.position = new Vector2(0f, 5f);
            }
            else if (choicedAnimals[1] == "LIE")
            {
                houseLIEList.transform.position = new Vector2(0f, 5f);
            }
            if (choicedAnimals[2] == "LORRETRO")
            {
                houseLORRETROList.transform.position = new Vector2(6.46f, 5f);
            }
            else if (choicedAnimals[2] == "ALSARO")
            {
                houseALSAROList.transform.position = new Vector2(6.46f, 5f);
            }
            else if (choicedAnimals[2] == "LIE")
            {
                houseLIEList.transform.position = new Vector2(6.46f, 5f);
            }
        }
        else if (selectLevel == "level3")
        {
            // Four slots, at x -6.46, -3.16, 3.16 and 6.46, with every container shown. For
            // example, the list ["DAI","LIE","ALSARO","LORRETRO"] puts DAI at -6.46, LIE at -3.16,
            // ALSARO at 3.16 and LORRETRO at 6.46.
            houseLORRETROList.SetActive(true);
            houseALSAROList.SetActive(true);
            houseLIEList.SetActive(true);
            houseDAIList.SetActive(true);
            if (choicedAnimals[0] == "LORRETRO")
            {
                houseLORRETROList.transform.position = new Vector2(-6.46f, 5f);
            }
            else if (choicedAnimals[0] == "ALSARO")
            {
                houseALSAROList.transform.position = new Vector2(-6.46f, 5f);
            }
            else if (choicedAnimals[0] == "LIE")
            {
                houseLIEList.transform.position = new Vector2(-6.46f, 5f);
            }
            else if (choicedAnimals[0] == "DAI")
            {
                houseDAIList.transform.position = new Vector2(-6.46f, 5f);
            }
            // The second entry takes the inner-left slot at x -3.16.
            if (choicedAnimals[1] == "LORRETRO")
            {
                houseLORRETROList.transform.position = new Vector2(-3.16f, 5f);
            }
            else if (choicedAnimals[1] == "ALSARO")
            {
                houseALSAROList.transform.position = new Vector2(-3.16f, 5f);
            }
            else if (choicedAnimals[1] == "LIE")
            {
                houseLIEList.transform.position = new Vector2(-3.16f, 5f);
            }
            else if (choicedAnimals[1] == "DAI")
            {
                houseDAIList.transform.position = new Vector2(-3.16f, 5f);
            }
            // The third entry takes the inner-right slot at x 3.16.
            if (choicedAnimals[2] == "LORRETRO")
            {
                houseLORRETROList.transform.position = new Vector2(3.16f, 5f);
            }
            else if (choicedAnimals[2] == "ALSARO")
            {
                houseALSAROList.transform.position = new Vector2(3.16f, 5f);
            }
            else if (choicedAnimals[2] == "LIE")
            {
                houseLIEList.transform.position = new Vector2(3.16f, 5f);
            }
            else if (choicedAnimals[2] == "DAI")
            {
                houseDAIList.transform.position = new Vector2(3.16f, 5f);
            }
            if (choicedAnimals[3] == "LORRETRO")
            {
                houseLORRETROList.transform.position = new Vector2(6.46f, 5f);
            }
            else if (choicedAnimals[3] == "ALSARO")
            {
                houseALSAROList.transform.position = new Vector2(6.46f, 5f);
            }
            else if (choicedAnimals[3] == "LIE")
            {
                houseLIEList.transform.position = new Vector2(6.46f, 5f);
            }
            else if (choicedAnimals[3] == "DAI")
            {
                houseDAIList.transform.position = new Vector2(6.46f, 5f);
            }
        }

    }

    /// <summary>
    /// Creates one mini for animalName near the slot named by colName. The column names accepted
    /// depend on the level: level1 takes LeftArrow and RightArrow, level2 adds CenterArrow, and
    /// level3 takes LeftArrow, CenterLeftArrow, CenterRightArrow and RightArrow but not
    /// CenterArrow. If the level or column is not matched, the mini stays at the origin but still
    /// gets its sprite and parent. If the animal name is not matched, the mini stays at the origin
    /// with the prefab's sprite and no parent.
    /// </summary>
    public void Add(string animalName, string colName, string selectLevel)
    {
        // The clone is made at the origin first, and a position is written only if a level and
        // column branch below matches.
        HouseMiniAnimal mAnimal = Instantiate(houseMiniAnimal, new Vector3(0, 0, 0), Quaternion.identity);
        if (animalName == "LORRETRO")
        {
            if (selectLevel == "level1")
            {
                switch (colName)
                {
                    case "LeftArrow":
                        // Random.Range with int arguments excludes its maximum, so it returns -10
                        // to 9, and times 0.1 that is an x jitter of -1.0 to 0.9. For example, a
                        // roll of 3 gives -6.46 + 0.3 = -6.16. LORRETRO minis sit at y 4.
                        mAnimal.transform.position = new Vector3(-6.46f + UnityEngine.Random.Range(-10, 10) * 0.1f, 4f, 0);
                        break;
                    case "RightArrow":
                        mAnimal.transform.position = new Vector3(6.46f + UnityEngine.Random.Range(-10, 10) * 0.1f, 4f, 0);
                        break;
                }
            }
            else if (selectLevel == "level2")
            {
                switch (colName)
                {
                    case "LeftArrow":
                        mAnimal.transform.position = new Vector3(-6.46f + UnityEngine.Random.Range(-10, 10) * 0.1f, 4f, 0);
                        break;
                    // The level2 center column has a base x of 0, the same as the middle container
                    // slot.
                    case "CenterArrow":
                        mAnimal.transform.position = new Vector3(0f + UnityEngine.Random.Range(-10, 10) * 0.1f, 4f, 0);
                        break;
                    case "RightArrow":
                        mAnimal.transform.position = new Vector3(6.46f + UnityEngine.Random.Range(-10, 10) * 0.1f, 4f, 0);
                        break;
                }
            }
            else if (selectLevel == "level3")
            {
                switch (colName)
                {
                    case "LeftArrow":
                        mAnimal.transform.position = new Vector3(-6.46f + UnityEngine.Random.Range(-10, 10) * 0.1f, 4f, 0);
                        break;
                    // The level3 inner columns use the same ±3.16 bases as the inner container
                    // slots.
                    case "CenterLeftArrow":
                        mAnimal.transform.position = new Vector3(-3.16f + UnityEngine.Random.Range(-10, 10) * 0.1f, 4f, 0);
                        break;
                    case "CenterRightArrow":
                        mAnimal.transform.position = new Vector3(3.16f + UnityEngine.Random.Range(-10, 10) * 0.1f, 4f, 0);
                        break;
                    case "RightArrow":
                        mAnimal.transform.position = new Vector3(6.46f + UnityEngine.Random.Range(-10, 10) * 0.1f, 4f, 0);
                        break;
                }
            }
            // Gives the mini LORRETRO's sprite. This runs after placement, whichever branch placed
            // it.
            mAnimal.GetComponent<SpriteRenderer>().sprite = houseMiniLORRETROSprite;
            // Assigning Transform.parent keeps the mini's world position, so it stays where it was
            // placed. From then on it moves with the container when ChangeLocale tweens it.
            mAnimal.transform.parent = houseLORRETROList.transform;
        }
        else if (animalName == "ALSARO")
        {
            // The branch for ALSARO has the same column table as LORRETRO, but its minis sit
            // lower, at y 3.8.
            if (selectLevel == "level1")
            {
                switch (colName)
                {
                    case "LeftArrow":
                        // The x jitter is the same -1.0 to 0.9 as above, and y is 3.8.
                        mAnimal.transform.position = new Vector3(-6.46f + UnityEngine.Random.Range(-10, 10) * 0.1f, 3.8f, 0);
                        break;
                    case "RightArrow":
                        mAnimal.transform.position = new Vector3(6.46f + UnityEngine.Random.Range(-10, 10) * 0.1f, 3.8f, 0);
                        break;
                }
            }
            else if (selectLevel == "level2")
            {
                switch (colName)
                {
                    case "LeftArrow":
                        mAnimal.transform.position = new Vector3(-6.46f + UnityEngine.Random.Range(-10, 10) * 0.1f, 3.8f, 0);
                        break;
                    case "CenterArrow":
                        mAnimal.transform.position = new Vector3(0f + UnityEngine.Random.Range(-10, 10) * 0.1f, 3.8f, 0);
                        break;
                    case "RightArrow":
                        mAnimal.transform.position = new Vector3(6.46f + UnityEngine.Random.Range(-10, 10) * 0.1f, 3.8f, 0);
                        break;
                }
            }
            else if (selectLevel == "level3")
            {
                switch (colName)
                {
                    case "LeftArrow":
                        mAnimal.transform.position = new Vector3(-6.46f + UnityEngine.Random.Range(-10, 10) * 0.1f, 3.8f, 0);
                        break;
                    case "CenterLeftArrow":
                        mAnimal.transform.position = new Vector3(-3.16f + UnityEngine.Random.Range(-10, 10) * 0.1f, 3.8f, 0);
                        break;
                    case "CenterRightArrow":
                        mAnimal.transform.position = new Vector3(3.16f + UnityEngine.Random.Range(-10, 10) * 0.1f, 3.8f, 0);
                        break;
                    case "RightArrow":
                        mAnimal.transform.position = new Vector3(6.46f + UnityEngine.Random.Range(-10, 10) * 0.1f, 3.8f, 0);
                        break;
                }
            }
            // Gives the mini ALSARO's sprite and parents it to the ALSARO container, keeping its
            // world position.
            mAnimal.GetComponent<SpriteRenderer>().sprite = houseMiniALSAROSprite;
            mAnimal.transform.parent = houseALSAROList.transform;
        }
        else if (animalName == "LIE")
        {
            // LIE uses the same column table and y 3.8 as ALSARO; only its sprite and container
            // differ.
            if (selectLevel == "level1")
            {
                switch (colName)
                {
                    case "LeftArrow":
                        mAnimal.transform.position = new Vector3(-6.46f + UnityEngine.Random.Range(-10, 10) * 0.1f, 3.8f, 0);
                        break;
                    case "RightArrow":
                        mAnimal.transform.position = new Vector3(6.46f + UnityEngine.Random.Range(-10, 10) * 0.1f, 3.8f, 0);
                        break;
                }
            }
            else if (selectLevel == "level2")
            {
                switch (colName)
                {
                    case "LeftArrow":
                        mAnimal.transform.position = new Vector3(-6.46f + UnityEngine.Random.Range(-10, 10) * 0.1f, 3.8f, 0);
                        break;
                    case "CenterArrow":
                        mAnimal.transform.position = new Vector3(0f + UnityEngine.Random.Range(-10, 10) * 0.1f, 3.8f, 0);
                        break;
                    case "RightArrow":
                        mAnimal.transform.position = new Vector3(6.46f + UnityEngine.Random.Range(-10, 10) * 0.1f, 3.8f, 0);
                        break;
                }
            }
            else if (selectLevel == "level3")
            {
                switch (colName)
                {
                    case "LeftArrow":
                        mAnimal.transform.position = new Vector3(-6.46f + UnityEngine.Random.Range(-10, 10) * 0.1f, 3.8f, 0);
                        break;
                    case "CenterLeftArrow":
                        mAnimal.transform.position = new Vector3(-3.16f + UnityEngine.Random.Range(-10, 10) * 0.1f, 3.8f, 0);
                        break;
                    case "CenterRightArrow":
                        mAnimal.transform.position = new Vector3(3.16f + UnityEngine.Random.Range(-10, 10) * 0.1f, 3.8f, 0);
                        break;
                    case "RightArrow":
                        mAnimal.transform.position = new Vector3(6.46f + UnityEngine.Random.Range(-10, 10) * 0.1f, 3.8f, 0);
                        break;
                }
            }
            // Gives the mini LIE's sprite and parents it under the LIE container.
            mAnimal.GetComponent<SpriteRenderer>().sprite = houseMiniLIESprite;
            mAnimal.transform.parent = houseLIEList.transform;
        }
        else if (animalName == "DAI")
        {
            // DAI uses the same column table and y 3.8 as ALSARO and LIE.
            if (selectLevel == "level1")
            {
                switch (colName)
                {
                    case "LeftArrow":
                        mAnimal.transform.position = new Vector3(-6.46f + UnityEngine.Random.Range(-10, 10) * 0.1f, 3.8f, 0);
                        break;
                    case "RightArrow":
                        mAnimal.transform.position = new Vector3(6.46f + UnityEngine.Random.Range(-10, 10) * 0.1f, 3.8f, 0);
                        break;
                }
            }
            else if (selectLevel == "level2")
            {
                switch (colName)
                {
                    case "LeftArrow":
                        mAnimal.transform.position = new Vector3(-6.46f + UnityEngine.Random.Range(-10, 10) * 0.1f, 3.8f, 0);
                        break;
                    case "CenterArrow":
                        mAnimal.transform.position = new Vector3(0f + UnityEngine.Random.Range(-10, 10) * 0.1f, 3.8f, 0);
                        break;
                    case "RightArrow":
                        mAnimal.transform.position = new Vector3(6.46f + UnityEngine.Random.Range(-10, 10) * 0.1f, 3.8f, 0);
                        break;
                }
            }
            else if (selectLevel == "level3")
            {
                switch (colName)
                {
                    case "LeftArrow":
                        mAnimal.transform.position = new Vector3(-6.46f + UnityEngine.Random.Range(-10, 10) * 0.1f, 3.8f, 0);
                        break;
                    case "CenterLeftArrow":
                        mAnimal.transform.position = new Vector3(-3.16f + UnityEngine.Random.Range(-10, 10) * 0.1f, 3.8f, 0);
                        break;
                    case "CenterRightArrow":
                        mAnimal.transform.position = new Vector3(3.16f + UnityEngine.Random.Range(-10, 10) * 0.1f, 3.8f, 0);
                        break;
                    case "RightArrow":
                        mAnimal.transform.position = new Vector3(6.46f + UnityEngine.Random.Range(-10, 10) * 0.1f, 3.8f, 0);
                        break;
                }
            }
            // Gives the mini DAI's sprite and parents it under the DAI container.
            mAnimal.GetComponent<SpriteRenderer>().sprite = houseMiniDAISprite;
            mAnimal.transform.parent = houseDAIList.transform;
        }
    }

    /// <summary>
    /// Removes every mini from all four containers. The containers themselves are kept, along with
    /// their active state and their positions.
    /// </summary>
    public void Delete()
    {
        // Object.Destroy is deferred until the end of the frame, so childCount and child indexes
        // do not change during the loop and i reaches every child.
        for (int i = 0; i < houseLORRETROList.transform.childCount; i++)
        {
            Destroy(houseLORRETROList.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < houseALSAROList.transform.childCount; i++)
        {
            Destroy(houseALSAROList.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < houseLIEList.transform.childCount; i++)
        {
            Destroy(houseLIEList.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < houseDAIList.transform.childCount; i++)
        {
            Destroy(houseDAIList.transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Uses the same slot tables as SetStartLocale, but moves the containers with a 0.1-second
    /// DOTween DOMove instead of setting them. It does not switch containers on or off, so it
    /// relies on SetStartLocale having shown the right ones. It also reads its selectLevel
    /// parameter rather than the field. Any mini added earlier rides along with its container.
    /// </summary>
    public void ChangeLocale(List<string> choicedAnimals, string selectLevel)
    {
        // Two slots, at x -6.46 and x 6.46. Only LORRETRO and ALSARO are tested here, so other
        // names are ignored.
        if (selectLevel == "level1")
        {
            if (choicedAnimals[0] == "LORRETRO")
            {
                // DOMove starts a tween toward the target. The Vector2 becomes a Vector3 with z 0,
                // and the container reaches the target 0.1 seconds later rather than on this call.
                houseLORRETROList.transform.DOMove(new Vector2(-6.46f, 5f), 0.1f);
            }
            else if (choicedAnimals[0] == "ALSARO")
            {
                houseALSAROList.transform.DOMove(new Vector2(-6.46f, 5f), 0.1f);
            }
            // The second entry slides to the right slot. If a name appears twice, both tweens
            // start on the same container.
            if (choicedAnimals[1] == "LORRETRO")
            {
                houseLORRETROList.transform.DOMove(new Vector2(6.46f, 5f), 0.1f);
            }
            else if (choicedAnimals[1] == "ALSARO")
            {
                houseALSAROList.transform.DOMove(new Vector2(6.46f, 5f), 0.1f);
            }
        }
        else if (selectLevel == "level2")
        {
            // Three slots, at x -6.46, 0 and 6.46, for LORRETRO, ALSARO and LIE. A DAI entry is
            // not moved.
            if (choicedAnimals[0] == "LORRETRO")
            {
                houseLORRETROList.transform.DOMove(new Vector2(-6.46f, 5f), 0.1f);
            }
            else if (choicedAnimals[0] == "ALSARO")
            {
                houseALSAROList.transform.DOMove(new Vector2(-6.46f, 5f), 0.1f);
            }
            else if (choicedAnimals[0] == "LIE")
            {
                houseLIEList.transform.DOMove(new Vector2(-6.46f, 5f), 0.1f);
            }
            if (choicedAnimals[1] == "LORRETRO")
            {
                houseLORRETROList.transform.DOMove(new Vector2(0f, 5f), 0.1f);
            }
            else if (choicedAnimals[1] == "ALSARO")
            {
                houseALSAROList.transform.DOMove(new Vector2(0f, 5f), 0.1f);
            }
            else if (choicedAnimals[1] == "LIE")
            {
                houseLIEList.transform.DOMove(new Vector2(0f, 5f), 0.1f);
            }
            if (choicedAnimals[2] == "LORRETRO")
            {
                houseLORRETROList.transform.DOMove(new Vector2(6.46f, 5f), 0.1f);
            }
            else if (choicedAnimals[2] == "ALSARO")
            {
                houseALSAROList.transform.DOMove(new Vector2(6.46f, 5f), 0.1f);
            }
            else if (choicedAnimals[2] == "LIE")
            {
                houseLIEList.transform.DOMove(new Vector2(6.46f, 5f), 0.1f);
            }
        }
        else if (selectLevel == "level3")
        {
            // Four slots, at x -6.46, -3.16, 3.16 and 6.46, covering all four kinds. A swap such
            // as ["ALSARO","LORRETRO",...] slides LORRETRO from -6.46 to -3.16 and ALSARO from
            // -3.16 to -6.46 at the same time.
            if (choicedAnimals[0] == "LORRETRO")
            {
                houseLORRETROList.transform.DOMove(new Vector2(-6.46f, 5f), 0.1f);
            }
            else if (choicedAnimals[0] == "ALSARO")
            {
                houseALSAROList.transform.DOMove(new Vector2(-6.46f, 5f), 0.1f);
            }
            else if (choicedAnimals[0] == "LIE")
            {
                houseLIEList.transform.DOMove(new Vector2(-6.46f, 5f), 0.1f);
            }
            else if (choicedAnimals[0] == "DAI")
            {
                houseDAIList.transform.DOMove(new Vector2(-6.46f, 5f), 0.1f);
            }
            if (choicedAnimals[1] == "LORRETRO")
            {
                houseLORRETROList.transform.DOMove(new Vector2(-3.16f, 5f), 0.1f);
            }
            else if (choicedAnimals[1] == "ALSARO")
            {
                houseALSAROList.transform.DOMove(new Vector2(-3.16f, 5f), 0.1f);
            }
            else if (choicedAnimals[1] == "LIE")
            {
                houseLIEList.transform.DOMove(new Vector2(-3.16f, 5f), 0.1f);
            }
            else if (choicedAnimals[1] == "DAI")
            {
                houseDAIList.transform.DOMove(new Vector2(-3.16f, 5f), 0.1f);
            }
            if (choicedAnimals[2] == "LORRETRO")
            {
                houseLORRETROList.transform.DOMove(new Vector2(3.16f, 5f), 0.1f);
            }
            else if (choicedAnimals[2] == "ALSARO")
            {
                houseALSAROList.transform.DOMove(new Vector2(3.16f, 5f), 0.1f);
            }
            else if (choicedAnimals[2] == "LIE")
            {
                houseLIEList.transform.DOMove(new Vector2(3.16f, 5f), 0.1f);
            }
            else if (choicedAnimals[2] == "DAI")
            {
                houseDAIList.transform.DOMove(new Vector2(3.16f, 5f), 0.1f);
            }
            // The last entry slides to the rightmost slot at x 6.46, in the same 0.1 seconds as
            // the other moves.
            if (choicedAnimals[3] == "LORRETRO")
            {
                houseLORRETROList.transform.DOMove(new Vector2(6.46f, 5f), 0.1f);
            }
            else if (choicedAnimals[3] == "ALSARO")
            {
                houseALSAROList.transform.DOMove(new Vector2(6.46f, 5f), 0.1f);
            }
            else if (choicedAnimals[3] == "LIE")
            {
                houseLIEList.transform.DOMove(new Vector2(6.46f, 5f), 0.1f);
            }
            else if (choicedAnimals[3] == "DAI")
            {
                houseDAIList.transform.DOMove(new Vector2(6.46f, 5f), 0.1f);
            }
        }
    }
}
