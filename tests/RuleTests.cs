/*
 * Calls the scene's own components directly with fixed inputs, skipping clicks where it can: the
 * ranking, the score count, stage selection, the house-swap timer, house growth and the swap
 * order. Each Game gets its own prefs file, so saved rankings and opened stages start empty unless
 * allStagesOpen seeds them. Stage-starting checks use Game.Start and waits, then compare sprites,
 * positions and return values.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules the game rests on, through the scene's own components
public class RuleTests
{
    /// <summary>
    /// Seeded scores that open stages 2 and 3, the same values PlayTests seeds.
    /// </summary>
    static readonly Dictionary<string, float> allStagesOpen = new Dictionary<string, float> { { "stage2StartButtonOpenScoreKey", 100 }, { "stage3StartButtonOpenScoreKey", 200 } };

    [Fact]
    public void SaveRankingTakesFirstAndMiddlePlacesAndNothingBelowTheFifth()
    {
        Ranking ranking = new Game().gM.rankingScript;
        // Fills all five places; 60 then returns "1" and pushes 10 out, 45 returns "3", and 29,
        // below the fifth score of 30, returns "" and changes nothing.
        foreach (float score in new[] { 50f, 40f, 30f, 20f, 10f })
        {
            ranking.SaveRanking("level2", score);
        }

        Assert.Equal("1", ranking.SaveRanking("level2", 60));
        Assert.Equal(new[] { 60f, 50f, 40f, 30f, 20f }, ranking.GetRanking("level2").Values);
        Assert.Equal("3", ranking.SaveRanking("level2", 45));
        Assert.Equal(new[] { 60f, 50f, 45f, 40f, 30f }, ranking.GetRanking("level2").Values);
        Assert.Equal("", ranking.SaveRanking("level2", 29));
        Assert.Equal(new[] { 60f, 50f, 45f, 40f, 30f }, ranking.GetRanking("level2").Values);
        Assert.Equal(0f, ranking.GetRanking("level1")["level1-Rank1"]);
    }

    [Theory]
    [InlineData("level1", 4)]
    [InlineData("level2", 8)]
    [InlineData("level3", 12)]
    public void CountUpAddsTheStreakTimesTheStage(string level, int added)
    {
        GameManager gM = new Game().gM;
        gM.scoreCount = 5;

        // A streak of 4 adds 4×1, 4×2 or 4×3 by stage, so level1 goes from 5 to 9.
        gM.score.countUp(gM, 4, level);

        Assert.Equal(5 + added, gM.scoreCount);
    }

    [Fact]
    public void LockedStagesGiveNoLevelAndOpenOnesDo()
    {
        // On empty prefs stage 3 stays locked, so its tap does not register and no level is set.
        Game game = new Game().Do("click OpeningStartButton", "click Stage3Button");
        Assert.False(game.gM.startButtonScript.checkTap());
        Assert.Equal("", game.gM.startButtonScript.SetLevel());

        Game open = new Game(null, allStagesOpen).Do("click OpeningStartButton");
        open.gM.startButtonScript.OnClickLevel2();
        Assert.Equal("level2", open.gM.startButtonScript.SetLevel());
        open.gM.startButtonScript.SetFalseFlag();
        open.gM.startButtonScript.OnClickLevel3();
        Assert.Equal("level3", open.gM.startButtonScript.SetLevel());
    }

    [Fact]
    public void ChangeHouseFiresTwiceInAGameAndNoMore()
    {
        Timer timer = new Game().gM.timerScript;
        // Fires once on crossing 17 s and once at 8 s, not again at 0; Reset lets it fire again.
        timer.Reset();
        timer.seconds = 23;
        Assert.False(timer.ChangeHouse());
        timer.seconds = 17;
        Assert.True(timer.ChangeHouse());
        Assert.False(timer.ChangeHouse());
        timer.seconds = 8;
        Assert.True(timer.ChangeHouse());
        timer.seconds = 0;
        Assert.False(timer.ChangeHouse());

        timer.Reset();
        Assert.True(timer.ChangeHouse());
    }

    [Fact]
    public void HousesGrowAtTheirThirdEighthFourteenthAndTwentyFirstAnimalInEveryGame()
    {
        Game game = new Game(null, allStagesOpen).Start(2);
        HouseList houses = game.gM.houseListScript;
        SpriteRenderer body = Game.Get<SpriteRenderer>("HouseLIEBody");
        var grown = new Dictionary<int, string>();
        float startY = GameObject.Find("HouseLIE").transform.position.y;
        // Expands one house 21 times and records the count at each sprite change, expecting 3, 8,
        // 14 and 21, with the house raised 0.2 in all.
        for (int count = 1; count <= 21; count++)
        {
            string before = body.sprite.name;
            houses.Expand("LIE");
            if (body.sprite.name != before)
            {
                grown[count] = body.sprite.name;
            }
        }
        Assert.Equal(new Dictionary<int, string> { { 3, "houseLIEMSprite" }, { 8, "houseLIELSprite" }, { 14, "houseLIE2LSprite" }, { 21, "houseLIE3LSprite" } }, grown);
        Assert.Equal(startY + 0.2f, GameObject.Find("HouseLIE").transform.position.y, 3);

        // After a new stage-2 game, three expands give the M sprite again, so growth counts from
        // zero each game.
        game.Do("click PauseButton", "click BackHomeButton", "click Stage2Button");
        game.WaitFor(() => !game.gM.startFlag, 10);
        houses.Expand("LIE");
        houses.Expand("LIE");
        houses.Expand("LIE");
        Assert.Equal("houseLIEMSprite", Game.Get<SpriteRenderer>("HouseLIEBody").sprite.name);
    }

    // stage 1: the two change places; stage 2: the right one goes left; stage 3: the row turns round
    [Theory]
    [InlineData(1, new[] { 1, 0 })]
    [InlineData(2, new[] { 2, 0, 1 })]
    [InlineData(3, new[] { 3, 2, 1, 0 })]
    public void HousesSwapInTheStagesOrder(int stage, int[] from)
    {
        Game game = new Game(null, allStagesOpen).Start(stage);
        List<string> houses = game.Houses();

        // Waits for the first swap, then lets the move finish.
        game.WaitFor(() => !game.Houses().SequenceEqual(houses), 14);
        game.Do("wait 0.2");

        // from[i] is the old index of the house now at place i, so stage 2's {2, 0, 1} turns A, B,
        // C into C, A, B.
        Assert.Equal(from.Select(i => houses[i]), game.Houses());
        Transform lists = game.gM.houseAnimalListGameObject.transform;
        // The active animal lists, ordered by x, must follow the new house order.
        Assert.Equal(game.Houses(), Enumerable.Range(0, lists.childCount).Select(lists.GetChild).Where(list => list.gameObject.activeSelf)
            .OrderBy(list => list.position.x).Select(list => list.name.Replace("House", "").Replace("List", "")));
    }
}
