/*
 * Each fact builds a fresh Game, with its own empty prefs unless values are seeded or an earlier
 * prefs file is reused. It drives the scene with click, tap, hold and wait commands, then asserts
 * on GameManager fields, named objects, sprite names and the played-sound record. Game time moves
 * only through wait commands, so every timing here is in game seconds. Start, TapRight, WaitFor
 * and FinishAndRestart carry a fresh game to a running stage, score and reach its end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// What a player does, one short test each, from the start that example/ gives
public class PlayTests
{
    /// <summary>
    /// The colour that marks the new score's row on the finish ranking.
    /// </summary>
    static readonly Color yellow = new Color(1, 1, 0);

    [Fact]
    public void OpeningShowsMovesAndPlaysThenStartLeadsToStageSelect()
    {
        Game game = new Game();
        AudioSource bgm = game.gM.GetComponent<AudioSource>();
        Assert.True(game.gM.openingScreenGameObject.activeInHierarchy);
        Assert.Equal("startBgmAudio", bgm.clip.name);
        Assert.True(bgm.isPlaying);
        game.Do("wait 0.3");
        // A scale above 1.01 after 0.3 s shows that the button and mark are being animated.
        Assert.True(Game.Get<Transform>("OpeningStartButtonBody").localScale.x > 1.01f);
        Assert.True(Game.Get<Transform>("OpeningALSAROMark").localScale.x > 1.01f);

        game.Do("click OpeningStartButton");

        Assert.False(game.gM.openingScreenGameObject.activeInHierarchy);
        Assert.True(game.gM.gameSelectScreenGameObject.activeInHierarchy);
    }

    [Fact]
    public void LockedStageIgnoresItsClickAndEnoughScoreOpensItForGood()
    {
        // On empty prefs stage 2 is locked, so its click leaves startFlag set and the play area
        // hidden.
        Game game = new Game().Do("click OpeningStartButton", "click Stage2Button", "wait 0.5");
        Assert.True(game.gM.startFlag);
        Assert.False(game.gM.playGameObject.activeInHierarchy);

        game.Do("click Stage1Button");
        game.WaitFor(() => !game.gM.startFlag, 10);
        // Keeps scoring on stage 1 until the score reaches 100, which is expected to open stage 2.
        while (game.gM.scoreCount < 100)
        {
            game.TapRight();
        }
        // The 8 s wait after restart gives the unlock time to show before the flag and the removed
        // block are checked.
        game.FinishAndRestart().Do("wait 8");
        Assert.True(game.gM.startButtonScript.stage2StartButtonOpenedFlag);
        Assert.False(GameObject.Find("Stage2StartButtonBlock"));

        // Reusing the first game's prefs file reloads its saved scores, so stage 2 can be started
        // and shows three houses.
        Game next = new Game(game.prefs).Start(2);
        Assert.Equal(3, next.Houses().Count);
    }

    [Fact]
    public void RightTapSendsTheAnimalHomeAndWrongTapShakesItOff()
    {
        Game game = new Game().Start(1);
        string kind = game.FrontKind();
        // Stage 1 has two houses, so the front animal is expected to be LORRETRO or ALSARO and its
        // mini list is picked to match.
        GameObject miniList = game.gM.houseAnimalListScript.houseLORRETROList;
        if (kind == "ALSARO")
        {
            miniList = game.gM.houseAnimalListScript.houseALSAROList;
        }
        AudioSource.played.Clear();
        game.Do("tap " + game.Arrow(kind)).Do("wait 0.1");
        Assert.Equal(1, game.gM.scoreCount);
        Assert.Contains(kind == "LORRETRO" ? "lorretroCryAudio" : "alsaroCryAudio", AudioSource.played);
        // With Animal1 sent off, the queue is expected to have Animal5.
        Assert.NotNull(GameObject.Find("Animal5"));
        game.Do("wait 0.4");
        Assert.Equal(1, miniList.transform.childCount);
        // Tapping right until one house holds three animals, which per the growth rule should show
        // that house's M sprite.
        while (game.gM.houseListScript.LORRETROListCount < 3 && game.gM.houseListScript.ALSAROListCount < 3)
        {
            game.TapRight();
        }
        Assert.Contains(Game.Get<SpriteRenderer>("House" + (game.gM.houseListScript.LORRETROListCount == 3 ? "LORRETRO" : "ALSARO") + "Body").sprite.name, new[] { "houseKENTOMSprite", "houseMAOMSprite" });
        int score = game.gM.scoreCount;
        // Held before the wrong tap because Front looks the animal up again by swipe count.
        GameObject wrong = game.Front;

        game.Do("tap " + game.WrongArrow(), "wait 0.1");

        Assert.Equal(score, game.gM.scoreCount);
        Assert.Equal(0, game.gM.continuousCorrectCount);
        Assert.Equal(new Color(246f / 255f, 198f / 255f, 191f / 255f, 1f), wrong.transform.Find("bodyObj").GetComponent<Renderer>().material.color);
        game.Do("wait 1");
        // The shaken-off animal's object is gone a second later, and another is queued four places
        // behind the front.
        Assert.False(wrong);
        Assert.NotNull(GameObject.Find("Animal" + (game.gM.swipeAnimalCount + 4)));
    }

    [Fact]
    public void StageThreeIsPlayedWithFourHousesAndTripleScore()
    {
        // With both stages opened by seeded scores, two right taps at streaks 1 and 2 score 3×1 +
        // 3×2 = 9.
        Game game = new Game(null, new Dictionary<string, float> { { "stage2StartButtonOpenScoreKey", 100 }, { "stage3StartButtonOpenScoreKey", 200 } }).Start(3);
        Assert.Equal(4, game.Houses().Count);

        game.TapRight().TapRight();

        Assert.Equal(9, game.gM.scoreCount);
    }

    [Fact]
    public void TimerRunsDownFlashesSwapsHousesTwiceAndEndsTheGame()
    {
        Game game = new Game().Start(1);
        Quaternion signBoard = game.gM.signBoardScript.transform.rotation;
        string left = game.Houses()[0];
        float cloudSpeedBefore = CloudSpeed(game);

        // The first swap is awaited for up to 14 s and the swap back for up to 16 s, so the
        // leftmost house changes twice.
        game.WaitFor(() => game.Houses()[0] != left, 14);
        game.Do("wait 0.4");
        Assert.NotEqual(signBoard, game.gM.signBoardScript.transform.rotation);
        game.WaitFor(() => game.Houses()[0] == left, 16);
        game.WaitFor(() => game.gM.timerScript.seconds < 10, 5);
        // Under 10 seconds one digit follows "00:0", so 9.4 s reads "00:09"; the slider is
        // expected to hold seconds divided by 30.
        Assert.Equal("00:0" + (int)game.gM.timerScript.seconds, Game.Text("TimeText"));
        Assert.Equal(game.gM.timerScript.seconds / 30, Game.Get<Slider>("TimeSlider").value, 3);
        game.Do("wait 0.3");
        // After 0.3 s the fill is no longer white, and the clouds move more than 1.5 times as far
        // per half second as at the start.
        Assert.NotEqual(Color.white, Game.Get<Image>("Fill").color);
        Assert.True(CloudSpeed(game) > 1.5f * cloudSpeedBefore);

        // At the finish the houses are back in their first order, the curtain shows and the status
        // canvas is hidden.
        game.WaitFor(() => game.gM.finishFlag, 11);
        game.Do("wait 1.2");
        Assert.Equal(left, game.Houses()[0]);
        Assert.True(game.gM.curtainGameObject.activeInHierarchy);
        Assert.False(game.gM.gameStatusCanvasGameObject.activeInHierarchy);
    }

    /// <summary>
    /// Advances the game by 0.5 s as a side effect and returns how far Cloud0 moved along x in that
    /// time.
    /// </summary>
    static float CloudSpeed(Game game)
    {
        float x = Game.Get<Transform>("Cloud0").position.x;
        game.Do("wait 0.5");
        return Math.Abs(Game.Get<Transform>("Cloud0").position.x - x);
    }

    [Fact]
    public void HintCircleStandsOverTheFrontAnimalsHouseAndGoesOnTheFirstTap()
    {
        Game game = new Game().Do("click OpeningStartButton");
        var sides = new HashSet<bool>();
        // The front animal's kind varies between starts, so up to 12 starts are tried until the
        // hint circle has been seen on both sides.
        for (int i = 0; i < 12 && sides.Count < 2; i++)
        {
            game.Do("click Stage1Button");
            game.WaitFor(() => !game.gM.startFlag, 10);
            game.Do("wait 0.2");
            Assert.True(game.gM.promptCircleScript.gameObject.activeInHierarchy);
            float house = GameObject.Find("House" + game.FrontKind()).transform.position.x;
            // The circle's x sign must match that of the front animal's house.
            Assert.Equal(Math.Sign(house), Math.Sign(game.gM.promptCircleScript.transform.position.x));
            sides.Add(house < 0);
            // Pause, then back home, returns to stage select for the next try.
            game.Do("click PauseButton", "click BackHomeButton", "wait 0.1");
        }
        Assert.Equal(2, sides.Count);

        game.Start(1).TapRight();

        Assert.False(game.gM.promptCircleScript.gameObject.activeInHierarchy);
    }

    [Fact]
    public void FinishShowsTheScoreAndItsRankInYellowThenRestartReturnsToStageSelect()
    {
        // Seeded ranks 1000 and 2 with a score of 1 + 2 = 3 should give 1000, 3, 2, 0, 0, with the
        // new second place in yellow.
        Game game = new Game(null, new Dictionary<string, float> { { "level1-Rank1", 1000 }, { "level1-Rank2", 2 } }).Start(1);
        game.TapRight().TapRight();
        game.WaitFor(() => game.gM.reStartButtonGameObject.activeInHierarchy, 45);

        Assert.Equal("3", Game.Text("FinishScoreText"));
        Assert.Equal(new[] { "1000", "3", "2", "0", "0" }, new[] { 1, 2, 3, 4, 5 }.Select(rank => Game.Text("finishRanking" + rank + "ScoreText")));
        Assert.Equal(yellow, game.gM.finishRanking2ScoreText.color);
        Assert.Equal(Color.white, game.gM.finishRanking1ScoreText.color);

        game.Do("click ReStartButton", "wait 0.1");

        Assert.True(game.gM.startFlag);
        Assert.True(game.gM.gameSelectScreenGameObject.activeInHierarchy);
        // After restart the restart button's tap check reads false.
        Assert.False(game.gM.reStartButtonScript.CheckButtonTap());
    }

    [Fact]
    public void PauseStopsTimerAndTapsResumeGoesOnBackHomeReturns()
    {
        Game game = new Game().Start(1);
        game.Do("click PauseButton");
        float seconds = game.gM.timerScript.seconds;
        // While paused, neither a second of waiting nor a tap changes the timer or the swipe
        // count.
        game.Do("wait 1", "tap " + game.Arrow(game.FrontKind()), "wait 0.5");
        Assert.Equal(seconds, game.gM.timerScript.seconds);
        Assert.Equal(0, game.gM.swipeAnimalCount);

        game.Do("click ResumeButton", "wait 1");
        // The 0.9 s bound leaves room for float steps after a one-second wait.
        Assert.True(game.gM.timerScript.seconds < seconds - 0.9f);
        game.TapRight();
        Assert.Equal(1, game.gM.scoreCount);

        game.Do("click PauseButton", "click BackHomeButton", "wait 0.1");
        Assert.True(game.gM.startFlag);
        Assert.True(game.gM.gameSelectScreenGameObject.activeInHierarchy);
        Assert.False(game.gM.settingGameScript.settingGameGameObject.activeInHierarchy);
    }

    [Fact]
    public void SettingsBoardOpensOnlyAfterAFullHoldAndSwitchesSoundsCreditsAndTerms()
    {
        // A 2.3 s hold does not open the board and shows no ParentGateCircle; a 2.5 s hold does
        // open it.
        Game game = new Game().Do("click OpeningStartButton", "hold SettingButton 2.3", "wait 0.5");
        Assert.False(game.gM.settingBoardOpenFlag);
        Assert.Null(GameObject.Find("ParentGateCircle"));
        game.Do("hold SettingButton 2.5", "wait 1");
        Assert.True(game.gM.settingBoardOpenFlag);
        // The precision argument compares the scale rounded to two decimals.
        Assert.Equal(1, Game.Get<Transform>("SettingBoard").localScale.x, 2);

        AudioSource bgm = game.gM.GetComponent<AudioSource>();
        game.Do("click BgmButton");
        Assert.False(bgm.isPlaying);
        Assert.Equal("soundOffSprite", Game.Get<Image>("BgmButton").sprite.name);
        game.Do("click BgmButton");
        Assert.True(bgm.isPlaying);
        // The sound-effect switch turned off here is why the stage played below must record no cry
        // sounds.
        game.Do("click SeButton");
        Assert.Equal("soundOffSprite", Game.Get<Image>("SeButton").sprite.name);

        game.Do("click CreditsButton", "wait 1");
        Assert.Equal(1, Game.Get<Transform>("CreditsBoard").localScale.x, 2);
        game.Do("click CreditsBoardCloseButton", "wait 1");
        Assert.Equal(0, Game.Get<Transform>("CreditsBoard").localScale.x, 2);

        // OpenURL prints to the console, so Console.Out is captured for one click and then
        // restored.
        TextWriter console = Console.Out;
        var opened = new StringWriter();
        Console.SetOut(opened);
        game.Do("click PrivacyTermsButton");
        Console.SetOut(console);
        Assert.Contains("open https://animalshouse.example/privacy-terms", opened.ToString());

        game.Do("click SettingBoardCloseButton", "wait 1");
        Assert.False(game.gM.settingBoardOpenFlag);
        Assert.Equal(0, Game.Get<Transform>("SettingBackGroundBoard").localScale.x);

        AudioSource.played.Clear();
        game.Do("click Stage1Button");
        game.WaitFor(() => !game.gM.startFlag, 10);
        game.TapRight();
        Assert.Equal(1, game.gM.scoreCount);
        Assert.DoesNotContain(AudioSource.played, sound => sound.Contains("Cry"));
    }

    [Fact]
    public void RankingBoardShowsEachStagesTopFive()
    {
        // Seeds one rank per level under the "levelN-RankM" keys; a rank with no seeded value
        // shows "0".
        Game game = new Game(null, new Dictionary<string, float> { { "level1-Rank1", 50 }, { "level2-Rank3", 40 }, { "level3-Rank5", 30 } });
        game.Do("click OpeningStartButton", "click RankingButton", "wait 1");
        Assert.Equal(1, Game.Get<Transform>("RankingBoard").localScale.x, 2);
        Assert.Equal("50", game.gM.level1Ranking1ScoreText.text);
        Assert.Equal("40", game.gM.level2Ranking3ScoreText.text);
        Assert.Equal("30", game.gM.level3Ranking5ScoreText.text);
        Assert.Equal("0", game.gM.level3Ranking1ScoreText.text);

        game.Do("click RankingBoardCloseButton", "wait 1");

        Assert.False(game.gM.rankingBoardOpenFlag);
        Assert.Equal(0, Game.Get<Transform>("RankingBackGroundBoard").localScale.x);
    }

    [Fact]
    public void OpeningCharactersShowTheirTypesSpritesAndMove()
    {
        Game game = new Game().Do("wait 0.3");

        Assert.Equal("KENTObody", GameObject.Find("OpeningLORRETRO").transform.Find("bodyObj").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("MAOhead", GameObject.Find("OpeningALSARO").transform.Find("headObj").GetComponent<SpriteRenderer>().sprite.name);
        // A head rotation away from identity after 0.3 s shows that the opening characters move.
        Assert.NotEqual(Quaternion.identity, GameObject.Find("OpeningALSARO").transform.Find("headObj").localRotation);
    }

    [Fact]
    public void HogePopsItsPanelUpFromNothingToFullSize()
    {
        Game game = new Game().Do("click HogeButton");
        // Right after the click the panel is under half size; after 0.5 s its scale is exactly
        // one.
        Assert.True(Game.Get<Transform>("Panel").localScale.x < 0.5f);

        game.Do("wait 0.5");

        Assert.Equal(Vector3.one, Game.Get<Transform>("Panel").localScale);
    }
}
