/*
 * Builds and animates a row of two to four animal houses for a level. setHouses takes the chosen
 * animal names and works out a level name from how many there are. For each animal it clones the
 * House prefab under houseListGameObject, gives the body and door that animal's sprites, and
 * places the house by slot and level. The per-animal root, body and door fields it fills are what
 * Door, Expand and ChangeLocale later act on, so setHouses must run first. Expand moves a house
 * through sprite stages as its counter rises, Door plays a short open-and-close swap, countReset
 * zeroes the counters and Destroy clears the row.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class HouseList : MonoBehaviour
{
    /// <summary>
    /// Parent of every house this component creates; Destroy removes all of its children.
    /// </summary>
    public GameObject houseListGameObject;
    /// <summary>
    /// Prefab cloned once per chosen animal. It must have direct children named HouseBody,
    /// HouseDoor and HouseShadow, because setHouse finds them by name and reads .gameObject from
    /// the result.
    /// </summary>
    public House house;
    /// <summary>
    /// Root object of each animal's house, assigned by setHouseGameObject. Expand scales and moves
    /// it, and ChangeLocale tweens it; it is unassigned until setHouses places that animal.
    /// </summary>
    GameObject houseLORRETROGameObject;
    GameObject houseALSAROGameObject;
    GameObject houseLIEGameObject;
    GameObject houseDAIGameObject;
    /// <summary>
    /// Door child of each house, stored by setHouseDoor; Door swaps its sprite and Expand shifts it
    /// at the two largest stages.
    /// </summary>
    GameObject houseLORRETRODoorGameObject;
    GameObject houseALSARODoorGameObject;
    GameObject houseLIEDoorGameObject;
    GameObject houseDAIDoorGameObject;
    /// <summary>
    /// Body child of each house, stored by setHouseBody; Expand replaces its sprite as the animal's
    /// counter reaches each stage.
    /// </summary>
    GameObject houseLORRETROBodyGameObject;
    GameObject houseALSAROBodyGameObject;
    GameObject houseLIEBodyGameObject;
    GameObject houseDAIBodyGameObject;
    /// <summary>
    /// Closed and open door sprites for each animal; setHouseDoor shows the closed one and DoorMove
    /// alternates between the pair.
    /// </summary>
    public Sprite doorClosedHouseALSAROSprite;
    public Sprite doorOpenedHouseALSAROSprite;
    public Sprite doorClosedHouseLORRETROSprite;
    public Sprite doorOpenedHouseLORRETROSprite;
    public Sprite doorClosedHouseLIESprite;
    public Sprite doorOpenedHouseLIESprite;
    public Sprite doorClosedHouseDAISprite;
    public Sprite doorOpenedHouseDAISprite;
    /// <summary>
    /// Five body sprites per animal, in the order Expand uses them: setHouseBody shows the first,
    /// and Expand switches to the others at counts 3, 8, 14 and 21.
    /// </summary>
    public Sprite houseKENTOSSprite;
    public Sprite houseKENTOMSprite;
    public Sprite houseKENTOLSprite;
    public Sprite houseLORRETRO2LSprite;
    public Sprite houseLORRETRO3LSprite;
    public Sprite houseMAOSSprite;
    public Sprite houseMAOMSprite;
    public Sprite houseMAOLSprite;
    public Sprite houseALSARO2LSprite;
    public Sprite houseALSARO3LSprite;
    public Sprite houseLIESSprite;
    public Sprite houseLIEMSprite;
    public Sprite houseLIELSprite;
    public Sprite houseLIE2LSprite;
    public Sprite houseLIE3LSprite;
    public Sprite houseDAISSprite;
    public Sprite houseDAIMSprite;
    public Sprite houseDAILSprite;
    public Sprite houseDAI2LSprite;
    public Sprite houseDAI3LSprite;
    /// <summary>
    /// Number of Expand calls per animal since the last countReset; the stage switch in Expand
    /// matches these values exactly.
    /// </summary>
    public int LORRETROListCount;
    public int ALSAROListCount;
    public int LIEListCount;
    public int DAIListCount;
    /// <summary>
    /// Scratch copies of root and door positions, overwritten in Expand at the two largest stages
    /// just before the objects are shifted; this class reads them only right after writing them.
    /// </summary>
    public Vector2 houseLORRETROPosition;
    public Vector2 houseALSAROPosition;
    public Vector2 houseLIEPosition;
    public Vector2 houseDAIPosition;
    public Vector2 houseLORRETRODoorPosition;
    public Vector2 houseALSARODoorPosition;
    public Vector2 houseLIEDoorPosition;
    public Vector2 houseDAIDoorPosition;
    /// <summary>
    /// Level name written by setHouses and read by setHousePosition; ChangeLocale takes its own
    /// level parameter instead.
    /// </summary>
    string selectLevel;

    /// <summary>
    /// Assigns slots in list order, left to right, with one slot name per list size. For a list
    /// with any other count, selectLevel is still set but no house is created.
    /// </summary>
    public void setHouses(List<string> choicedAnimals)
    {
        // Two animals give "level1", three give "level2" and four give "level3"; the "D" format
        // writes the plain integer.
        selectLevel = "level" + (choicedAnimals.Count - 1).ToString("D"); //선택된 동물에 따른 레벨 이름을 구함
        if (choicedAnimals.Count == 2)
        {
            setHouse(choicedAnimals[0], "left");
            setHouse(choicedAnimals[1], "right");
        }
        else if (choicedAnimals.Count == 3)
        {
            setHouse(choicedAnimals[0], "left");
            setHouse(choicedAnimals[1], "center");
            setHouse(choicedAnimals[2], "right");
        }
        else if (choicedAnimals.Count == 4)
        {
            setHouse(choicedAnimals[0], "left");
            setHouse(choicedAnimals[1], "centerLeft");
            setHouse(choicedAnimals[2], "centerRight");
            setHouse(choicedAnimals[3], "right");
        }
    }

    void setHouse(string choicedAnimalName, string locale) //선택된 동물의 집을 세팅함
    {
        // Spawned at the world origin so that the world positions setHousePosition gives the door
        // and shadow, which are set before the house itself moves, end up as offsets from the
        // house.
        House newHouse = Instantiate(house, new Vector3(0, 0, 0), Quaternion.identity);
        // The rename happens before setHouseGameObject so that its GameObject.Find by "House" plus
        // the animal name can return this instance.
        newHouse.name = "House" + choicedAnimalName;
        setHouseGameObject(choicedAnimalName);
        // Setting transform.parent keeps the world position, so the house is still at the origin
        // when its children are positioned below.
        newHouse.transform.parent = houseListGameObject.transform; //HouseListGameObject의 child로 지정
        // Transform.Find with a plain name searches direct children only; if the child is missing,
        // Find returns null and reading .gameObject throws.
        GameObject houseBodyGameObject = newHouse.transform.Find("HouseBody").gameObject;
        setHouseBody(houseBodyGameObject, choicedAnimalName);
        GameObject houseDoorGameObject = newHouse.transform.Find("HouseDoor").gameObject;
        setHouseDoor(houseDoorGameObject, choicedAnimalName);
        GameObject houseShadowGameObject = newHouse.transform.Find("HouseShadow").gameObject;
        // Positioning runs last, after the body and door have been set up.
        setHousePosition(newHouse, choicedAnimalName, houseShadowGameObject, houseDoorGameObject, locale);
    }

    void setHouseGameObject(string choicedAnimalName) //집의 GameObject를 찾아옴
    {
        // A name that matches no branch leaves every root field unchanged. GameObject.Find returns
        // only active objects.
        if (choicedAnimalName == "LORRETRO")
            houseLORRETROGameObject = GameObject.Find("HouseLORRETRO");
        else if (choicedAnimalName == "ALSARO")
            houseALSAROGameObject = GameObject.Find("HouseALSARO");
        else if (choicedAnimalName == "LIE")
            houseLIEGameObject = GameObject.Find("HouseLIE");
        else if (choicedAnimalName == "DAI")
            houseDAIGameObject = GameObject.Find("HouseDAI");
    }
    /// <summary>
    /// Each branch first writes the shadow and door world positions while the house sits at the
    /// origin, then moves the house root to a slot position. Any slot and level combination without
    /// a branch leaves the house at the origin.
    /// </summary>
    void setHousePosition(House newHouse, string choicedAnimalName, GameObject houseShadow, GameObject houseDoor, string locale)
    {
        //로컬, 집 종류, 레벨별로 집의 종류별 위치를 조정
        if (choicedAnimalName == "LORRETRO")
        {
            // For example, a LORRETRO house moved to y 2.6 (3.1f - 0.5f) carries its door from
            // world y -1.08 to 1.52, because the door is a child of the house.
            houseShadow.transform.position = new Vector2(0f, -2.1f);
            houseDoor.transform.position = new Vector2(0f, -1.08f);
            // The two edge slots move outward as the level rises: left x is -5.67, -5.95 or -6 for
            // level1, level2 or level3. The three middle slots do not check the level.
            if (locale == "left")
            {
                if (selectLevel == "level1") newHouse.transform.position = new Vector2((-5.67f), 3.1f - 0.5f);
                else if (selectLevel == "level2") newHouse.transform.position = new Vector2((-5.95f), 3.1f - 0.5f);
                else if (selectLevel == "level3") newHouse.transform.position = new Vector2((-6f), 3.1f - 0.5f);
            }
            else if (locale == "centerLeft") newHouse.transform.position = new Vector2((-2.24f), 3.1f - 0.5f);
            else if (locale == "center") newHouse.transform.position = new Vector2((-0.07f), 3.1f - 0.5f);
            else if (locale == "centerRight") newHouse.transform.position = new Vector2((2.1f), 3.1f - 0.5f);
            else if (locale == "right")
            {
                if (selectLevel == "level1") newHouse.transform.position = new Vector2((5.67f), 3.1f - 0.5f);
                else if (selectLevel == "level2") newHouse.transform.position = new Vector2((5.95f), 3.1f - 0.5f);
                else if (selectLevel == "level3") newHouse.transform.position = new Vector2((6.04f), 3.1f - 0.5f);
            }
        }
        else if (choicedAnimalName == "ALSARO")
        {
            // ALSARO sits lower, at y 2.04, with smaller shadow and door offsets; its slot pattern
            // matches LORRETRO's.
            houseShadow.transform.position = new Vector2(0f, -1.476f);
            houseDoor.transform.position = new Vector2(0f, -0.72f);
            if (locale == "left")
            {
                if (selectLevel == "level1") newHouse.transform.position = new Vector2((-5.65f), 2.04f);
                else if (selectLevel == "level2") newHouse.transform.position = new Vector2((-5.9f), 2.04f);
                else if (selectLevel == "level3") newHouse.transform.position = new Vector2((-6f), 2.04f);
            }
            else if (locale == "centerLeft") newHouse.transform.position = new Vector2((-2.2f), 2.04f);
            else if (locale == "center") newHouse.transform.position = new Vector2((-0.05f), 2.04f);
            else if (locale == "centerRight") newHouse.transform.position = new Vector2((2.1f), 2.04f);
            else if (locale == "right")
            {
                if (selectLevel == "level1") newHouse.transform.position = new Vector2((5.65f), 2.04f);
                else if (selectLevel == "level2") newHouse.transform.position = new Vector2((5.9f), 2.04f);
                else if (selectLevel == "level3") newHouse.transform.position = new Vector2((6.05f), 2.04f);
            }
        }
        else if (choicedAnimalName == "LIE")
        {
            // The LIE door is also offset 0.07 to the left. For left and right, only level2 and
            // level3 have positions.
            houseShadow.transform.position = new Vector2(0f, -2.07f);
            houseDoor.transform.position = new Vector2(-0.07f, -1.188f);
            if (locale == "left")
            {
                if (selectLevel == "level2") newHouse.transform.position = new Vector2((-5.92f), 3.1f - 0.5f);
                else if (selectLevel == "level3") newHouse.transform.position = new Vector2((-6.05f), 3.1f - 0.5f);
            }
            else if (locale == "centerLeft") newHouse.transform.position = new Vector2((-2.2f), 3.1f - 0.5f);
            else if (locale == "center") newHouse.transform.position = new Vector2((-0.06f), 3.1f - 0.5f);
            else if (locale == "centerRight") newHouse.transform.position = new Vector2((2.1f), 3.1f - 0.5f);
            else if (locale == "right")
            {
                if (selectLevel == "level2") newHouse.transform.position = new Vector2((5.92f), 3.1f - 0.5f);
                else if (selectLevel == "level3") newHouse.transform.position = new Vector2((6.03f), 3.1f - 0.5f);
            }
        }
        else if (choicedAnimalName == "DAI")
        {
            // DAI's position depends only on the slot; the branches cover left, right and the two
            // four-slot middle names.
            houseShadow.transform.position = new Vector2(0f, -1.215f);
            houseDoor.transform.position = new Vector2(0f, -0.315f);
            if (locale == "left") newHouse.transform.position = new Vector2((-6.03f), 1.85f);
            else if (locale == "centerLeft") newHouse.transform.position = new Vector2((-2.2f), 1.85f);
            else if (locale == "centerRight") newHouse.transform.position = new Vector2((2.1f), 1.85f);
            else if (locale == "right") newHouse.transform.position = new Vector2((6.05f), 1.85f);
        }
    }
    /// <summary>
    /// Shows the animal's first growth sprite, renames the body after the animal and stores it so
    /// that Expand can change its sprite. A name that matches no branch changes nothing.
    /// </summary>
    void setHouseBody(GameObject houseBodyGameObject, string choicedAnimal)
    {
        if (choicedAnimal == "LORRETRO")
        {
            houseBodyGameObject.GetComponent<SpriteRenderer>().sprite = houseKENTOSSprite;
            houseBodyGameObject.name = "HouseLORRETROBody";
            houseLORRETROBodyGameObject = houseBodyGameObject;
        }
        else if (choicedAnimal == "ALSARO")
        {
            houseBodyGameObject.GetComponent<SpriteRenderer>().sprite = houseMAOSSprite;
            houseBodyGameObject.name = "HouseALSAROBody";
            houseALSAROBodyGameObject = houseBodyGameObject;
        }
        else if (choicedAnimal == "LIE")
        {
            houseBodyGameObject.GetComponent<SpriteRenderer>().sprite = houseLIESSprite;
            houseBodyGameObject.name = "HouseLIEBody";
            houseLIEBodyGameObject = houseBodyGameObject;
        }
        else if (choicedAnimal == "DAI")
        {
            houseBodyGameObject.GetComponent<SpriteRenderer>().sprite = houseDAISSprite;
            houseBodyGameObject.name = "HouseDAIBody";
            houseDAIBodyGameObject = houseBodyGameObject;
        }
    }
    /// <summary>
    /// Shows the closed door sprite, renames the door and stores it for Door and Expand. A name
    /// that matches no branch changes nothing.
    /// </summary>
    void setHouseDoor(GameObject houseDoorGameObject, string choicedAnimal)
    {
        if (choicedAnimal == "LORRETRO")
        {
            houseDoorGameObject.GetComponent<SpriteRenderer>().sprite = doorClosedHouseLORRETROSprite;
            houseDoorGameObject.name = "HouseLORRETRODoor";
            houseLORRETRODoorGameObject = houseDoorGameObject;
        }
        else if (choicedAnimal == "ALSARO")
        {
            houseDoorGameObject.GetComponent<SpriteRenderer>().sprite = doorClosedHouseALSAROSprite;
            houseDoorGameObject.name = "HouseALSARODoor";
            houseALSARODoorGameObject = houseDoorGameObject;
        }
        else if (choicedAnimal == "LIE")
        {
            houseDoorGameObject.GetComponent<SpriteRenderer>().sprite = doorClosedHouseLIESprite;
            houseDoorGameObject.name = "HouseLIEDoor";
            houseLIEDoorGameObject = houseDoorGameObject;
        }
        else if (choicedAnimal == "DAI")
        {
            houseDoorGameObject.GetComponent<SpriteRenderer>().sprite = doorClosedHouseDAISprite;
            houseDoorGameObject.name = "HouseDAIDoor";
            houseDAIDoorGameObject = houseDoorGameObject;
        }
    }
    /// <summary>
    /// Needed before a new round because Expand matches exact counts. A counter left above 21 never
    /// matches again, so a fresh house would stay on its first sprite. Sprites and positions are
    /// not touched here.
    /// </summary>
    public void countReset()
    {
        LORRETROListCount = 0;
        ALSAROListCount = 0;
        LIEListCount = 0;
        DAIListCount = 0;
    }

    /// <summary>
    /// Picks the stored door and that animal's sprite pair and starts the swap as a coroutine, so
    /// the call returns at once. A name that matches no branch does nothing.
    /// </summary>
    public void Door(string animalName)
    {
        if (animalName == "LORRETRO")
            StartCoroutine(DoorMove(houseLORRETRODoorGameObject, doorOpenedHouseLORRETROSprite, doorClosedHouseLORRETROSprite));

        else if (animalName == "ALSARO")
            StartCoroutine(DoorMove(houseALSARODoorGameObject, doorOpenedHouseALSAROSprite, doorClosedHouseALSAROSprite));

        else if (animalName == "LIE")
            StartCoroutine(DoorMove(houseLIEDoorGameObject, doorOpenedHouseLIESprite, doorClosedHouseLIESprite));

        else if (animalName == "DAI")
            StartCoroutine(DoorMove(houseDAIDoorGameObject, doorOpenedHouseDAISprite, doorClosedHouseDAISprite));
    }
    /// <summary>
    /// Roughly 0.25 s after the call the door opens, and 0.25 s later it closes, so each call takes
    /// about 0.51 s in all. Calls that overlap each run their own timeline and set the sprite in
    /// turn.
    /// </summary>
    IEnumerator DoorMove(GameObject doorGameObject, Sprite openedDoorSprite, Sprite closedDoorSprite)
    { //문의 모션
        yield return new WaitForSeconds(0.25f);
        doorGameObject.GetComponent<SpriteRenderer>().sprite = openedDoorSprite;
        yield return new WaitForSeconds(0.25f);
        doorGameObject.GetComponent<SpriteRenderer>().sprite = closedDoorSprite;
        yield return new WaitForSeconds(0.01f);
    }
    /// <summary>
    /// Counts one more item for the named animal, pulses its house and, when the new count hits a
    /// stage value, changes the body sprite. A name that matches no branch does nothing.
    /// </summary>
    public void Expand(string animalName)
    {
        if (animalName == "LORRETRO")
        {
            LORRETROListCount++;
            // DOScale to 1.05 over 0.15 s with two Yoyo loops grows the house and then returns it
            // to its starting scale, a 0.3 s pulse on every call.
            houseLORRETROGameObject.transform.DOScale(1.05f, 0.15f).SetLoops(2, LoopType.Yoyo);
            // Only exact counts act: the 3rd call switches to the second sprite and the 8th to the
            // third, while the 14th and 21st switch to the last two and also shift the house;
            // calls in between keep the current sprite.
            switch (LORRETROListCount)
            {
                case 3:
                    houseLORRETROBodyGameObject.GetComponent<SpriteRenderer>().sprite = houseKENTOMSprite;
                    break;
                case 8:
                    houseLORRETROBodyGameObject.GetComponent<SpriteRenderer>().sprite = houseKENTOLSprite;
                    break;
                case 14:
                    houseLORRETROBodyGameObject.GetComponent<SpriteRenderer>().sprite = houseLORRETRO2LSprite;
                    // The root rises 0.1, and the door is read after its parent has moved and is
                    // then lowered 0.17. For example, a door at world y 1.52 goes to 1.62 with the
                    // house and then to 1.45, a net drop of 0.07 in the world and 0.17 relative to
                    // the house. The two-argument Vector3 sets z to 0.
                    houseLORRETROPosition = houseLORRETROGameObject.transform.position;
                    houseLORRETROGameObject.transform.position = new Vector3(houseLORRETROPosition.x, houseLORRETROPosition.y + 0.1f);
                    houseLORRETRODoorPosition = houseLORRETRODoorGameObject.transform.position;
                    houseLORRETRODoorGameObject.transform.position = new Vector3(houseLORRETRODoorPosition.x, houseLORRETRODoorPosition.y - 0.17f);
                    break;
                case 21:
                    houseLORRETROBodyGameObject.GetComponent<SpriteRenderer>().sprite = houseLORRETRO3LSprite;
                    houseLORRETROPosition = houseLORRETROGameObject.transform.position;
                    houseLORRETROGameObject.transform.position = new Vector3(houseLORRETROPosition.x, houseLORRETROPosition.y + 0.1f);
                    houseLORRETRODoorPosition = houseLORRETRODoorGameObject.transform.position;
                    houseLORRETRODoorGameObject.transform.position = new Vector3(houseLORRETRODoorPosition.x, houseLORRETRODoorPosition.y - 0.17f);
                    break;
            }
        }
        else if (animalName == "ALSARO")
        {
            // Same stages and offsets as LORRETRO, applied to ALSARO's counter, sprites and
            // objects.
            ALSAROListCount++;
            houseALSAROGameObject.transform.DOScale(1.05f, 0.15f).SetLoops(2, LoopType.Yoyo);
            switch (ALSAROListCount)
            {
                case 3:
                    houseALSAROBodyGameObject.GetComponent<SpriteRenderer>().sprite = houseMAOMSprite;
                    break;
                case 8:
                    houseALSAROBodyGameObject.GetComponent<SpriteRenderer>().sprite = houseMAOLSprite;
                    break;
                case 14:
                    houseALSAROBodyGameObject.GetComponent<SpriteRenderer>().sprite = houseALSARO2LSprite;
                    houseALSAROPosition = houseALSAROGameObject.transform.position;
                    houseALSAROGameObject.transform.position = new Vector3(houseALSAROPosition.x, houseALSAROPosition.y + 0.1f);
                    houseALSARODoorPosition = houseALSARODoorGameObject.transform.position;
                    houseALSARODoorGameObject.transform.position = new Vector3(houseALSARODoorPosition.x, houseALSARODoorPosition.y - 0.17f);
                    break;
                case 21:
                    houseALSAROBodyGameObject.GetComponent<SpriteRenderer>().sprite = houseALSARO3LSprite;
                    houseALSAROPosition = houseALSAROGameObject.transform.position;
                    houseALSAROGameObject.transform.position = new Vector3(houseALSAROPosition.x, houseALSAROPosition.y + 0.1f);
                    houseALSARODoorPosition = houseALSARODoorGameObject.transform.position;
                    houseALSARODoorGameObject.transform.position = new Vector3(houseALSARODoorPosition.x, houseALSARODoorPosition.y - 0.17f);
                    break;
            }
        }
        else if (animalName == "LIE")
        {
            // Same stages and offsets, applied to LIE's counter, sprites and objects.
            LIEListCount++;
            houseLIEGameObject.transform.DOScale(1.05f, 0.15f).SetLoops(2, LoopType.Yoyo);
            switch (LIEListCount)
            {
                case 3:
                    houseLIEBodyGameObject.GetComponent<SpriteRenderer>().sprite = houseLIEMSprite;
                    break;
                case 8:
                    houseLIEBodyGameObject.GetComponent<SpriteRenderer>().sprite = houseLIELSprite;
                    break;
                case 14:
                    houseLIEBodyGameObject.GetComponent<SpriteRenderer>().sprite = houseLIE2LSprite;
                    houseLIEPosition = houseLIEGameObject.transform.position;
                    houseLIEGameObject.transform.position = new Vector3(houseLIEPosition.x, houseLIEPosition.y + 0.1f);
                    houseLIEDoorPosition = houseLIEDoorGameObject.transform.position;
                    houseLIEDoorGameObject.transform.position = new Vector3(houseLIEDoorPosition.x, houseLIEDoorPosition.y - 0.17f);
                    break;
                case 21:
                    houseLIEBodyGameObject.GetComponent<SpriteRenderer>().sprite = houseLIE3LSprite;
                    houseLIEPosition = houseLIEGameObject.transform.position;
                    houseLIEGameObject.transform.position = new Vector3(houseLIEPosition.x, houseLIEPosition.y + 0.1f);
                    houseLIEDoorPosition = houseLIEDoorGameObject.transform.position;
                    houseLIEDoorGameObject.transform.position = new Vector3(houseLIEDoorPosition.x, houseLIEDoorPosition.y - 0.17f);
                    break;
            }
        }
        else if (animalName == "DAI")
        {
            // Same stages and offsets, applied to DAI's counter, sprites and objects.
            DAIListCount++;
            houseDAIGameObject.transform.DOScale(1.05f, 0.15f).SetLoops(2, LoopType.Yoyo);
            switch (DAIListCount)
            {
                case 3:
                    houseDAIBodyGameObject.GetComponent<SpriteRenderer>().sprite = houseDAIMSprite;
                    break;
                case 8:
                    houseDAIBodyGameObject.GetComponent<SpriteRenderer>().sprite = houseDAILSprite;
                    break;
                case 14:
                    houseDAIBodyGameObject.GetComponent<SpriteRenderer>().sprite = houseDAI2LSprite;
                    houseDAIPosition = houseDAIGameObject.transform.position;
                    houseDAIGameObject.transform.position = new Vector3(houseDAIPosition.x, houseDAIPosition.y + 0.1f);
                    houseDAIDoorPosition = houseDAIDoorGameObject.transform.position;
                    houseDAIDoorGameObject.transform.position = new Vector3(houseDAIDoorPosition.x, houseDAIDoorPosition.y - 0.17f);
                    break;
                case 21:
                    houseDAIBodyGameObject.GetComponent<SpriteRenderer>().sprite = houseDAI3LSprite;
                    houseDAIPosition = houseDAIGameObject.transform.position;
                    houseDAIGameObject.transform.position = new Vector3(houseDAIPosition.x, houseDAIPosition.y + 0.1f);
                    houseDAIDoorPosition = houseDAIDoorGameObject.transform.position;
                    houseDAIDoorGameObject.transform.position = new Vector3(houseDAIDoorPosition.x, houseDAIDoorPosition.y - 0.17f);
                    break;
            }
        }
    }
    /// <summary>
    /// Removes every house under houseListGameObject. The counters and the stored root, body and
    /// door fields are left as they are, so countReset and setHouses are needed before the next
    /// round.
    /// </summary>
    public void Destroy()
    {
        // Object.Destroy takes effect at the end of the frame, so childCount and the child indices
        // stay fixed while this loop runs. The call inside resolves to Unity's Object.Destroy
        // overload because it passes an argument.
        for (int i = 0; i < houseListGameObject.transform.childCount; i++)
        {
            Destroy(houseListGameObject.transform.GetChild(i).gameObject);
        }
    }
    /// <summary>
    /// Tweens already placed houses, over 0.1 s, to the slot positions that setHousePosition uses
    /// for the given level. Level1 reads list indices 0 and 1, level2 reads 0 to 2 and level3 reads
    /// 0 to 3, so the list needs at least that many entries. Only the root moves; the door and
    /// shadow follow as children.
    /// </summary>
    public void ChangeLocale(List<string> choicedAnimals, string selectLevel)
    {
        if (selectLevel == "level1")
        {
            // Level1 handles only LORRETRO and ALSARO, at the level1 left and right edge x values.
            if (choicedAnimals[0] == "LORRETRO") houseLORRETROGameObject.transform.DOMove(new Vector2((-5.67f), 3.1f - 0.5f), 0.1f);
            else if (choicedAnimals[0] == "ALSARO") houseALSAROGameObject.transform.DOMove(new Vector2((-5.65f), 2.04f), 0.1f);

            if (choicedAnimals[1] == "LORRETRO") houseLORRETROGameObject.transform.DOMove(new Vector2((5.67f), 3.1f - 0.5f), 0.1f);
            else if (choicedAnimals[1] == "ALSARO") houseALSAROGameObject.transform.DOMove(new Vector2((5.65f), 2.04f), 0.1f);
        }
        else if (selectLevel == "level2")
        {
            // Level2 adds LIE. Index 1 goes to the center slot, and the edges use the level2 x
            // values of about plus or minus 5.9.
            if (choicedAnimals[0] == "LORRETRO") houseLORRETROGameObject.transform.DOMove(new Vector2((-5.95f), 3.1f - 0.5f), 0.1f);
            else if (choicedAnimals[0] == "ALSARO") houseALSAROGameObject.transform.DOMove(new Vector2((-5.9f), 2.04f), 0.1f);
            else if (choicedAnimals[0] == "LIE") houseLIEGameObject.transform.DOMove(new Vector2((-5.92f), 3.1f - 0.5f), 0.1f);

            if (choicedAnimals[1] == "LORRETRO") houseLORRETROGameObject.transform.DOMove(new Vector2((-0.07f), 3.1f - 0.5f), 0.1f);
            else if (choicedAnimals[1] == "ALSARO") houseALSAROGameObject.transform.DOMove(new Vector2((-0.05f), 2.04f), 0.1f);
            else if (choicedAnimals[1] == "LIE") houseLIEGameObject.transform.DOMove(new Vector2((-0.06f), 3.1f - 0.5f), 0.1f);

            if (choicedAnimals[2] == "LORRETRO") houseLORRETROGameObject.transform.DOMove(new Vector2((5.95f), 3.1f - 0.5f), 0.1f);
            else if (choicedAnimals[2] == "ALSARO") houseALSAROGameObject.transform.DOMove(new Vector2((5.9f), 2.04f), 0.1f);
            else if (choicedAnimals[2] == "LIE") houseLIEGameObject.transform.DOMove(new Vector2((5.92f), 3.1f - 0.5f), 0.1f);
        }
        else if (selectLevel == "level3")
        {
            // Level3 handles all four animals. Indices 1 and 2 go to the two middle slots at about
            // x -2.2 and 2.1.
            if (choicedAnimals[0] == "LORRETRO") houseLORRETROGameObject.transform.DOMove(new Vector2((-6f), 3.1f - 0.5f), 0.1f);
            else if (choicedAnimals[0] == "ALSARO") houseALSAROGameObject.transform.DOMove(new Vector2((-6f), 2.04f), 0.1f);
            else if (choicedAnimals[0] == "LIE") houseLIEGameObject.transform.DOMove(new Vector2((-6.05f), 3.1f - 0.5f), 0.1f);
            else if (choicedAnimals[0] == "DAI") houseDAIGameObject.transform.DOMove(new Vector2((-6.03f), 1.85f), 0.1f);

            if (choicedAnimals[1] == "LORRETRO") houseLORRETROGameObject.transform.DOMove(new Vector2((-2.24f), 3.1f - 0.5f), 0.1f);
            else if (choicedAnimals[1] == "ALSARO") houseALSAROGameObject.transform.DOMove(new Vector2((-2.2f), 2.04f), 0.1f);
            else if (choicedAnimals[1] == "LIE") houseLIEGameObject.transform.DOMove(new Vector2((-2.2f), 3.1f - 0.5f), 0.1f);
            else if (choicedAnimals[1] == "DAI") houseDAIGameObject.transform.DOMove(new Vector2((-2.2f), 1.85f), 0.1f);

            if (choicedAnimals[2] == "LORRETRO") houseLORRETROGameObject.transform.DOMove(new Vector2((2.1f), 3.1f - 0.5f), 0.1f);
            else if (choicedAnimals[2] == "ALSARO") houseALSAROGameObject.transform.DOMove(new Vector2((2.1f), 2.04f), 0.1f);
            else if (choicedAnimals[2] == "LIE") houseLIEGameObject.transform.DOMove(new Vector2((2.1f), 3.1f - 0.5f), 0.1f);
            else if (choicedAnimals[2] == "DAI") houseDAIGameObject.transform.DOMove(new Vector2((2.1f), 1.85f), 0.1f);

            // The last index goes to the right edge at the level3 x value for that animal.
            if (choicedAnimals[3] == "LORRETRO") houseLORRETROGameObject.transform.DOMove(new Vector2((6.04f), 3.1f - 0.5f), 0.1f);
            else if (choicedAnimals[3] == "ALSARO") houseALSAROGameObject.transform.DOMove(new Vector2((6.05f), 2.04f), 0.1f);
            else if (choicedAnimals[3] == "LIE") houseLIEGameObject.transform.DOMove(new Vector2((6.03f), 3.1f - 0.5f), 0.1f);
            else if (choicedAnimals[3] == "DAI") houseDAIGameObject.transform.DOMove(new Vector2((6.05f), 1.85f), 0.1f);
        }
    }
}
