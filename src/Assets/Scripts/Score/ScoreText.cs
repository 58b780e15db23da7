/*
 * Shows the static score once at start as "Score:n".
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ScoreText : MonoBehaviour
{
    public TextMeshProUGUI scoreText;

     int score;

     public static int scoreHigh;

    void Start()
    {
        score = Score.getscore();
        scoreText.text = $"Score:{score}";
    }
}
