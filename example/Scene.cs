// The host's part, as Unity's scene and player would do it: every object, component, prefab and inspector value
// that the game's scripts read, wired as the scene wires them, with blank placeholder art and sounds named as the
// code reads them; then the frames, and the typed commands that press its buttons and tap its world objects.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code the objects, components and inspector values that the game's scripts read, then
/// drives them from typed commands. A command can press a registered button, press and release the
/// pointer over a collider, step frames, or print the active hierarchy. Build wires the GameManager
/// fields from the objects it creates, and Button collects click handlers by object name. The
/// commands call into Player for pointer input and step Player.Frame after each action.
/// </summary>
public class Scene
{
    // a screen-space canvas: its 1080 pixels are the camera's 10 units
    const float Pixel = 10f / 1080f;

    /// <summary>
    /// Part names in the order both Parts and Body walk them, so the sprite at index i of a Body
    /// list belongs to the part object at index i of a Parts list. Index 0 is body, whose object
    /// becomes bodyObj[0].
    /// </summary>
    static readonly string[] partNames = { "body", "head", "rightEar", "leftEar", "tail", "rightArm", "leftArm", "rightLeg", "leftLeg" };
    /// <summary>
    /// Local offsets in world units, matched by index to partNames. Parts reads partOffsets[i] for
    /// each i below partNames.Length, so this array needs at least as many entries or building
    /// throws. For example, the head at index 1 sits 0.56 units above the body.
    /// </summary>
    static readonly Vector2[] partOffsets =
    {
        new Vector2(0f, 0f), new Vector2(0f, 0.56f), new Vector2(0.4f, 1.88f), new Vector2(-0.4f, 1.88f), new Vector2(0f, -0.4f),
        new Vector2(0.2f, 0.42f), new Vector2(-0.2f, 0.42f), new Vector2(0.25f, -0.4f), new Vector2(-0.26f, -0.4f),
    };

    /// <summary>
    /// Where command replies and Show's listing are written.
    /// </summary>
    readonly TextWriter output;
    /// <summary>
    /// Click targets keyed by GameObject name, each paired with the handler to call. Registering a
    /// second object with an existing name replaces the first. The GameObject is kept so Click can
    /// test whether it is active and has a non-zero scale.
    /// </summary>
    readonly Dictionary<string, KeyValuePair<GameObject, Action>> buttons = new Dictionary<string, KeyValuePair<GameObject, Action>>();
    /// <summary>
    /// One Sprite per art name, so every object that asks for the same name shares one instance.
    /// Cloud0 and Cloud1 both get the single "cloud" sprite, and the part sprites from Body are
    /// shared between the Animal prefab and the opening characters.
    /// </summary>
    readonly Dictionary<string, Sprite> art = new Dictionary<string, Sprite>();

    /// <summary>
    /// Public as the scene's handle on the game; Show reads the AudioSource on its object to report
    /// background music.
    /// </summary>
    public readonly GameManager gameManager;

    public Scene(TextWriter output)
    {
        this.output = output;
        // Player's static state is reset before any object is created, since Build hands prefabs
        // to Player.Prefab.
        Player.Reset();
        gameManager = Build();
        // One frame is stepped once everything is wired, so the scene has had a frame before the
        // first command is read.
        Player.Frame();
    }

    // ---------- the scene ----------

