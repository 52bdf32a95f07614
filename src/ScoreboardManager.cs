using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The ten high scores saved in PlayerPrefs; a slot never saved reads as score 0 with no name.
/// </summary>
public class ScoreboardManager : MonoBehaviour
{
    public class HighScore
    {
        public string name;
        public int score;
    }

    public List<HighScore> GetHighScores()
    {
        List<HighScore> highScores = new List<HighScore>();
        for (int i = 0; i < 10; i++)
        {
            highScores.Add(new HighScore { name = PlayerPrefs.GetString("highScoreName" + i), score = PlayerPrefs.GetInt("highScore" + i) });
        }
        return highScores.OrderByDescending(highScore => highScore.score).ToList();
    }
}
