using System.IO;
using UnityEngine;
using Xunit;

public class RankingTests
{
    [Fact]
    public void SaveRankingPutsScoresIntoTheStagesTopFive()
    {
        PlayerPrefs.path = Path.GetTempFileName();
        Ranking ranking = new GameObject("Ranking").AddComponent<Ranking>();

        Assert.Equal("1", ranking.SaveRanking("level1", 10));
        Assert.Equal("1", ranking.SaveRanking("level1", 30));
        Assert.Equal("2", ranking.SaveRanking("level1", 20));

        Assert.Equal(30f, PlayerPrefs.GetFloat("level1-Rank1", -1));
        Assert.Equal(20f, PlayerPrefs.GetFloat("level1-Rank2", -1));
        Assert.Equal(10f, PlayerPrefs.GetFloat("level1-Rank3", -1));
    }
}