    GameManager Build()
    {
        // The only Camera built. Hold projects tap targets to screen points through Camera.main,
        // and z -10 puts the camera 10 units from the objects, which all sit at z 0.
        Add("Main Camera", null, 0, 0, typeof(Camera)).transform.localPosition = new Vector3(0, 0, -10);
        // This AudioSource is the one Show reports as bgm, and the Score on the same object is
        // fetched on the next lines.
        GameManager gM = Add("GameManager", null, 0, 0, typeof(AudioSource), typeof(Score), typeof(GameManager)).GetComponent<GameManager>();
        // GameManager's own gM field points back at itself, set here as the inspector would.
        gM.gM = gM;
        gM.score = gM.GetComponent<Score>();
        // Every public AudioClip field of GameManager that is still null gets an empty clip named
        // after the field, so sounds in Show's output print as field names.
        Assets<AudioClip>(gM);

        // prefabs, kept out of the running scene
        Animal animal = Add("Animal", null, 0, 0).AddComponent<Animal>();
        // Nine part objects go under the prefab. The four body lists below hold sprites for them
        // in the same order, each list built from a different name prefix.
        animal.bodyObj = Parts(animal.gameObject);
        animal.bodyLORRETROImg = Body("KENTO");
        animal.bodyALSAROImg = Body("MAO");
        animal.bodyLIEImg = Body("LIE");
        animal.bodyDAIImg = Body("DAI");
        // Handed to Player.Prefab, like each prefab below, only after all its children and fields
        // are set.
        Player.Prefab(animal.gameObject);
        House house = Add("House", null, 0, 0).AddComponent<House>();
        SpriteObject("HouseShadow", house.gameObject, 0, -2, "houseShadow");
        // Body and door start with no sprite, which Show prints as "none".
        SpriteObject("HouseBody", house.gameObject, 0, 0, null);
        SpriteObject("HouseDoor", house.gameObject, 0, -1, null);
        Player.Prefab(house.gameObject);
        HouseMiniAnimal houseMiniAnimal = Add("HouseMiniAnimal", null, 0, 0, typeof(SpriteRenderer), typeof(HouseMiniAnimal)).GetComponent<HouseMiniAnimal>();
        Player.Prefab(houseMiniAnimal.gameObject);
        // Prefab for the floating score text, its Text preset to "+".
        gM.scoreAddTextGameObject = Add("ScoreAddText", null, 0, 0, typeof(RectTransform), typeof(Text));
        gM.scoreAddTextGameObject.GetComponent<Text>().text = "+";
        Player.Prefab(gM.scoreAddTextGameObject);

        // background: clouds and grass
        gM.backGroundCanvasGameObject = Add("BackGroundCanvas", null, 0, 0);
        // These sprites sit at world coordinates, since the background root is at the origin with
        // scale 1.
        SpriteObject("BackGround", gM.backGroundCanvasGameObject, 0, 0, "backGround");
        // Cloud0 starts at (6, 3.5) and Cloud1 at (-3, 4.2). The cloud0Y and cloud1Y values below
        // repeat these heights, so moving a cloud means changing both places.
        SpriteObject("Cloud0", gM.backGroundCanvasGameObject, 6, 3.5f, "cloud");
        SpriteObject("Cloud1", gM.backGroundCanvasGameObject, -3, 4.2f, "cloud");
        gM.cloudScript = gM.backGroundCanvasGameObject.AddComponent<Cloud>();
        gM.cloudScript.cloud0Y = 3.5f;
        gM.cloudScript.cloud1Y = 4.2f;
        // Both clouds share a finish x of -11. Their move times are 30 and 40, and their SpeepUp
        // values are 4 and 5.
        gM.cloudScript.cloud0FinishXLocale = -11;
        gM.cloudScript.cloud1FinishXLocale = -11;
        gM.cloudScript.cloud0MoveTime = 30;
        gM.cloudScript.cloud1MoveTime = 40;
        gM.cloudScript.cloud0SpeepUpMoveTime = 4;
        gM.cloudScript.cloud1SpeepUpMoveTime = 5;
        gM.backGroundPartsCanvasGameObject = Add("BackGroundPartsCanvas", null, 0, 0);
        // Four thin and four thick tufts alternate 2 units apart. Thin ones are at x -6, -2, 2 and
        // 6 at height -4.6; thick ones are at x -4, 0, 4 and 8 at height -4.8.
        for (int i = 0; i < 4; i++)
        {
            SpriteObject("GrassThin" + i, gM.backGroundPartsCanvasGameObject, -6 + 4 * i, -4.6f, "grassThin");
            SpriteObject("GrassThick" + i, gM.backGroundPartsCanvasGameObject, -4 + 4 * i, -4.8f, "grassThick");
        }
        gM.backGroundPartsCanvasGameObject.AddComponent<Grass>();

        // opening screen
        gM.openingScreenGameObject = Add("OpeningScreen", null, 0, 0);
        // The opening screen is not a canvas, so the start button's offset of 3 below centre is in
        // world units.
        GameObject openingStart = Add("OpeningStartButton", gM.openingScreenGameObject, 0, -3);
        gM.openingStartButtonScript = openingStart.AddComponent<OpeningStartButton>();
        // The shadow sits 0.1 units right of and below the body.
        gM.openingStartButtonScript.openingStartButtonShadowGameObject = SpriteObject("OpeningStartButtonShadow", openingStart, 0.1f, -0.1f, "openingStartButtonShadow");
        gM.openingStartButtonScript.openingStartButtonBodyGameObject = SpriteObject("OpeningStartButtonBody", openingStart, 0, 0, "openingStartButtonBody");
        gM.openingStartButtonScript.openingStartButtonEase = Ease.InOutSine;
        gM.openingStartButtonScript.openingStartButtonEaseTime = 0.6f;
        gM.openingStartButtonScript.openingStartButtonEaseScale = 1.1f;
        // Registered under the object's name, so "click OpeningStartButton" calls OnClick.
        Button(openingStart, gM.openingStartButtonScript.OnClick);
        // Character builds the part objects and body sprite lists through a CharacterManager.
        // LORRETRO goes on the left at x -5 and ALSARO on the right at x 5.
        GameObject lorretro = Character("OpeningLORRETRO", gM.openingScreenGameObject, -5, -1, CharacterManager.AnimalType.LORRETRO);
        gM.openingLORRETROScript = lorretro.AddComponent<OpeningLORRETRO>();
        gM.openingLORRETROScript.openingLORRETROHandGameObject = SpriteObject("OpeningLORRETROHand", lorretro, 0.7f, 0.6f, "openingLORRETROHand");
        gM.openingLORRETROScript.openinfLORRETROHandFirstRotate = Quaternion.identity;
        gM.openingLORRETROScript.openingLORRETROHandRotate = new Vector3(0, 0, 30);
        gM.openingLORRETROScript.openingLORRETROHandRotateTime = 0.5f;
        gM.openingLORRETROScript.openingLORRETROHandEase = Ease.InOutSine;
        GameObject alsaro = Character("OpeningALSARO", gM.openingScreenGameObject, 5, -1, CharacterManager.AnimalType.ALSARO);
        gM.openingALSAROScript = alsaro.AddComponent<OpeningALSARO>();
        gM.openingALSAROScript.openingALSAROMarkGameObject = SpriteObject("OpeningALSAROMark", alsaro, 0, 2.6f, "openingALSAROMark");
        gM.openingALSAROScript.openingALSAROMarkScale = new Vector3(1.2f, 1.2f, 1);
        gM.openingALSAROScript.openinfALSAROHandFirstScale = Vector3.one;
        gM.openingALSAROScript.openingALSAROMarkScaleTime = 0.5f;

        // game-start canvas: stage select, settings board, credits board, ranking board
        gM.gameStartCanvasGameObject = Canvas("GameStartCanvas");
        // Everything under this canvas is placed in pixels. Canvas scales its root by Pixel, so
        // 1080 pixels span 10 units, and the stage buttons at x -600, 0 and 600 land at about
        // -5.56, 0 and 5.56 units.
        gM.gameSelectScreenGameObject = Add("GameSelectScreen", gM.gameStartCanvasGameObject, 0, 0);
        GameObject select = gM.gameSelectScreenGameObject;
        GameStartBackGround background = ImageObject("GameStartBackGround", select, 0, 0, "gameStartBackGround").AddComponent<GameStartBackGround>();
        background.gameStartBackGround = background.gameObject;
        background.endX = -2;
        background.time = 10;
        StartButton start = gM.startButtonScript = select.AddComponent<StartButton>();
        GameObject stage1 = Add("Stage1Button", select, -600, 0);
        // Each shadow is offset 10 pixels right of and below its body. Shadow, body, block and key
        // each carry a CanvasGroup, whose alpha Show prints.
        start.stage1StartButtonShadowGameObject = ImageObject("Stage1StartButtonShadow", stage1, 10, -10, "startButtonShadow", typeof(CanvasGroup));
        start.stage1StartButtonBodyGameObject = ImageObject("Stage1StartButtonBody", stage1, 0, 0, "stage1StartButtonBody", typeof(CanvasGroup));
        GameObject stage2 = Add("Stage2Button", select, 0, 0);
        start.stage2StartButtonShadowGameObject = ImageObject("Stage2StartButtonShadow", stage2, 10, -10, "startButtonShadow", typeof(CanvasGroup));
        start.stage2StartButtonBodyGameObject = ImageObject("Stage2StartButtonBody", stage2, 0, 0, "stage2StartButtonBody", typeof(CanvasGroup));
        start.stage2StartButtonBlockGameObject = ImageObject("Stage2StartButtonBlock", stage2, 0, 0, "startButtonBlock", typeof(CanvasGroup));
        start.stage2BlockKeyGameObject = ImageObject("Stage2BlockKey", stage2, 0, 0, "blockKey", typeof(CanvasGroup));
        GameObject stage3 = Add("Stage3Button", select, 600, 0);
        start.stage3StartButtonShadowGameObject = ImageObject("Stage3StartButtonShadow", stage3, 10, -10, "startButtonShadow", typeof(CanvasGroup));
        start.stage3StartButtonBodyGameObject = ImageObject("Stage3StartButtonBody", stage3, 0, 0, "stage3StartButtonBody", typeof(CanvasGroup));
        start.stage3StartButtonBlockGameObject = ImageObject("Stage3StartButtonBlock", stage3, 0, 0, "startButtonBlock", typeof(CanvasGroup));
        start.stage3BlockKeyGameObject = ImageObject("Stage3BlockKey", stage3, 0, 0, "blockKey", typeof(CanvasGroup));
        // Chained assignment: the third stage's shadow and body both start at alpha 0.
        start.stage3StartButtonShadowGameObject.GetComponent<CanvasGroup>().alpha = start.stage3StartButtonBodyGameObject.GetComponent<CanvasGroup>().alpha = 0;
        // The two roads sit halfway between neighbouring buttons, at x -300 and 300.
        start.road1To2GameObject = ImageObject("Road1To2", select, -300, 0, "road1To2");
        start.road2To3GameObject = ImageObject("Road2To3", select, 300, 0, "road2To3");
        // Each total-score group holds two sliders at the same spot, the Tmp one and the main one,
        // 250 pixels below the buttons.
        start.stage1TotalScoreGameObject = Add("Stage1TotalScore", select, -300, -250, typeof(CanvasGroup));
        start.stage1TotalScoreTmpSlider = Add("Stage1TotalScoreTmpSlider", start.stage1TotalScoreGameObject, 0, 0, typeof(Slider)).GetComponent<Slider>();
        start.stage1TotalScoreSlider = Add("Stage1TotalScoreSlider", start.stage1TotalScoreGameObject, 0, 0, typeof(Slider)).GetComponent<Slider>();
        start.stage2TotalScoreGameObject = Add("Stage2TotalScore", select, 300, -250, typeof(CanvasGroup));
        start.stage2TotalScoreTmpSlider = Add("Stage2TotalScoreTmpSlider", start.stage2TotalScoreGameObject, 0, 0, typeof(Slider)).GetComponent<Slider>();
        start.stage2TotalScoreSlider = Add("Stage2TotalScoreSlider", start.stage2TotalScoreGameObject, 0, 0, typeof(Slider)).GetComponent<Slider>();
        // Score borders of 100 and 200 are read by StartButton. The stage 1 button has no block or
        // key objects.
        start.stage2StartButtonOpenScoreBorder = 100;
        start.stage3StartButtonOpenScoreBorder = 200;
        start.startButtonEase = Ease.InOutSine;
        start.startButtonEaseTime = 0.6f;
        start.startButtonEaseScale = 1.1f;
        Button(stage1, start.OnClickLevel1);
        Button(stage2, start.OnClickLevel2);
        Button(stage3, start.OnClickLevel3);

        // This button carries a BoxCollider2D and is never passed to Button, so it is reached with
        // tap or hold by name rather than click. Its circle starts at fill 0, which Show prints.
        GameObject settingButton = ImageObject("SettingButton", select, 850, 430, "settingButton", typeof(BoxCollider2D));
        gM.settingButtonScript = settingButton.AddComponent<SettingButton>();
        gM.settingButtonScript.gM = gM;
        gM.settingButtonScript.parentGateCircleGameObject = ImageObject("ParentGateCircle", settingButton, 0, 0, "parentGateCircle");
        gM.settingButtonScript.parentGateCircleImage = gM.settingButtonScript.parentGateCircleGameObject.GetComponent<Image>();
        gM.settingButtonScript.parentGateCircleImage.fillAmount = 0;
        // The ranking button, by contrast, can only be clicked, since it has no collider for Hold
        // to find.
        gM.rankingButtonScript = ImageObject("RankingButton", select, -850, 430, "rankingButton").AddComponent<RankingButton>();
        gM.rankingButtonScript.gM = gM;
        Button(gM.rankingButtonScript.gameObject, gM.rankingButtonScript.OnClick);

        // The setting and credits boards both hang under this background, so deactivating it hides
        // both from Show and Click.
        GameObject settingBackGround = ImageObject("SettingBackGroundBoard", gM.gameStartCanvasGameObject, 0, 0, "settingBackGroundBoard", typeof(CanvasGroup));
        SettingBoard settingBoard = gM.settingBoardScript = settingBackGround.AddComponent<SettingBoard>();
        settingBoard.settingBackGroundBoardGameObject = settingBackGround;
        settingBoard.settingBoardGameObject = ImageObject("SettingBoard", settingBackGround, 0, 0, "settingBoard");
        // Chained assignments give opening and closing the same duration: 0.2 for the background
        // and 0.3 for the board.
        settingBoard.settingBackGroundBoardOpenTime = settingBoard.settingBackGroundBoardCloseTime = 0.2f;
        settingBoard.settingBoardOpenTime = settingBoard.settingBoardCloseTime = 0.3f;
        settingBoard.settingBoardOpenEase = Ease.OutBack;
        settingBoard.settingBoardCloseEase = Ease.InOutCubic;
        // Each sound button takes its icon Image from its own object. Assets then fills each of
        // its unset Sprite fields with a blank sprite named after the field.
        BgmButton bgm = ImageObject("BgmButton", settingBoard.settingBoardGameObject, -200, 100, "soundOnSprite").AddComponent<BgmButton>();
        bgm.soundBgmIconImage = bgm.GetComponent<Image>();
        bgm.gM = gM;
        Assets<Sprite>(bgm);
        Button(bgm.gameObject, bgm.OnClick);
        SeButton se = ImageObject("SeButton", settingBoard.settingBoardGameObject, 200, 100, "soundOnSprite").AddComponent<SeButton>();
        se.soundSeIconImage = se.GetComponent<Image>();
        se.gM = gM;
        Assets<Sprite>(se);
        Button(se.gameObject, se.OnClick);
        // The credits board is a sibling of the setting board under the background, not its child.
        // Both the credits button and the credits close button hold references to these two
        // boards.
        GameObject creditsBoard = ImageObject("CreditsBoard", settingBackGround, 0, 0, "creditsBoard");
        CreditsButton credits = ImageObject("CreditsButton", settingBoard.settingBoardGameObject, -200, -100, "creditsButton").AddComponent<CreditsButton>();
        credits.settingBoardGameObject = settingBoard.settingBoardGameObject;
        credits.creditsBoardGameObject = creditsBoard;
        credits.settingBoardCloseTime = 0.2f;
        credits.creditsBoardOpenTime = 0.3f;
        credits.creditsBoardOpenEase = Ease.OutBack;
        Button(credits.gameObject, credits.OnClick);
        CreditsBoardCloseButton creditsClose = ImageObject("CreditsBoardCloseButton", creditsBoard, 350, 250, "closeButton").AddComponent<CreditsBoardCloseButton>();
        creditsClose.settingBoardGameObject = settingBoard.settingBoardGameObject;
        creditsClose.creditsBoardGameObject = creditsBoard;
        creditsClose.creditsBoardCloseTime = 0.2f;
        creditsClose.settingBoardOpenTime = 0.3f;
        creditsClose.settingBoardOpenEase = Ease.OutBack;
        Button(creditsClose.gameObject, creditsClose.OnClick);
        PrivacyTermsButton privacy = ImageObject("PrivacyTermsButton", settingBoard.settingBoardGameObject, 200, -100, "privacyTermsButton").AddComponent<PrivacyTermsButton>();
        privacy.url = "https://animalshouse.example/privacy-terms";
        Button(privacy.gameObject, privacy.OnClick);
        // The settings close button is registered as "SettingBoardCloseButton". The credits and
        // ranking close buttons have distinct names, so all three stay reachable by click.
        gM.settingBoardCloseButtonScript = ImageObject("SettingBoardCloseButton", settingBoard.settingBoardGameObject, 350, 250, "closeButton").AddComponent<SettingBoardCloseButton>();
        Button(gM.settingBoardCloseButtonScript.gameObject, gM.settingBoardCloseButtonScript.OnClick);

        GameObject rankingBackGround = ImageObject("RankingBackGroundBoard", gM.gameStartCanvasGameObject, 0, 0, "rankingBackGroundBoard", typeof(CanvasGroup));
        // The ranking background starts at alpha 0.
        rankingBackGround.GetComponent<CanvasGroup>().alpha = 0;
        RankingBoard rankingBoard = gM.rankingBoardScript = rankingBackGround.AddComponent<RankingBoard>();
        rankingBoard.rankingBackGroundBoardGameObject = rankingBackGround;
        rankingBoard.rankingBoardGameObject = ImageObject("RankingBoard", rankingBackGround, 0, 0, "rankingBoard");
        rankingBoard.rankingBackGroundBoardOpenTime = rankingBoard.rankingBackGroundBoardCloseTime = 0.2f;
        rankingBoard.rankingBoardOpenTime = rankingBoard.rankingBoardCloseTime = 0.3f;
        rankingBoard.rankingBoardOpenEase = Ease.OutBack;
        rankingBoard.rankingBoardCloseEase = Ease.InOutCubic;
        // Fifteen score texts are assigned by reflection to GameManager fields named
        // level{level}Ranking{rank}ScoreText. GetField returns null when no such public field
        // exists, and SetValue on that null throws, stopping the build. Columns sit at x -400, 0
        // and 400 by level, and rows run from y 100 down to -300 by rank. For example, level 2,
        // rank 3 is "level2Ranking3ScoreText" at (0, -100).
        for (int level = 1; level <= 3; level++)
        {
            for (int rank = 1; rank <= 5; rank++)
            {
                string name = "level" + level + "Ranking" + rank + "ScoreText";
                typeof(GameManager).GetField(name).SetValue(gM, TextObject(name, rankingBoard.rankingBoardGameObject, -400 + 400 * (level - 1), 200 - 100 * rank, "0"));
            }
        }
        gM.rankingBoardCloseButtonScript = ImageObject("RankingBoardCloseButton", rankingBoard.rankingBoardGameObject, 450, 300, "closeButton").AddComponent<RankingBoardCloseButton>();
        Button(gM.rankingBoardCloseButtonScript.gameObject, gM.rankingBoardCloseButtonScript.OnClick);

        // play: road, sign board, houses, mini animals, hint circle; the animal list and the arrows
        gM.playGameObject = Add("Play", null, 0, 0);
        // The road sprite starts empty, and Assets fills Road's own Sprite fields.
        gM.roadScript = SpriteObject("Road", gM.playGameObject, 0, -1, null).AddComponent<Road>();
        gM.roadScript.roadGameObject = gM.roadScript.gameObject;
        Assets<Sprite>(gM.roadScript);
        gM.signBoardScript = SpriteObject("SignBoard", gM.playGameObject, 0, 2.2f, "signBoard").AddComponent<SignBoard>();
        gM.signBoardScript.signBoardGameObject = gM.signBoardScript.gameObject;
        gM.signBoardScript.changeRotateTime = 0.3f;
        gM.houseListScript = Add("HouseList", gM.playGameObject, 0, 0).AddComponent<HouseList>();
        // One object is stored in both HouseList's field and GameManager's.
        gM.houseListScript.houseListGameObject = gM.houseListGameObject = gM.houseListScript.gameObject;
        // HouseList is given the House prefab built above.
        gM.houseListScript.house = house;
        Assets<Sprite>(gM.houseListScript);
        gM.houseAnimalListGameObject = Add("HouseAnimalList", gM.playGameObject, 0, 0);
        HouseAnimalList houseAnimalList = gM.houseAnimalListScript = gM.houseAnimalListGameObject.AddComponent<HouseAnimalList>();
        // All four per-animal lists start at the same spot, 5 units above the play origin.
        houseAnimalList.houseLORRETROList = Add("HouseLORRETROList", gM.houseAnimalListGameObject, 0, 5);
        houseAnimalList.houseALSAROList = Add("HouseALSAROList", gM.houseAnimalListGameObject, 0, 5);
        houseAnimalList.houseLIEList = Add("HouseLIEList", gM.houseAnimalListGameObject, 0, 5);
        houseAnimalList.houseDAIList = Add("HouseDAIList", gM.houseAnimalListGameObject, 0, 5);
        houseAnimalList.houseMiniAnimal = houseMiniAnimal;
        Assets<Sprite>(houseAnimalList);
        // The circle starts at height 2.6, the same height as its left and right spots at x -5.67
        // and 5.67.
        PromptCircle prompt = gM.promptCircleScript = SpriteObject("PromptCircle", gM.playGameObject, 0, 2.6f, "promptCircle").AddComponent<PromptCircle>();
        prompt.promptCircleGameObject = prompt.gameObject;
        prompt.leftLocale = new Vector2(-5.67f, 2.6f);
        prompt.rightLocale = new Vector2(5.67f, 2.6f);
        // Two scale steps, to 1.3 over 0.4 and then to 1.15 over 0.3, with a loop count of 6.
        prompt.firstScaleX = prompt.firstScaleY = 1.3f;
        prompt.firstScaleTime = 0.4f;
        prompt.secondScaleX = prompt.secondScaleY = 1.15f;
        prompt.secondScaleTime = 0.3f;
        prompt.fadeColorTime = 0.3f;
        prompt.loopCount = 6;
        prompt.firstEase = prompt.secondEase = Ease.InOutSine;

        // AnimalList is a root object outside Play, and it is given the Animal prefab, not a scene
        // instance. GameManager's animalScript and animal fields get the same prefab.
        gM.animalListScript = Add("AnimalList", null, 0, 0).AddComponent<AnimalList>();
        gM.animalListGameObject = gM.animalListScript.gameObject;
        gM.animalListScript.animalScript = gM.animalScript = gM.animal = animal;

        gM.arrowsGameObject = Add("Arrows", null, 0, 0);
        Arrows arrows = gM.arrowsScript = gM.arrowsGameObject.AddComponent<Arrows>();
        // Arrow returns each collider for GameManager's col fields and hands back the object
        // through out into the matching Arrows field, so both scripts refer to the same five
        // objects.
        gM.colLeftArrow = Arrow("LeftArrow", gM.arrowsGameObject, out arrows.leftArrowGameObject);
        gM.colCenterLeftArrow = Arrow("CenterLeftArrow", gM.arrowsGameObject, out arrows.centerLeftArrowGameObject);
        gM.colCenterArrow = Arrow("CenterArrow", gM.arrowsGameObject, out arrows.centerArrowGameObject);
        gM.colCenterRightArrow = Arrow("CenterRightArrow", gM.arrowsGameObject, out arrows.centerRightArrowGameObject);
        gM.colRightArrow = Arrow("RightArrow", gM.arrowsGameObject, out arrows.rightArrowGameObject);
        arrows.arrowMoveTime = 0.5f;
        arrows.tapArrowScaleSize = new Vector2(1.2f, 1.2f);
        arrows.tapArrowScaleTime = 0.1f;

        // game status: time, slider, score, stage
        gM.gameStatusCanvasGameObject = Canvas("GameStatusCanvas");
        // One Timer is shared by GameManager and the Cloud script.
        Timer timer = gM.timerScript = gM.cloudScript.timerScript = gM.gameStatusCanvasGameObject.AddComponent<Timer>();
        timer.gM = gM;
        // 30 seconds of play, matching the "00:30" shown before the timer first writes; the alert
        // time is 10.
        timer.gameTime = 30;
        timer.alartTime = 10;
        timer.timeText = TextObject("TimeText", gM.gameStatusCanvasGameObject, -700, 480, "00:30");
        // Only the fill image is placed under the slider, and the Timer gets it through
        // fillGameObject.
        GameObject timeSlider = Add("TimeSlider", gM.gameStatusCanvasGameObject, -350, 480, typeof(Slider));
        timer.fillGameObject = ImageObject("Fill", timeSlider, 0, 0, "timeSliderFill");
        gM.scoreTextComponent = TextObject("ScoreText", gM.gameStatusCanvasGameObject, 285, 480, "0");
        gM.scoreTextGameObject = gM.scoreTextComponent.gameObject;
        // The stage label's Text and the Stage script share one object, and stageText points at
        // that same Text.
        gM.stageScript = TextObject("StageText", gM.gameStatusCanvasGameObject, 700, 480, "1").gameObject.AddComponent<Stage>();
        gM.stageScript.stageText = gM.stageScript.GetComponent<Text>();

        // in-game setting: pause button, board with resume and back home
        gM.settingGameCanvasGameObject = Canvas("SettingGameCanvas");
        // This canvas starts inactive, and Click refuses buttons whose hierarchy is inactive. So
        // "click PauseButton" reports no active button until the canvas is activated.
        gM.settingGameCanvasGameObject.SetActive(false);
        gM.settingGameScript = gM.settingGameCanvasGameObject.AddComponent<SettingGame>();
        gM.settingGameButtonScript = ImageObject("PauseButton", gM.settingGameCanvasGameObject, 850, 480, "pauseButton").AddComponent<SettingGameButton>();
        Button(gM.settingGameButtonScript.gameObject, gM.settingGameButtonScript.OnClick);
        gM.settingGameScript.settingGameGameObject = ImageObject("SettingGameBoard", gM.settingGameCanvasGameObject, 0, 0, "settingGameBoard");
        gM.settingGameStartButtonScript = ImageObject("ResumeButton", gM.settingGameScript.settingGameGameObject, 0, 100, "resumeButton").AddComponent<SettingGameStartButton>();
        Button(gM.settingGameStartButtonScript.gameObject, gM.settingGameStartButtonScript.OnClick);
        gM.settingGameBackHomeButtonScript = ImageObject("BackHomeButton", gM.settingGameScript.settingGameGameObject, 0, -100, "backHomeButton").AddComponent<SettingGameBackHomeButton>();
        Button(gM.settingGameBackHomeButtonScript.gameObject, gM.settingGameBackHomeButtonScript.OnClick);

        // finish: curtain, score with glitter, lights, animals, ranking, restart
        gM.finishCanvasGameObject = Canvas("FinishCanvas");
        // The curtain starts 1200 pixels up, the same position given as curtainStartPosition.
        gM.curtainGameObject = ImageObject("Curtain", gM.finishCanvasGameObject, 0, 1200, "curtain");
        gM.curtainScript = gM.curtainGameObject.AddComponent<Curtain>();
        gM.curtainScript.curtainStartPosition = new Vector3(0, 1200, 0);
        gM.curtainScript.curtainMoveTime = 1f;
        // The finish score starts at y 700, matching its start position, then moves to the centre
        // (0, 60) and on to the left (-300, 60).
        gM.finishScoreGameObject = ImageObject("FinishScore", gM.finishCanvasGameObject, 0, 700, "finishScore");
        gM.finishScoreTextComponent = TextObject("FinishScoreText", gM.finishScoreGameObject, 0, 0, "0");
        FinishScore finishScore = gM.finishScoreScript = gM.finishScoreGameObject.AddComponent<FinishScore>();
        finishScore.finishScoreStartPosition = new Vector3(0, 700, 0);
        finishScore.finishScoreCenterPosition = new Vector3(0, 60, 0);
        finishScore.finishScoreLeftPosition = new Vector3(-300, 60, 0);
        finishScore.finishScoreTopToBottomTime = 0.8f;
        finishScore.finishScoreCenterToLeftTime = 0.5f;
        finishScore.finishScoreTopToBottomEase = Ease.OutBack;
        finishScore.finishScoreCenterToLeftEase = Ease.InOutCubic;
        gM.finishScoreGlitterGameObject = ImageObject("FinishScoreGlitter", gM.finishScoreGameObject, 0, 0, "finishScoreGlitter", typeof(CanvasGroup));
        gM.finishScoreGlitterScript = gM.finishScoreGlitterGameObject.AddComponent<FinishScoreGlitter>();
        gM.finishScoreGlitterScript.finishScoreGlitterGameObject = gM.finishScoreGlitterGameObject;
        gM.finishScoreGlitterScript.finishScoreGlitterFadeTime = 0.4f;
        // Two lights 600 pixels apart, turned to 20 and -20 degrees.
        gM.finishLightGameObject = Add("FinishLight", gM.finishCanvasGameObject, 0, 300);
        gM.finishLight0GameObject = ImageObject("FinishLight0", gM.finishLightGameObject, -300, 0, "finishLight");
        gM.finishLight1GameObject = ImageObject("FinishLight1", gM.finishLightGameObject, 300, 0, "finishLight");
        gM.finishLightScript = gM.finishLightGameObject.AddComponent<FinishLight>();
        gM.finishLightScript.finishLight0Rotate = new Vector3(0, 0, 20);
        gM.finishLightScript.finishLight1Rotate = new Vector3(0, 0, -20);
        gM.finishLightScript.finishLightRotateTime = 0.8f;
        gM.finishLightScript.finishLightEase = Ease.InOutSine;
        // The animals start at y -800, matching finishAnimalsStartPosition, and end at -350.
        gM.finishAnimalsGameObject = ImageObject("FinishAnimals", gM.finishCanvasGameObject, 0, -800, "finishAnimals");
        gM.finishAnimalsScript = gM.finishAnimalsGameObject.AddComponent<FinishAnimals>();
        gM.finishAnimalsScript.finishAnimalsGameObject = gM.finishAnimalsGameObject;
        gM.finishAnimalsScript.finishAnimalsStartPosition = new Vector3(0, -800, 0);
        gM.finishAnimalsScript.finishAnimalsEndPosition = new Vector3(0, -350, 0);
        gM.finishAnimalsScript.finishAnimalsMoveTime = 0.6f;
        gM.finishAnimalsScript.finishAnimalsEase = Ease.OutBack;
        gM.rankingScript = ImageObject("FinishRanking", gM.finishCanvasGameObject, 300, 760, "finishRanking").AddComponent<Ranking>();
        gM.rankingScript.rankingGameObject = gM.rankingScript.gameObject;
        // startY is in world units, not pixels: 700 × 10 / 1080 gives about 6.48.
        gM.rankingScript.startY = 700 * Pixel;
        gM.rankingScript.time = 0.5f;
        // Five texts go by reflection to finishRanking1ScoreText through finishRanking5ScoreText,
        // at y 160, 80, 0, -80 and -160.
        for (int rank = 1; rank <= 5; rank++)
        {
            string name = "finishRanking" + rank + "ScoreText";
            typeof(GameManager).GetField(name).SetValue(gM, TextObject(name, gM.rankingScript.gameObject, 0, 240 - 80 * rank, "0"));
        }
        gM.reStartButtonGameObject = Add("ReStartButton", gM.finishCanvasGameObject, 0, -420);
        gM.reStartButtonScript = gM.reStartButtonGameObject.AddComponent<ReStartButton>();
        gM.reStartButtonScript.reStartButtonBodyGameObject = ImageObject("ReStartButtonBody", gM.reStartButtonGameObject, 0, 0, "reStartButton");
        gM.reStartButtonScript.reStartButtonEase = Ease.InOutSine;
        gM.reStartButtonScript.reStartButtonEaseTime = 0.6f;
        gM.reStartButtonScript.reStartButtonEaseScale = 1.1f;
        Button(gM.reStartButtonGameObject, gM.reStartButtonScript.OnClick);

        // the sample scene's panel that pops up
        GameObject sample = Canvas("SampleAnime");
        // A separate canvas whose panel starts hidden; "click HogeButton" calls the controller's
        // hoge.
        SampleAnime.GameController controller = sample.AddComponent<SampleAnime.GameController>();
        controller.panel = ImageObject("Panel", sample, 0, 0, "panel");
        controller.panel.SetActive(false);
        Button(ImageObject("HogeButton", sample, 0, -480, "hogeButton"), controller.hoge);

        // Target x for each of the five arrow positions, from 5.8 for left to -5.8 for right, with
        // a shared y of 4.5 and a move time of 0.5.
        gM.moveLeftX = 5.8f;
        gM.moveCenterLeftX = 2.2f;
        gM.moveCenterX = 0.06f;
        gM.moveCenterRightX = -2.1f;
        gM.moveRightX = -5.8f;
        gM.moveY = 4.5f;
        gM.moveTime = 0.5f;
        gM.animalDestroyTime = 0.8f;
        gM.blockTime = 0.5f;
        gM.shakeX = 0.3f;
        gM.shakeY = 0.1f;
        // Six GameManager flags start true in one chained assignment, the two sound flags
        // included.
        gM.openingFlag = gM.startFlag = gM.finishCoroutineFlag = gM.tapFlag = gM.soundBgmFlag = gM.soundSeFlag = true;
        return gM;
    }

