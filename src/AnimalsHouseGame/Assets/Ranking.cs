/*
 * Keeps a five-place high-score table per difficulty level in PlayerPrefs under keys
 * "<level>-Rank1" to "<level>-Rank5", reading any missing entry as defaultScore. SaveRanking reads
 * all five places, inserts the new score at the first place it equals or beats, shifts the lower
 * places down and drops the old fifth, then writes to disk. GetRanking returns the five stored
 * values keyed by those same strings. Two other methods move the ranking display: one tweens it to
 * a fixed local position and the other shifts it by an offset.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

// PlayerPrefs
public class Ranking : MonoBehaviour
{
    public float defaultScore;
    public float startX;
    public float startY;
    public float time;
    public GameObject rankingGameObject;

    /// <summary>
    /// Tweens to the fixed local point (300, 60, 0) over time seconds whatever the current
    /// position, so calling it twice just ends at the same spot.
    /// </summary>
    public void MoveTopToBottom()
    {
        // ランキング移動
        rankingGameObject.transform.DOLocalMove(new Vector3(300, 60, 0), time).SetEase(Ease.InOutCubic);
    }

    public string SaveRanking(string gameLevel, float newScore)
    {
        // スコアを保存する際のKeyを各難易度ごとに設定する
        var rankKey1 = gameLevel + "-Rank1";
        var rankKey2 = gameLevel + "-Rank2";
        var rankKey3 = gameLevel + "-Rank3";
        var rankKey4 = gameLevel + "-Rank4";
        var rankKey5 = gameLevel + "-Rank5";

        string newRank = string.Empty;

        // 既存ランキングスコアの取得
        var currentScore1 = GetRankingScore(rankKey1);
        var currentScore2 = GetRankingScore(rankKey2);
        var currentScore3 = GetRankingScore(rankKey3);
        var currentScore4 = GetRankingScore(rankKey4);
        var currentScore5 = GetRankingScore(rankKey5);

        // A score below fifth place changes nothing and returns the empty rank; a score equal to
        // fifth place still enters.
        if (currentScore5 > newScore) return newRank;

        // ランキング入れ替え
        if (currentScore1 <= newScore)
        {
            PlayerPrefs.SetFloat(rankKey1, newScore);
            PlayerPrefs.SetFloat(rankKey2, currentScore1);
            PlayerPrefs.SetFloat(rankKey3, currentScore2);
            PlayerPrefs.SetFloat(rankKey4, currentScore3);
            PlayerPrefs.SetFloat(rankKey5, currentScore4);
            newRank = "1";
        }
        else if (currentScore1 > newScore && currentScore2 <= newScore)
        {
            PlayerPrefs.SetFloat(rankKey1, currentScore1);
            PlayerPrefs.SetFloat(rankKey2, newScore);
            PlayerPrefs.SetFloat(rankKey3, currentScore2);
            PlayerPrefs.SetFloat(rankKey4, currentScore3);
            PlayerPrefs.SetFloat(rankKey5, currentScore4);
            newRank = "2";
        }
        else if (currentScore2 > newScore && currentScore3 <= newScore)
        {
            PlayerPrefs.SetFloat(rankKey1, currentScore1);
            PlayerPrefs.SetFloat(rankKey2, currentScore2);
            PlayerPrefs.SetFloat(rankKey3, newScore);
            PlayerPrefs.SetFloat(rankKey4, currentScore3);
            PlayerPrefs.SetFloat(rankKey5, currentScore4);
            newRank = "3";
        }
        else if (currentScore3 > newScore && currentScore4 <= newScore)
        {
            PlayerPrefs.SetFloat(rankKey1, currentScore1);
            PlayerPrefs.SetFloat(rankKey2, currentScore2);
            PlayerPrefs.SetFloat(rankKey3, currentScore3);
            PlayerPrefs.SetFloat(rankKey4, newScore);
            PlayerPrefs.SetFloat(rankKey5, currentScore4);
            newRank = "4";
        }
        else if (currentScore4 > newScore && currentScore5 <= newScore)
        {
            PlayerPrefs.SetFloat(rankKey1, currentScore1);
            PlayerPrefs.SetFloat(rankKey2, currentScore2);
            PlayerPrefs.SetFloat(rankKey3, currentScore3);
            PlayerPrefs.SetFloat(rankKey4, currentScore4);
            PlayerPrefs.SetFloat(rankKey5, newScore);
            newRank = "5";
        }

        // Flushes the new values to disk so the table survives a restart.
        PlayerPrefs.Save();

        // Returns the place as a string from "1" to "5", or the empty string when the score did
        // not enter the table.
        return newRank;
    }

    // key: 保存する際のKey(例:ステージ名)
    // defaultScore: 保存されていない際、呼び出されるスコアの初期値
    public float GetRankingScore(string key)
    {
        // Unsaved keys fall back to defaultScore, so a new level starts with five equal default
        // entries.
        return PlayerPrefs.GetFloat(key, defaultScore);
    }

    public Dictionary<string,float> GetRanking(string gameLevel)
    {
        Dictionary<string,float> ranking = new Dictionary<string,float>();

        // スコアを保存する際のKeyを各難易度ごとに設定する
        var rankKey1 = gameLevel + "-Rank1";
        var rankKey2 = gameLevel + "-Rank2";
        var rankKey3 = gameLevel + "-Rank3";
        var rankKey4 = gameLevel + "-Rank4";
        var rankKey5 = gameLevel + "-Rank5";

        // 既存ランキングスコアの取得
        var score1 = GetRankingScore(rankKey1);
        var score2 = GetRankingScore(rankKey2);
        var score3 = GetRankingScore(rankKey3);
        var score4 = GetRankingScore(rankKey4);
        var score5 = GetRankingScore(rankKey5);

        // The five keys differ only by their suffix, so none of these Add calls can hit a
        // duplicate key.
        ranking.Add(rankKey1, score1);
        ranking.Add(rankKey2, score2);
        ranking.Add(rankKey3, score3);
        ranking.Add(rankKey4, score4);
        ranking.Add(rankKey5, score5);

        return ranking;
    }

    public void MoveStartPosition()
    {
        // Translate adds the offset in world space to the current position, so each call moves the
        // display further rather than to a fixed point.
        rankingGameObject.transform.Translate(startX, startY, 0, Space.World);
    }
}
