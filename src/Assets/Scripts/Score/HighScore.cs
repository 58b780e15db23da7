/*
 * Compares the current run's score with the best score stored in PlayerPrefs under "HIGH SCORE",
 * which defaults to 0. It saves and shows the new value if the current score is higher. The
 * comparison runs once when the object starts.
 */
using TMPro;
using UnityEngine;

public class HighScore : MonoBehaviour
{
    string key = "HIGH SCORE";

    public TextMeshProUGUI highScoreText;

    int score;
    int highScore;

    void Start()
    {
        highScore = PlayerPrefs.GetInt(key, 0);

        highScoreText.text = "HighScore: " + highScore.ToString();

        score = Score.getscore();

        // A score equal to the stored best leaves the stored value unchanged.
        if (score > highScore)
        {
            highScore = score;
            PlayerPrefs.SetInt(key, highScore);
            highScoreText.text = "HighScore: " + highScore.ToString();
        }

        Debug.Log(score);
    }

    private void Update()
    {
        // The 0 key clears every PlayerPrefs entry, not just the high score. The text shown now
        // stays the same until the next scene load reads the reset value.
        if (Input.GetKeyDown(KeyCode.Alpha0))
        {
            //保存された全てのデータを削除します
            PlayerPrefs.DeleteAll();
        }
    }
}
