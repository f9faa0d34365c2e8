/*
 * Runs a Unity tap game in four phases, chosen each frame by flags in Update: an opening screen, a
 * level-select screen with settings and ranking boards, the play phase, and a finish sequence.
 * Choosing a level starts the GameStart coroutine, which shuffles the level's animals into
 * choicedAnimals, builds the animal and house lists, reveals the houses through HouseAppearance
 * and then clears startFlag. During play, each mouse press starts tapAction, which maps the tapped
 * arrow collider to the name at the same index of choicedAnimals; a timer event can reorder that
 * list mid-round. When finishFlag is set, GameFinish plays the score and ranking animation once,
 * and finish() resets everything back to the select screen. Update starts these coroutines
 * repeatedly, so tapFlag and finishCoroutineFlag keep them from overlapping.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

    public GameObject arrowsGameObject;
    public GameObject animalListGameObject;
    public GameObject playGameObject;
    public GameObject scoreTextGameObject;
    public GameObject scoreAddTextGameObject;
    public GameObject backGroundGameObject;
    public GameObject finishCanvasGameObject;
    public GameObject leftArrowGameObject;
    public GameObject rightArrowGameObject;
    public GameObject curtainGameObject;
    public GameObject finishLightGameObject;
    public GameObject finishLight0GameObject;
    public GameObject finishLight1GameObject;
    public GameObject finishScoreGameObject;
    public GameObject finishAnimalsGameObject;
    public GameObject finishScoreGlitterGameObject;
    public GameObject gameStatusCanvasGameObject;
    public GameObject backGroundCanvasGameObject;
    public GameObject settingGameCanvasGameObject;
    public GameObject backGroundPartsCanvasGameObject;
    public GameObject openingScreenGameObject;
    public GameObject gameSelectScreenGameObject;
    public GameObject gameStartCanvasGameObject;
    public GameObject openingStartButtonGameObject;
    public GameObject startButtonGameObject;
    public GameObject reStartButtonGameObject;
    public GameObject houseListGameObject;
    public GameObject houseAnimalListGameObject;
    public GameObject settingBoardGameObject;
    public GameObject rankingBoardGameObject;
    public Text finishScoreTextComponent;
    public Text scoreTextComponent;
    public Animal animal;
    public AnimalList animalList;
    public Score score;
    /// <summary>
    /// Reference passed to the Animal and AnimalList calls and used for clip lookups and tapFlag
    /// writes; tapAction reads tapFlag on this component but writes it through gM, so its guard
    /// only holds when gM refers to this same component.
    /// </summary>
    public GameManager gM;
    public AnimalList animalListScript;
    public Animal animalScript;
    public StartButton startButtonScript;
    public HouseList houseListScript;
    public HouseAnimalList houseAnimalListScript;
    public OpeningStartButton openingStartButtonScript;
    public ReStartButton reStartButtonScript;
    public Curtain curtainScript;
    public FinishLight finishLightScript;
    public FinishScore finishScoreScript;
    public FinishScoreGlitter finishScoreGlitterScript;
    public FinishAnimals finishAnimalsScript;
    public Timer timerScript;
    public Arrows arrowsScript;
    public SignBoard signBoardScript;
    public PromptCircle promptCircleScript;
    public Ranking rankingScript;
    public OpeningLORRETRO openingLORRETROScript;
    public OpeningALSARO openingALSAROScript;
    public Road roadScript;
    public Stage stageScript;
    public Cloud cloudScript;
    public SettingButton settingButtonScript;
    public SettingBoard settingBoardScript;
    public SettingBoardCloseButton settingBoardCloseButtonScript;
    public RankingButton rankingButtonScript;
    public RankingBoard rankingBoardScript;
    public RankingBoardCloseButton rankingBoardCloseButtonScript;
    public SettingGameButton settingGameButtonScript;
    public SettingGame settingGameScript;
    public SettingGameStartButton settingGameStartButtonScript;
    public SettingGameBackHomeButton settingGameBackHomeButtonScript;

    /// <summary>
    /// Compared by identity against the collider under a tap; level1 accepts only the left and
    /// right arrows, level2 adds colCenterArrow, and level3 uses left, both centre-side arrows and
    /// right.
    /// </summary>
    public Collider2D colLeftArrow;
    public Collider2D colCenterLeftArrow;
    public Collider2D colCenterArrow;
    public Collider2D colCenterRightArrow;
    public Collider2D colRightArrow;

    /// <summary>
    /// Both sources are reassigned in SoundFirstSetting, so values set for them in the inspector
    /// are overwritten at Start.
    /// </summary>
    public AudioSource cryAudioSource;
    public AudioClip lorretroCryAudio;
    public AudioClip alsaroCryAudio;
    public AudioClip lieCryAudio;
    public AudioClip daiCryAudio;
    public AudioClip finishLightAudio;
    public AudioSource bgmAudioSource;
    public AudioClip startBgmAudio;
    public AudioClip gameBgmAudio;
    public AudioClip finishBgmAudio;

    public Text scoreText;
    /// <summary>
    /// Score of the current round; it is zeroed only in GameStart, so after a round it still holds
    /// the last score when the select screen reads it in Update.
    /// </summary>
    public int scoreCount = 0;

    public Text finishRanking1ScoreText;
    public Text finishRanking2ScoreText;
    public Text finishRanking3ScoreText;
    public Text finishRanking4ScoreText;
    public Text finishRanking5ScoreText;
    public Text level1Ranking1ScoreText;
    public Text level1Ranking2ScoreText;
    public Text level1Ranking3ScoreText;
    public Text level1Ranking4ScoreText;
    public Text level1Ranking5ScoreText;
    public Text level2Ranking1ScoreText;
    public Text level2Ranking2ScoreText;
    public Text level2Ranking3ScoreText;
    public Text level2Ranking4ScoreText;
    public Text level2Ranking5ScoreText;
    public Text level3Ranking1ScoreText;
    public Text level3Ranking2ScoreText;
    public Text level3Ranking3ScoreText;
    public Text level3Ranking4ScoreText;
    public Text level3Ranking5ScoreText;

    public Sprite spriteLORRETRO;
    public Sprite spriteALSARO;
    public Sprite spriteLIE;
    public Sprite spriteDAI;

    /// <summary>
    /// useAnimals is the level's pool and is drained to empty by the shuffle in GameStart;
    /// choicedAnimals is the shuffled result, read by lane with index 0 as the leftmost arrow and
    /// the last index as the rightmost.
    /// </summary>
    private List<string> useAnimals = new List<string>();
    private List<string> choicedAnimals = new List<string>();

    /// <summary>
    /// The x values per lane, together with the shared y and scale, are handed to Animal.TapAnimal
    /// for the tapped arrow; blockTime is the extra wait before the next animal is created when the
    /// tap result is not an animal name.
    /// </summary>
    public float moveLeftX;
    public float moveCenterLeftX;
    public float moveCenterX;
    public float moveCenterRightX;
    public float moveRightX;
    public float moveY;
    public float scale;
    public float moveTime;
    public float animalDestroyTime;
    public float blockTime;
    public float animalAlpha;
       
    public float shakeX;
    public float shakeY;

    public int swipeAnimalCount;

    /// <summary>
    /// Once openingFlag is false, the pair startFlag and finishFlag picks the phase in Update; the
    /// button flags hold what the button scripts reported on the current frame.
    /// </summary>
    public bool openingFlag;
    public bool openingButtonFlag;
    public bool reStartButtonFlag;
    public bool startFlag;
    public bool startButtonFlag;
    public bool finishFlag;
    public bool finishCoroutineFlag;
    public bool tapFlag;
    public bool moveScoreTextFlag;
    public bool promptCircleFlag;
    public bool settingButtonFlag;
    public bool settingBoardOpenFlag;
    public bool settingBoardCloseButtonFlag;
    public bool rankingButtonFlag;
    public bool rankingBoardOpenFlag;
    public bool rankingBoardCloseButtonFlag;
    public bool settingGameButtonFlag;
    public bool settingGameOpenFlag;
    public bool settingGameStartButtonFlag;
    public bool settingGameBackHomeButtonFlag;
    public bool soundBgmFlag;
    public bool soundSeFlag;
    public bool totalScoreActionFlag;

    /// <summary>
    /// Kept as a field so the code after the blockTime and 0.4 second waits in tapAction still sees
    /// the result of the tap it started with.
    /// </summary>
    string tapResult;
    public int continuousCorrectCount = 0;

    /// <summary>
    /// Only "level1", "level2" and "level3" have branches anywhere in this class; any other value
    /// skips every level-specific block.
    /// </summary>
    public int gameLevel;
    public string selectLevel;

    /// <summary>
    /// Awake runs before Start, so orientation, frame rate and the opening-only layout are in place
    /// before sound and opening animations begin.
    /// </summary>
    void Awake() {
        ScreenSetting();
        SetOpeningGameObject();
    }

    //電源入れた時の初期設定
    void Start () {
        // SoundFirstSetting always starts the start BGM, and SoundSetting pauses it again at once
        // when soundBgmFlag is false, so the two calls must stay in this order.
        SoundFirstSetting();
        SoundSetting();
        MoveOpeningAnimal();
        openingStartButtonScript.ButtonScaling();
    }

    // Update is called once per frame
    void Update () {
        // Branches are tested in order, so the opening screen wins over every other flag. A frame
        // without an opening tap returns early. A tap clears the button, hides the opening screen,
        // shows the select screen and stops the opening animals, and the following frames follow
        // startFlag.
        if (openingFlag) {
            openingButtonFlag = openingStartButtonScript.CheckButtonTap();
            if (!openingButtonFlag) {
                return;
            }

            openingStartButtonScript.SetFalseFlag();
            openingFlag = false;
            openingScreenGameObject.SetActive(false);
            startButtonScript.CheckOpenedStartButton();
            startButtonScript.ButtonScaling();
            gameSelectScreenGameObject.SetActive(true);
            openingLORRETROScript.Stop();
            openingALSAROScript.Stop();
        } else if(startFlag) {
            // totalScoreActionFlag is raised by GameFinish after the ranking is saved, so the last
            // round's score reaches the start button once; a score of 0 leaves the flag raised
            // until a later round scores.
            if (totalScoreActionFlag && scoreCount > 0) {
                totalScoreActionFlag = false;
                startButtonScript.SetOpenedStartButton(scoreCount);
            }

            // While a board is open, only that board's handler runs and the method returns before
            // the start button is read, so a level cannot be started behind an open board; with
            // both boards closed, both handlers poll their open buttons.
            if (settingBoardOpenFlag) {
                GameStartSetting();
                return;
            } else if (rankingBoardOpenFlag) {
                GameStartRanking();
                return;
            } else {
                GameStartSetting();
                GameStartRanking();    
            }

            // The level is read from the start button before its flag is cleared; GameStart then
            // runs as a coroutine, and startFlag stays true until its intro ends.
            startButtonFlag = startButtonScript.checkTap();
            if (!startButtonFlag) {
                return;
            }
            selectLevel = startButtonScript.SetLevel();
            startButtonScript.SetFalseFlag();
            StartCoroutine("GameStart");
        //個別ゲーム操作
        } else if (!startFlag && !finishFlag) {
            // GameSetting returns true while the in-game settings board is open, and on the frame
            // it opens, so taps, score text and house changes are all skipped for that frame.
            if (GameSetting()) {
                return;
            }

            // A coroutine starts on every press, but tapAction exits at once while tapFlag is
            // false, so only one tap is processed at a time.
            if (Input.GetMouseButtonDown(0)) {
                StartCoroutine("tapAction");
            }

            // The flag is cleared right after starting both coroutines, so each time it is raised
            // gives exactly one pulse and one floating add-score text.
            if (moveScoreTextFlag) {
                StartCoroutine("scoreTextScale");
                StartCoroutine("addscoreTextMoving");
                moveScoreTextFlag = false;
            }

            // N0 adds group separators and no decimals, so 12345 shows as 12,345 under an English
            // culture; the finish screen uses plain ToString instead.
            scoreTextComponent.text = scoreCount.ToString("N0");

            //時間経過による家美女で切り替わると動物リストも切り替わるイベント
            if (timerScript.ChangeHouse()) {
                // On a timer house change, choicedAnimals is reordered in place so each arrow lane
                // maps to a different name. Level1 swaps the two, so [A,B] becomes [B,A]. Level2
                // rotates right, so [A,B,C] becomes [C,A,B]. Level3 reverses, so [A,B,C,D] becomes
                // [D,C,B,A].
                if (selectLevel == "level1") {
                    string firstAnimal = choicedAnimals[0];
                    choicedAnimals[0] = choicedAnimals[1];
                    choicedAnimals[1] = firstAnimal;
                } else if (selectLevel == "level2") {
                    string firstHouseAnimal = choicedAnimals[0];
                    string middleHouseAnimal = choicedAnimals[1];
                    choicedAnimals[0] = choicedAnimals[2];
                    choicedAnimals[1] = firstHouseAnimal;
                    choicedAnimals[2] = middleHouseAnimal;
                } else if (selectLevel == "level3") {
                    string firstAnimal = choicedAnimals[0];
                    string secondAnimal = choicedAnimals[1];
                    string thirdAnimal = choicedAnimals[2];
                    choicedAnimals[0] = choicedAnimals[3];
                    choicedAnimals[1] = thirdAnimal;
                    choicedAnimals[2] = secondAnimal;
                    choicedAnimals[3] = firstAnimal;
                }
                // Both house lists are relocated from the reordered list, and in level1 the sign
                // board is turned to the new leftmost name.
                houseListScript.ChangeLocale(choicedAnimals, selectLevel);
                houseAnimalListScript.ChangeLocale(choicedAnimals, selectLevel);

                if (selectLevel == "level1") {
                    signBoardScript.SetRotation(choicedAnimals[0], selectLevel);
                }
            }
        //終了処理
        } else if (!startFlag && finishFlag) {
            // Update starts this every frame of the finish phase. GameFinish clears
            // finishCoroutineFlag on entry and exits while it is false, so the sequence plays once
            // until finish() raises the flag again.
            StartCoroutine("GameFinish");

            reStartButtonFlag = reStartButtonScript.CheckButtonTap();
            if (!reStartButtonFlag) {
                return;
            }

            finish();
        }
    }

    /// <summary>
    /// ゲームスタート前の設定イベント（設定ボタン）
    /// </summary>
    private void GameStartSetting() {
        // The open tap is ignored while the board is already open. Each handled tap clears the
        // button script's own flag so the same tap is not reported again on the next frame.
        settingButtonFlag = settingButtonScript.CheckTap();
        if (settingButtonFlag && !settingBoardOpenFlag) {
            settingBoardScript.OpenBoard();
            settingBoardOpenFlag = true;
            settingButtonScript.SetFalseFlag();
            settingButtonFlag = false;
        }

        settingBoardCloseButtonFlag = settingBoardCloseButtonScript.CheckTap();
        if (settingBoardCloseButtonFlag) {
            settingBoardScript.CloseBoard();
            settingBoardCloseButtonFlag = false;
            settingBoardOpenFlag = false;
            settingBoardCloseButtonScript.SetFalseFlag();
        }
    }

    /// <summary>
    /// ゲームスタート前の設定イベント（ランキングボタン）
    /// </summary>
    private void GameStartRanking() {
        // All three level rankings are rewritten each frame this runs, so the board shows scores
        // saved by the last GameFinish as soon as it opens; the open and close buttons then work
        // as in GameStartSetting.
        SetRankingText("level1", level1Ranking1ScoreText, level1Ranking2ScoreText, level1Ranking3ScoreText, level1Ranking4ScoreText, level1Ranking5ScoreText);
        SetRankingText("level2", level2Ranking1ScoreText, level2Ranking2ScoreText, level2Ranking3ScoreText, level2Ranking4ScoreText, level2Ranking5ScoreText);
        SetRankingText("level3", level3Ranking1ScoreText, level3Ranking2ScoreText, level3Ranking3ScoreText, level3Ranking4ScoreText, level3Ranking5ScoreText);

        rankingButtonFlag = rankingButtonScript.CheckTap();
        if (rankingButtonFlag && !rankingBoardOpenFlag) {
            rankingBoardScript.OpenBoard();
            rankingBoardOpenFlag = true;
            rankingButtonScript.SetFalseFlag();
            rankingButtonFlag = false;
        }

        rankingBoardCloseButtonFlag = rankingBoardCloseButtonScript.CheckTap();
        if (rankingBoardCloseButtonFlag) {
            rankingBoardScript.CloseBoard();
            rankingBoardCloseButtonFlag = false;
            rankingBoardOpenFlag = false;
            rankingBoardCloseButtonScript.SetFalseFlag();
        }
    }


    /// <summary>
    /// Decides whether play input is skipped this frame. All three buttons are polled before
    /// branching. Opening the board stops the timer. While the board is open, back-home closes it
    /// and returns to the select screen through finish(). Resume closes it and restarts the timer,
    /// and any frame with the board open, including the resume frame, returns true.
    /// </summary>
    private bool GameSetting() {
        settingGameButtonFlag = settingGameButtonScript.CheckTap();
        settingGameStartButtonFlag = settingGameStartButtonScript.CheckTap();
        settingGameBackHomeButtonFlag = settingGameBackHomeButtonScript.CheckTap();

        if (settingGameButtonFlag) {
            settingGameScript.OpenBoard();
            settingGameButtonScript.SetFalseFlag();
            settingGameButtonFlag = false;
            settingGameOpenFlag = true;
            timerScript.TimerStop();
            return true;
        } else if (settingGameOpenFlag) {
            if (settingGameBackHomeButtonFlag) {
                settingGameBackHomeButtonFlag = false;
                settingGameBackHomeButtonScript.SetFalseFlag();
                settingGameScript.CloseBoard();
                settingGameOpenFlag = false;
                startFlag = true;
                finish();
                return true;
            } else if (settingGameStartButtonFlag) {
                settingGameStartButtonFlag = false;
                settingGameStartButtonScript.SetFalseFlag();
                settingGameScript.CloseBoard();
                settingGameOpenFlag = false;
                timerScript.TimerReStart();
            }
            return true;
        } else {
            return false;
        }
    }

    /// <summary>
    /// ゲーム終了処理
    /// reStartButtonScript.CheckButtonTapとは違うので注意
    /// </summary>
    private void finish() {
        // The restart flag is cleared first so the tap that ended the finish screen is not handled
        // again. Finish objects return to their start positions and finishCoroutineFlag is raised
        // for the next GameFinish. Setting startFlag and clearing finishFlag sends Update to the
        // select branch, and the start BGM plays only when soundBgmFlag is set.
        reStartButtonFlag = false;
        reStartButtonScript.SetFalseFlag();
        curtainScript.MoveStartPosition(curtainGameObject);
        finishAnimalsScript.MoveStartPosition();
        finishScoreScript.MoveStartPosition(finishScoreGameObject);
        finishScoreGlitterScript.MoveStartPosition();
        finishLightScript.MoveStartPosition(finishLight0GameObject, finishLight1GameObject);
        rankingScript.MoveStartPosition();
        arrowsScript.Stop();
        reStartButtonScript.Initialize();

        finishCoroutineFlag = true;
        finishCanvasGameObject.SetActive(false);
        openingFlag = false;
        startFlag = true;
        finishFlag = false;
        gameStatusCanvasGameObject.SetActive(true);
        gameStartCanvasGameObject.SetActive(true);
        gameSelectScreenGameObject.SetActive(true);
        finishCanvasGameObject.SetActive(true);//背景のカーテンなどを表示する為オンにする

        cloudScript.InitializeMoveCloud();

        // Animals stored in houses from the last round are cleared here; the houses themselves are
        // rebuilt in GameStart.
        houseAnimalListScript.Delete();


        bgmAudioSource.clip = startBgmAudio;
        if (soundBgmFlag) {
            bgmAudioSource.Play();
        }
    }

    /// <summary>
    /// ゲーム開始処理
    /// </summary>
    IEnumerator GameStart() {
        // Builds a round for selectLevel and plays its intro. The arrows and status canvas are
        // hidden first, so nothing can be tapped, and startFlag stays true until the end, so
        // Update stays out of the play branch meanwhile.
        backGroundCanvasGameObject.SetActive(true);
        backGroundPartsCanvasGameObject.SetActive(true);
        settingGameCanvasGameObject.SetActive(true);
        playGameObject.SetActive(false);
        arrowsGameObject.SetActive(false);
        gameStatusCanvasGameObject.SetActive(false);
        SetUseAnimals();

        // Draws without replacement. Each pass picks an index from the remaining pool (int
        // Random.Range excludes the upper bound) and removes that name. For level2 the picks come
        // from 0..2, then 0..1, then index 0, giving for example [LIE, LORRETRO, ALSARO].
        // useAnimals ends empty, so SetUseAnimals must refill it every round.
        choicedAnimals = new List<string>();
        int useAnimalCount = useAnimals.Count;
        for (int i = 0; i < useAnimalCount; i++) {
            int random_key = Random.Range(0, (useAnimalCount - i));
            choicedAnimals.Add(useAnimals[random_key]);
            useAnimals.RemoveAt(random_key);
        }

        // The old animal entries are destroyed before four new ones are created, so entries from
        // earlier rounds do not stack; tapAction later creates one more with number 4 after each
        // tap.
        animalListScript.Destroy(gM);
        for (int i = 1; i <= 4; i++) {
            animalListScript.CreateAnimalList(gM, animal, i, choicedAnimals);
        }
        animalListGameObject.SetActive(true);

        //家リスト破棄・生成
        houseListScript.Destroy();
        // Houses and their animal locales are built from the same shuffled list that tapAction
        // indexes by lane.
        houseListScript.setHouses(choicedAnimals);
        houseAnimalListScript.SetStartLocale(choicedAnimals);

        //タイマー・分母分子のリセット
        scoreCount = 0;
        // The score and counters are cleared here and not in finish(), so the last score survives
        // until the next round starts.
        continuousCorrectCount = 0;
        scoreTextComponent.text = "0";
        houseListScript.countReset();
        timerScript.Reset();
        roadScript.SetRoad(selectLevel);
        // The sign board starts on the first shuffled name; in level1, Update turns it again after
        // every house change.
        signBoardScript.SetRotation(choicedAnimals[0], selectLevel);

        stageScript.SetStageText(selectLevel);

        yield return new WaitForSeconds(0.1f);

        //家が書けるモーション用に動物リストを非表示にする
        animalListGameObject.SetActive(false);
        playGameObject.SetActive(true);
        houseAnimalListGameObject.SetActive(true);
        gameStartCanvasGameObject.SetActive(false);
        finishCanvasGameObject.SetActive(false);
        arrowsScript.GameStart(selectLevel);

        // Each house is looked up as "House" plus its name before it is deactivated, because
        // GameObject.Find returns only active objects; the references go to HouseAppearance, which
        // runs alongside. The 2.2, 3.5 and 5 second waits cover the staggered reveals: the last
        // house appears at 1.15, 2.0 or 2.85 seconds, and its pop takes 0.7 seconds more.
        if (selectLevel == "level1") {
            GameObject leftHouse = GameObject.Find("House" + choicedAnimals[0]);
            leftHouse.SetActive(false);
            GameObject rightHouse = GameObject.Find("House" + choicedAnimals[1]);
            rightHouse.SetActive(false);
            StartCoroutine(HouseAppearance(leftHouse, null, null, null, rightHouse));
            yield return new WaitForSeconds(2.2f);

        } else if (selectLevel == "level2") {
            GameObject leftHouse = GameObject.Find("House" + choicedAnimals[0]);
            leftHouse.SetActive(false);
            GameObject centerHouse = GameObject.Find("House" + choicedAnimals[1]);
            centerHouse.SetActive(false);
            GameObject rightHouse = GameObject.Find("House" + choicedAnimals[2]);
            rightHouse.SetActive(false);
            StartCoroutine(HouseAppearance(leftHouse, null, centerHouse, null, rightHouse));
            yield return new WaitForSeconds(3.5f);

        } else if (selectLevel == "level3") {
            GameObject leftHouse = GameObject.Find("House" + choicedAnimals[0]);
            leftHouse.SetActive(false);
            GameObject centerLeftHouse = GameObject.Find("House" + choicedAnimals[1]);
            centerLeftHouse.SetActive(false);
            GameObject centerRightHouse = GameObject.Find("House" + choicedAnimals[2]);
            centerRightHouse.SetActive(false);
            GameObject rightHouse = GameObject.Find("House" + choicedAnimals[3]);
            rightHouse.SetActive(false);

            StartCoroutine(HouseAppearance(leftHouse, centerLeftHouse, null, centerRightHouse, rightHouse));
            yield return new WaitForSeconds(5f);
        }
        // The animal list appears only after the houses are in place. One second later the arrows
        // and status appear, and clearing startFlag moves Update to the play branch.
        animalListGameObject.SetActive(true);
        animalListScript.MoveAnimalList(animalListGameObject, 0f);

        //少し待って矢印と動物リスト、そして状態表示（ステージ・スコア・タイマー）を表示しゲーム開始
        yield return new WaitForSeconds(1f);
        arrowsGameObject.SetActive(true);
        gameStatusCanvasGameObject.SetActive(true);
        startFlag = false;
        finishFlag = false;
        // promptCircleFlag is raised for every level, so the first tap of any round calls Tapped,
        // but only level1 shows the prompt, 0.15 seconds later, between the first house child and
        // the first animal child.
        promptCircleFlag = true;
        if (selectLevel == "level1") {
            yield return new WaitForSeconds(0.15f);
            promptCircleScript.FirstPrompt(houseListGameObject.transform.GetChild(0).gameObject, animalListGameObject.transform.GetChild(0).gameObject);
        }
    }

    /// <summary>
    /// Reveals the houses left to right, starting 0.3 seconds in and 0.85 seconds apart. Each house
    /// scales to 1.2 and back over 0.7 seconds (two Yoyo loops return it to its start value), its
    /// HouseShadow child scales to 0.625 and back, and its lane's cry plays. Arguments a level does
    /// not use are passed as null and never touched. 1.8 seconds after the last reveal the looping
    /// game BGM is loaded, which is 4.65 seconds in for level3.
    /// </summary>
    IEnumerator HouseAppearance(GameObject leftHouse, GameObject centerLeftHouse, GameObject centerHouse, GameObject centerRightHouse, GameObject rightHouse) {
        yield return new WaitForSeconds(0.3f);
        if (selectLevel == "level1") {
            leftHouse.SetActive(true);
            leftHouse.transform.DOScale(1.2f, 0.35f).SetLoops(2, LoopType.Yoyo);
            leftHouse.transform.Find("HouseShadow").DOScale(0.625f, 0.35f).SetLoops(2, LoopType.Yoyo);
            if (soundSeFlag) {
                CryAnimal(choicedAnimals[0]);
            }

            yield return new WaitForSeconds(0.85f);

            rightHouse.SetActive(true);
            rightHouse.transform.DOScale(1.2f, 0.35f).SetLoops(2, LoopType.Yoyo);
            rightHouse.transform.Find("HouseShadow").DOScale(0.625f, 0.35f).SetLoops(2, LoopType.Yoyo);
            if (soundSeFlag) {
                CryAnimal(choicedAnimals[1]);
            }
        } else if (selectLevel == "level2") {
            leftHouse.SetActive(true);
            leftHouse.transform.DOScale(1.2f, 0.35f).SetLoops(2, LoopType.Yoyo);
            leftHouse.transform.Find("HouseShadow").DOScale(0.625f, 0.35f).SetLoops(2, LoopType.Yoyo);
            if (soundSeFlag) {
                CryAnimal(choicedAnimals[0]);
            }

            yield return new WaitForSeconds(0.85f);

            centerHouse.SetActive(true);
            centerHouse.transform.DOScale(1.2f, 0.35f).SetLoops(2, LoopType.Yoyo);
            centerHouse.transform.Find("HouseShadow").DOScale(0.625f, 0.35f).SetLoops(2, LoopType.Yoyo);
            if (soundSeFlag) {
                CryAnimal(choicedAnimals[1]);
            }

            yield return new WaitForSeconds(0.85f);

            rightHouse.SetActive(true);
            rightHouse.transform.DOScale(1.2f, 0.35f).SetLoops(2, LoopType.Yoyo);
            rightHouse.transform.Find("HouseShadow").DOScale(0.625f, 0.35f).SetLoops(2, LoopType.Yoyo);
            if (soundSeFlag) {
                CryAnimal(choicedAnimals[2]);
            }
        } else if (selectLevel == "level3") {
            leftHouse.SetActive(true);
            leftHouse.transform.DOScale(1.2f, 0.35f).SetLoops(2, LoopType.Yoyo);
            leftHouse.transform.Find("HouseShadow").DOScale(0.625f, 0.35f).SetLoops(2, LoopType.Yoyo);
            if (soundSeFlag) {
                CryAnimal(choicedAnimals[0]);
            }

            yield return new WaitForSeconds(0.85f);

            centerLeftHouse.SetActive(true);
            centerLeftHouse.transform.DOScale(1.2f, 0.35f).SetLoops(2, LoopType.Yoyo);
            centerLeftHouse.transform.Find("HouseShadow").DOScale(0.625f, 0.35f).SetLoops(2, LoopType.Yoyo);
            if (soundSeFlag) {
                CryAnimal(choicedAnimals[1]);
            }

            yield return new WaitForSeconds(0.85f);

            centerRightHouse.SetActive(true);
            centerRightHouse.transform.DOScale(1.2f, 0.35f).SetLoops(2, LoopType.Yoyo);
            centerRightHouse.transform.Find("HouseShadow").DOScale(0.625f, 0.35f).SetLoops(2, LoopType.Yoyo);
            if (soundSeFlag) {
                CryAnimal(choicedAnimals[2]);
            }

            yield return new WaitForSeconds(0.85f);

            rightHouse.SetActive(true);
            rightHouse.transform.DOScale(1.2f, 0.35f).SetLoops(2, LoopType.Yoyo);
            rightHouse.transform.Find("HouseShadow").DOScale(0.625f, 0.35f).SetLoops(2, LoopType.Yoyo);
            if (soundSeFlag) {
                CryAnimal(choicedAnimals[3]);
            }
        }

        yield return new WaitForSeconds(1.8f);

        bgmAudioSource.clip = gameBgmAudio;
        bgmAudioSource.loop = true;
        SoundSetting();
    }

    /// <summary>
    /// PlayOneShot lets cries overlap without cutting each other off. A name other than the four
    /// known ones plays nothing, and so does soundSeFlag being false; the clips are read through
    /// gM.
    /// </summary>
    void CryAnimal(string choicedAnimal) {
        if (!soundSeFlag) {
            return;
        }

        if (choicedAnimal == "LORRETRO") {
            cryAudioSource.PlayOneShot(gM.lorretroCryAudio);
        } else if (choicedAnimal == "ALSARO") {
            cryAudioSource.PlayOneShot(gM.alsaroCryAudio);
        } else if (choicedAnimal == "LIE") {
            cryAudioSource.PlayOneShot(gM.lieCryAudio);
        } else if (choicedAnimal == "DAI") {
            cryAudioSource.PlayOneShot(gM.daiCryAudio);
        }
    }

    /// <summary>
    /// ゲーム終了時の処理。
    /// </summary>
    public IEnumerator GameFinish() {
        // Timeline from entry: curtain at 0, score drops at 1.1 s, lights at 3.0 s, glitter at 4.6
        // s, light sound at 4.7 s, finish animals at 4.9 s, score slides left at 5.6 s, ranking
        // saved and shown at 5.8 s, restart button at 7.2 s.
        if (!finishCoroutineFlag) {
            yield break;
        }

        // The finish track plays once instead of looping, and SoundSetting keeps it paused when
        // BGM is off.
        bgmAudioSource.clip = finishBgmAudio;
        bgmAudioSource.loop = false;
        SoundSetting();

        finishCoroutineFlag = false;
        curtainGameObject.SetActive(false);
        finishLightGameObject.SetActive(false);
        reStartButtonGameObject.SetActive(false);
        finishScoreGlitterGameObject.SetActive(false);

        finishCanvasGameObject.SetActive(true);

        // All five rows go back to white so a yellow highlight from an earlier round does not
        // carry over.
        finishRanking1ScoreText.color = new Color(1, 1, 1);
        finishRanking2ScoreText.color = new Color(1, 1, 1);
        finishRanking3ScoreText.color = new Color(1, 1, 1);
        finishRanking4ScoreText.color = new Color(1, 1, 1);
        finishRanking5ScoreText.color = new Color(1, 1, 1);


        curtainGameObject.SetActive(true);
        curtainScript.Move(curtainGameObject);

        yield return new WaitForSeconds(1.1f);

        animalListGameObject.SetActive(false);
        playGameObject.SetActive(false);
        gameStatusCanvasGameObject.SetActive(false);
        // Plain ToString is used here, unlike the N0 play display, so 12345 shows as 12345.
        finishScoreTextComponent.text = scoreCount.ToString();
        finishScoreScript.MoveTopToBottom(finishScoreGameObject);

        yield return new WaitForSeconds(1.9f);
        finishLightGameObject.SetActive(true);
        finishLightScript.Move(finishLight0GameObject, finishLight1GameObject);

        yield return new WaitForSeconds(1.6f);
        finishScoreGlitterGameObject.SetActive(true);
        finishScoreGlitterScript.Move();

        yield return new WaitForSeconds(0.1f);
        if (soundSeFlag) {
            cryAudioSource.PlayOneShot(finishLightAudio);
        }
        yield return new WaitForSeconds(0.2f);
        finishAnimalsGameObject.SetActive(true);
        finishAnimalsScript.Move();

        yield return new WaitForSeconds(0.7f);
        finishLightGameObject.SetActive(false);
        finishScoreScript.MoveCenterToLeft(finishScoreGameObject);

        yield return new WaitForSeconds(0.2f);
        // SaveRanking gets the level and score and returns a rank string. "1" to "5" turns that
        // row yellow, and any other value highlights nothing. totalScoreActionFlag then lets the
        // select screen pass this score to the start button.
        string newScoreRank = rankingScript.SaveRanking(selectLevel, scoreCount);
        totalScoreActionFlag = true;
        SetRankingText(selectLevel, finishRanking1ScoreText, finishRanking2ScoreText, finishRanking3ScoreText, finishRanking4ScoreText, finishRanking5ScoreText);
        if (newScoreRank == "1") {
            finishRanking1ScoreText.color = new Color(1, 1, 0);
        } else if (newScoreRank == "2") {
            finishRanking2ScoreText.color = new Color(1, 1, 0);
        } else if (newScoreRank == "3") {
            finishRanking3ScoreText.color = new Color(1, 1, 0);
        } else if (newScoreRank == "4") {
            finishRanking4ScoreText.color = new Color(1, 1, 0);
        } else if (newScoreRank == "5") {
            finishRanking5ScoreText.color = new Color(1, 1, 0);
        }
        rankingScript.MoveTopToBottom();

        yield return new WaitForSeconds(1.4f);
        reStartButtonGameObject.SetActive(true);
        reStartButtonScript.ButtonScaling();
        yield return null;
    }

    /// <summary>
    /// ランキングスコア表示のセット
    /// </summary>
    /// <param name="level">レベル</param>
    /// <param name="LevelXRanking1ScoreText">レベルX用テキスト表示用変数名</param>
    /// <param name="LevelXRanking2ScoreText">レベルX用テキスト表示用変数名</param>
    /// <param name="LevelXRanking3ScoreText">レベルX用テキスト表示用変数名</param>
    /// <param name="LevelXRanking4ScoreText">レベルX用テキスト表示用変数名</param>
    /// <param name="LevelXRanking5ScoreText">レベルX用テキスト表示用変数名</param>
    void SetRankingText(string level, Text LevelXRanking1ScoreText, Text LevelXRanking2ScoreText, Text LevelXRanking3ScoreText, Text LevelXRanking4ScoreText, Text LevelXRanking5ScoreText) {
        // The dictionary from GetRanking must hold the five keys "levelN-RankM" for the given
        // level, and the M-th key goes to the M-th text: level2-Rank3 fills the third. Scores are
        // floats, so a stored 1200 prints as 1200. A level other than the three known ones leaves
        // all five texts unchanged.
        Dictionary<string, float> ranking = rankingScript.GetRanking(level);
        if (level == "level1") {
            LevelXRanking1ScoreText.text = ranking["level1-Rank1"].ToString();
            LevelXRanking2ScoreText.text = ranking["level1-Rank2"].ToString();
            LevelXRanking3ScoreText.text = ranking["level1-Rank3"].ToString();
            LevelXRanking4ScoreText.text = ranking["level1-Rank4"].ToString();
            LevelXRanking5ScoreText.text = ranking["level1-Rank5"].ToString();

        } else if (level == "level2") {
            LevelXRanking1ScoreText.text = ranking["level2-Rank1"].ToString();
            LevelXRanking2ScoreText.text = ranking["level2-Rank2"].ToString();
            LevelXRanking3ScoreText.text = ranking["level2-Rank3"].ToString();
            LevelXRanking4ScoreText.text = ranking["level2-Rank4"].ToString();
            LevelXRanking5ScoreText.text = ranking["level2-Rank5"].ToString();

        } else if (level == "level3") {
            LevelXRanking1ScoreText.text = ranking["level3-Rank1"].ToString();
            LevelXRanking2ScoreText.text = ranking["level3-Rank2"].ToString();
            LevelXRanking3ScoreText.text = ranking["level3-Rank3"].ToString();
            LevelXRanking4ScoreText.text = ranking["level3-Rank4"].ToString();
            LevelXRanking5ScoreText.text = ranking["level3-Rank5"].ToString();

        }
    }

    /// <summary>
    /// Handles one tap during play. tapFlag is cleared at entry and set again on every exit path,
    /// so presses that arrive while an earlier tap is still waiting are dropped.
    /// </summary>
    IEnumerator tapAction() {
        if (!tapFlag) {
            yield break;
        }

        gM.tapFlag = false;
        // The first press of a round dismisses the prompt circle, even if it misses every arrow.
        if (promptCircleFlag) {
            promptCircleScript.Tapped();
            promptCircleFlag = false;

        }

        //タップ位置の座標にあるコライダー取得のイベント
        Vector2 tapPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // OverlapPoint gives a collider at that world point, or null. Only the current level's
        // arrow colliders are accepted; anything else sets tapFlag again and ends without moving
        // an animal.
        Collider2D col = Physics2D.OverlapPoint(tapPoint);

        // The lane index into choicedAnimals follows the arrows from left to right, so after a
        // house change the same arrow passes a different name to TapAnimal.
        if (selectLevel == "level1") {
            if (col == colLeftArrow) {
                tapResult = animalScript.TapAnimal(gM, moveLeftX, moveY, scale, choicedAnimals[0]);
                arrowsScript.tapAction("left");
            } else if (col == colRightArrow) {
                tapResult = animalScript.TapAnimal(gM, moveRightX, moveY, scale, choicedAnimals[1]);
                arrowsScript.tapAction("right");
            } else {
                gM.tapFlag = true;
                yield break;
            }
        } else if (selectLevel == "level2") {
            if (col == colLeftArrow) {
                tapResult = animalScript.TapAnimal(gM, moveLeftX, moveY, scale, choicedAnimals[0]);
                arrowsScript.tapAction("left");
            } else if (col == colCenterArrow) {
                tapResult = animalScript.TapAnimal(gM, moveCenterX, moveY, scale, choicedAnimals[1]);
                arrowsScript.tapAction("center");
            } else if (col == colRightArrow) {
                tapResult = animalScript.TapAnimal(gM, moveRightX, moveY, scale, choicedAnimals[2]);
                arrowsScript.tapAction("right");
            } else {
                gM.tapFlag = true;
                yield break;
            }
        } else if (selectLevel == "level3") {
            if (col == colLeftArrow) {
                tapResult = animalScript.TapAnimal(gM, moveLeftX, moveY, scale, choicedAnimals[0]);
                arrowsScript.tapAction("left");
            } else if (col == colCenterLeftArrow) {
                tapResult = animalScript.TapAnimal(gM, moveCenterLeftX, moveY, scale, choicedAnimals[1]);
                arrowsScript.tapAction("centerLeft");
            } else if (col == colCenterRightArrow) {
                tapResult = animalScript.TapAnimal(gM, moveCenterRightX, moveY, scale, choicedAnimals[2]);
                arrowsScript.tapAction("centerRight");
            } else if (col == colRightArrow) {
                tapResult = animalScript.TapAnimal(gM, moveRightX, moveY, scale, choicedAnimals[3]);
                arrowsScript.tapAction("right");
            } else {
                gM.tapFlag = true;
                yield break;
            }
        }

        // When TapAnimal returns one of the four animal names, the next animal is created at once.
        // Any other result first waits blockTime seconds, and tapFlag stays false for that whole
        // time.
        if (tapResult == "LORRETRO" || tapResult == "ALSARO" || tapResult == "LIE" || tapResult == "DAI") {
            animalListScript.CreateAnimalList(gM, animal, 4, choicedAnimals);
        } else {
            yield return new WaitForSeconds(blockTime);
            animalListScript.CreateAnimalList(gM, animal, 4, choicedAnimals);
        }
        animalScript.MoveAnimalList(gM);

        // After 0.4 seconds, the house named by the result expands and records the animal together
        // with the tapped arrow's object name; a result that is not an animal name changes no
        // house.
        yield return new WaitForSeconds(0.4f);

        if (tapResult == "LORRETRO") {
            houseListScript.Expand("LORRETRO");
            houseAnimalListScript.Add("LORRETRO", col.name, selectLevel);
        } else if (tapResult == "ALSARO") {
            houseListScript.Expand("ALSARO");
            houseAnimalListScript.Add("ALSARO", col.name, selectLevel);
        } else if (tapResult == "LIE") {
            houseListScript.Expand("LIE");
            houseAnimalListScript.Add("LIE", col.name, selectLevel);
        } else if (tapResult == "DAI") {
            houseListScript.Expand("DAI");
            houseAnimalListScript.Add("DAI", col.name, selectLevel);
        }
        
        // Because taps are enabled again only here, each tap blocks input for at least 0.4
        // seconds, or blockTime plus 0.4 after a result that is not an animal name.
        gM.tapFlag = true;
    }

    /// <summary>
    /// Pulses the score text to 1.2 and back over 0.4 seconds; the tween runs independently, and
    /// the short yield only makes this usable with StartCoroutine.
    /// </summary>
    IEnumerator scoreTextScale() {
        scoreTextGameObject.transform.DOScale(new Vector2(1.2f, 1.2f), 0.2f).SetLoops(2, LoopType.Yoyo);
        yield return new WaitForSeconds(0.01f);
    }

    /// <summary>
    /// Clones the add-score template under the status canvas and floats the copy from local (285,
    /// 550) to (285, 650) in 0.3 seconds, then destroys the copy; the template itself is untouched.
    /// The scale is set after SetParent because parenting keeps the world transform and would
    /// change the local scale.
    /// </summary>
    IEnumerator addscoreTextMoving() {
        GameObject scoreAddTextGameObjectInit = Instantiate(scoreAddTextGameObject);
        scoreAddTextGameObjectInit.transform.SetParent(gameStatusCanvasGameObject.transform);
        scoreAddTextGameObjectInit.transform.localScale = new Vector3(1.85f, 1.85f, 1.85f);
        RectTransform rect = scoreAddTextGameObjectInit.GetComponent<RectTransform>();
        rect.localPosition = new Vector3(285, 550, 0);
        scoreAddTextGameObjectInit.SetActive(true);
        iTween.MoveTo(scoreAddTextGameObjectInit, iTween.Hash(
            "x", 285,
            "y", 650,
            "time", 0.3f,
            "islocal", true
        ));
        yield return new WaitForSeconds(0.3f);
        Destroy(scoreAddTextGameObjectInit);
    }

    /// <summary>
    /// 画面の向きを横向きにする
    /// </summary>
    void ScreenSetting() {
        // vSyncCount must be 0 for targetFrameRate to apply; of the four orientations, only right
        // landscape may autorotate.
        Screen.autorotateToLandscapeLeft = false;
        Screen.autorotateToLandscapeRight = true;
        Screen.autorotateToPortrait = false;
        Screen.autorotateToPortraitUpsideDown = false;
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 60;
    }

    /// <summary>
    /// The cry source is a separate AudioSource added at runtime, while GetComponent returns the
    /// first AudioSource on the object; if the object has no source of its own, both fields refer
    /// to the added one.
    /// </summary>
    void SoundFirstSetting() {
        cryAudioSource = gameObject.AddComponent<AudioSource>();
        bgmAudioSource = GetComponent<AudioSource>();
        bgmAudioSource.loop = true;
        bgmAudioSource.clip = startBgmAudio;
        bgmAudioSource.Play();
    }

    /// <summary>
    /// Called after each clip change so the newly loaded clip plays only when soundBgmFlag is set.
    /// </summary>
    void SoundSetting() {
        if (soundBgmFlag) {
            bgmAudioSource.Play();
        } else {
            bgmAudioSource.Pause();
        }
    }

    /// <summary>
    /// At launch only the opening screen is visible; the other screens stay hidden until Update's
    /// opening branch or GameStart turns them on.
    /// </summary>
    private void SetOpeningGameObject() {
        openingScreenGameObject.SetActive(true);
        playGameObject.SetActive(false);
        arrowsGameObject.SetActive(false);
        gameStatusCanvasGameObject.SetActive(false);
        finishCanvasGameObject.SetActive(false);
        gameSelectScreenGameObject.SetActive(false);
    }

    /// <summary>
    /// The opening animals keep moving until the opening tap in Update calls Stop on both.
    /// </summary>
    private void MoveOpeningAnimal() {
        openingLORRETROScript.Move();
        openingALSAROScript.Move();
    }

    /// <summary>
    /// The pool grows from two names to four with the level. For any other level the pool keeps its
    /// old contents, which after a round is the empty list left by the shuffle.
    /// </summary>
    private void SetUseAnimals() {
        switch (selectLevel) {
            case "level1": {
                useAnimals = new List<string> { "LORRETRO", "ALSARO" };
                break;
            }
            case "level2": {
                useAnimals = new List<string> { "LORRETRO", "ALSARO", "LIE" };
                break;
            }
            case "level3": {
                useAnimals = new List<string> { "LORRETRO", "ALSARO", "LIE", "DAI" };
                break;
            }
        }
    }
}