    static GameObject Add(string name, GameObject parent, float x, float y, params Type[] components)
    {
        // The GameObject is created with the listed components. SetParent with false keeps local
        // values, and localPosition is set afterwards, so x and y are always in the parent's space
        // and z is always 0. Under a canvas root that space is pixels; with no parent it is world
        // units.
        GameObject go = new GameObject(name, components);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform, false);
        }
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static GameObject Canvas(string name)
    {
        // A root with a RectTransform, scaled by Pixel on x and y only, so the pixel offsets of
        // its children become world units while z scale stays 1.
        GameObject canvas = Add(name, null, 0, 0, typeof(RectTransform));
        canvas.transform.localScale = new Vector3(Pixel, Pixel, 1);
        return canvas;
    }

    Sprite Art(string name)
    {
        // A null name gives no sprite at all, which Show prints as "none". Any other name returns
        // the cached Sprite, creating it on first use.
        if (name == null)
        {
            return null;
        }
        if (!art.TryGetValue(name, out Sprite sprite))
        {
            art[name] = sprite = new Sprite { name = name };
        }
        return sprite;
    }

    // blank placeholder art and sounds for a component's unset fields, named after them
    static void Assets<T>(Component component) where T : UnityEngine.Object, new()
    {
        // Walks the public fields of the component's actual type and fills only those typed
        // exactly T and still null. Fields set earlier keep their value, and List<Sprite> fields
        // are left alone. Each new object is named after its field, so a field x gets an asset
        // named "x". This must run after the assignments that should win.
        foreach (var field in component.GetType().GetFields())
        {
            if (field.FieldType == typeof(T) && field.GetValue(component) == null)
            {
                field.SetValue(component, new T { name = field.Name });
            }
        }
    }

    GameObject SpriteObject(string name, GameObject parent, float x, float y, string sprite)
    {
        // A null sprite name leaves the renderer without a sprite.
        GameObject go = Add(name, parent, x, y, typeof(SpriteRenderer));
        go.GetComponent<SpriteRenderer>().sprite = Art(sprite);
        return go;
    }

    GameObject ImageObject(string name, GameObject parent, float x, float y, string sprite, params Type[] more)
    {
        // RectTransform and Image come first, then each extra type in order, such as CanvasGroup.
        GameObject go = Add(name, parent, x, y, typeof(RectTransform), typeof(Image));
        go.GetComponent<Image>().sprite = Art(sprite);
        foreach (Type type in more)
        {
            go.AddComponent(type);
        }
        return go;
    }

    static Text TextObject(string name, GameObject parent, float x, float y, string text)
    {
        // Text elements need no art, so this helper does not touch the cache and is static.
        Text component = Add(name, parent, x, y, typeof(RectTransform), typeof(Text)).GetComponent<Text>();
        component.text = text;
        return component;
    }

    Collider2D Arrow(string name, GameObject arrows, out GameObject arrow)
    {
        // Every arrow is built at (0, -1.8) under Arrows with a 1.2 by 1.2 box collider, which is
        // what lets Hold find it by name.
        arrow = SpriteObject(name, arrows, 0, -1.8f, "arrow");
        BoxCollider2D collider = arrow.AddComponent<BoxCollider2D>();
        collider.size = new Vector2(1.2f, 1.2f);
        return collider;
    }

    // an animal's nine parts, the first named bodyObj
    List<GameObject> Parts(GameObject animal)
    {
        var parts = new List<GameObject>();
        for (int i = 0; i < partNames.Length; i++)
        {
            // Objects are named after the parts with "Obj" appended, such as "headObj", and placed
            // by the matching offset, without sprites of their own.
            parts.Add(SpriteObject(partNames[i] + "Obj", animal, partOffsets[i].x, partOffsets[i].y, null));
        }
        return parts;
    }

    List<Sprite> Body(string artName)
    {
        var sprites = new List<Sprite>();
        foreach (string part in partNames)
        {
            // Sprite names join the prefix and the part name, so Body("LIE") yields "LIEbody" and
            // "LIEhead" through "LIEleftLeg", all through the Art cache.
            sprites.Add(Art(artName + part));
        }
        return sprites;
    }

    GameObject Character(string name, GameObject parent, float x, float y, CharacterManager.AnimalType type)
    {
        GameObject character = Add(name, parent, x, y);
        // Gives a CharacterManager its type, nine parts and four body lists.
        CharacterManager manager = character.AddComponent<CharacterManager>();
        manager.animalType = type;
        manager.bodyObj = Parts(character);
        manager.bodyLORRETROImg = Body("KENTO");
        manager.bodyALSAROImg = Body("MAO");
        manager.bodyLIEImg = Body("LIE");
        manager.bodyGARDEZOImg = Body("GARDEZO");
        return character;
    }

    void Button(GameObject go, Action onClick)
    {
        // A later registration under the same name replaces the earlier one.
        buttons[go.name] = new KeyValuePair<GameObject, Action>(go, onClick);
    }

    // ---------- the commands ----------

    public void Command(string line)
    {
        // Words are split on spaces with empty entries dropped, so extra spacing is fine and a
        // blank line does nothing. A command with the wrong word count, or a number that does not
        // parse, falls through to "unknown command".
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        if (words[0] == "click" && words.Length == 2)
        {
            Click(words[1]);
        }
        else if (words[0] == "tap" && words.Length == 2)
        {
            // "tap" is a hold of zero seconds, which Hold stretches to one frame.
            Hold(words[1], 0f);
        }
        else if (words[0] == "hold" && words.Length == 3 && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float holdSeconds))
        {
            // Numbers parse with the invariant culture, so "1.5" works in any locale, while "1,5"
            // makes the line unknown.
            Hold(words[1], holdSeconds);
        }
        else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float waitSeconds))
        {
            Wait(waitSeconds);
        }
        else if (words[0] == "show" && words.Length <= 2)
        {
            // "show" alone prints every root; "show NAME" prints one subtree.
            Show(words.Length == 2 ? words[1] : null);
        }
        else
        {
            output.WriteLine("unknown command: " + line);
        }
    }

    // the button's handler runs as Unity's Button calls what the scene wires to it
    void Click(string name)
    {
        // The button must be registered, active in the hierarchy and not scaled to zero on either
        // axis; otherwise no handler is called.
        if (!buttons.TryGetValue(name, out KeyValuePair<GameObject, Action> button) || !button.Key.activeInHierarchy
            || button.Key.transform.lossyScale.x == 0 || button.Key.transform.lossyScale.y == 0)
        {
            output.WriteLine("no active button " + name);
            return;
        }
        // The handler runs directly, then one frame is stepped before the next command.
        button.Value();
        Player.Frame();
    }

    // the pointer presses on the object's collider, stays down, and is released
    void Hold(string name, float seconds)
    {
        GameObject target = GameObject.Find(name);
        // Only an object with a Collider2D can be tapped; objects wired only through Button give
        // "nothing to tap".
        if (target == null || target.GetComponent<Collider2D>() == null)
        {
            output.WriteLine("nothing to tap named " + name);
            return;
        }
        // The pointer goes down at the screen point of the object's world position, projected
        // through Camera.main.
        Player.Press(Camera.main.WorldToScreenPoint(target.transform.position));
        // The hold lasts at least one frame: Math.Max raises zero or less to frameTime, which Wait
        // turns into exactly one frame. After release, one more frame is stepped.
        Wait(Math.Max(seconds, Player.frameTime));
        Player.Release();
        Player.Frame();
    }

    public void Wait(float seconds)
    {
        // The frame count is seconds divided by frame time, rounded to nearest. With a frame time
        // of 0.02, "wait 1" steps 50 frames, while a wait below half a frame, or a negative one,
        // steps none.
        for (int frames = (int)Math.Round(seconds / Player.frameTime); frames > 0; frames--)
        {
            Player.Frame();
        }
    }

    void Show(string name)
    {
        GameObject target = name == null ? null : GameObject.Find(name);
        // An unknown name prints a message and then no objects, because the array holds only null
        // and the loop skips null roots. Sounds and bgm are still reported.
        if (name != null && target == null)
        {
            output.WriteLine("nothing active named " + name);
        }
        foreach (GameObject root in name == null ? Player.rootObjects : new[] { target })
        {
            // Roots whose names start with "[" are left out of the listing.
            if (root != null && !root.name.StartsWith("["))
            {
                Print(root, "");
            }
        }
        foreach (string sound in AudioSource.played)
        {
            output.WriteLine("sound: " + sound);
        }
        // Each sound is printed only once, because the played list is cleared after reporting.
        AudioSource.played.Clear();
        AudioSource bgm = gameManager.GetComponent<AudioSource>();
        // Reads the GameManager's own AudioSource: its clip name or "none", then "playing" or
        // "paused".
        output.WriteLine("bgm: " + (bgm.clip == null ? "none" : bgm.clip.name) + (bgm.isPlaying ? " playing" : " paused"));
    }

    void Print(GameObject go, string indent)
    {
        // An inactive object is skipped together with all its children.
        if (!go.activeInHierarchy)
        {
            return;
        }
        Transform t = go.transform;
        // Position is printed in world space and scale in local space.
        string line = indent + go.name + " " + Numbers(t.position.x, t.position.y) + " scale " + Numbers(t.localScale.x, t.localScale.y);
        Vector3 euler = Euler(t.rotation);
        // Rotation is printed only when the absolute values of the three angles add up to more
        // than half a degree.
        if (Math.Abs(euler.x) + Math.Abs(euler.y) + Math.Abs(euler.z) > 0.5f)
        {
            line += " rotation " + Numbers(euler.x, euler.y, euler.z);
        }
        SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
        if (renderer != null)
        {
            // Both the renderer's colour and its material's colour are listed when they are not
            // opaque white.
            line += " sprite " + (renderer.sprite == null ? "none" : renderer.sprite.name) + Tint(renderer.color) + Tint(renderer.material.color);
        }
        Image image = go.GetComponent<Image>();
        if (image != null)
        {
            // Fill is shown only below 1, for example the setting button's circle at 0.
            line += " sprite " + (image.sprite == null ? "none" : image.sprite.name) + Tint(image.color) + (image.fillAmount < 1 ? " fill " + Numbers(image.fillAmount) : "");
        }
        Text text = go.GetComponent<Text>();
        if (text != null)
        {
            line += " text \"" + text.text + "\"" + Tint(text.color);
        }
        CanvasGroup group = go.GetComponent<CanvasGroup>();
        if (group != null)
        {
            line += " alpha " + Numbers(group.alpha);
        }
        Slider slider = go.GetComponent<Slider>();
        if (slider != null)
        {
            line += " value " + Numbers(slider.value);
        }
        output.WriteLine(line);
        for (int i = 0; i < t.childCount; i++)
        {
            Print(t.GetChild(i).gameObject, indent + "  ");
        }
    }

    static string Tint(Color c)
    {
        // Exactly opaque white prints nothing; any other colour prints all four components.
        return c.r == 1 && c.g == 1 && c.b == 1 && c.a == 1 ? "" : " color " + Numbers(c.r, c.g, c.b, c.a);
    }

    static string Numbers(params float[] values)
    {
        // Up to two decimals, trailing zeros dropped, invariant culture: 2.5 prints "2.5", 0.056
        // prints "0.06" and 3 prints "3".
        return "(" + string.Join(", ", Array.ConvertAll(values, v => v.ToString("0.##", CultureInfo.InvariantCulture))) + ")";
    }

    // Euler angles in Unity's order (z, x, then y), for printing
    static Vector3 Euler(Quaternion q)
    {
        // Gives degrees in -180..180 for y and z and -90..90 for x, so -20 prints as -20, not 340.
        // The clamp keeps Asin from returning NaN when rounding pushes its argument past ±1. A 30
        // degree turn about z, with q = (0, 0, sin 15°, cos 15°), gives z = atan2(sin 30°, cos
        // 30°) = 30 and x = y = 0.
        double degrees = 180 / Math.PI;
        double x = Math.Asin(Math.Clamp(2 * (q.w * q.x - q.y * q.z), -1, 1));
        double y = Math.Atan2(2 * (q.x * q.z + q.w * q.y), 1 - 2 * (q.x * q.x + q.y * q.y));
        double z = Math.Atan2(2 * (q.x * q.y + q.w * q.z), 1 - 2 * (q.x * q.x + q.z * q.z));
        return new Vector3((float)(x * degrees), (float)(y * degrees), (float)(z * degrees));
    }
}
